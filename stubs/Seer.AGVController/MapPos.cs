// Stand-in for the navigation controller SDK and its robot: plain in-memory code, not the real SDK.
namespace Seer.AGVController
{
    /// <summary>
    /// 地图点坐标
    /// </summary>
    public class MapPos
    {
        public double X { get; set; }

        public double Y { get; set; }
    }
}
