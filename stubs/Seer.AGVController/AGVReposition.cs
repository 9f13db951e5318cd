// Stand-in for the navigation controller SDK and its robot: plain in-memory code, not the real SDK.
namespace Seer.AGVController
{
    /// <summary>
    /// 重定位参数
    /// </summary>
    public class AGVReposition
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Angle { get; set; }

        public bool Home { get; set; }
    }
}
