// Stand-in for the navigation controller SDK and its robot: plain in-memory code, not the real SDK.
using System.Collections.Generic;

namespace Seer.AGVController
{
    /// <summary>
    /// 控制器地图
    /// </summary>
    public class AGVMap
    {
        public MapHeader Header { get; set; }

        public List<MapPos> NormalPosList { get; set; }

        public List<MapAdvancedPoint> AdvancedPointList { get; set; }

        public List<MapAdvancedCurve> AdvancedCurveList { get; set; }
    }
}
