// Stand-in for the navigation controller SDK and its robot: plain in-memory code, not the real SDK.
namespace Seer.AGVController
{
    /// <summary>
    /// 地图曲线
    /// </summary>
    public class MapAdvancedCurve
    {
        public MapCurveEnd StartPos { get; set; }

        public MapCurveEnd EndPos { get; set; }

        public MapPos ControlPos1 { get; set; }

        public MapPos ControlPos2 { get; set; }
    }
}
