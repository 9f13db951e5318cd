// Stand-in for the navigation controller SDK and its robot: plain in-memory code, not the real SDK.
namespace Seer.AGVController
{
    /// <summary>
    /// 地图命名点
    /// </summary>
    public class MapAdvancedPoint
    {
        public string InstanceName { get; set; }

        public MapPos Point { get; set; }
    }
}
