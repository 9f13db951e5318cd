// Stand-in for the navigation controller SDK and its robot: plain in-memory code, not the real SDK.
namespace Seer.AGVController
{
    /// <summary>
    /// 地图头
    /// </summary>
    public class MapHeader
    {
        public string MapName { get; set; }

        public MapPos MinPos { get; set; }

        public MapPos MaxPos { get; set; }

        public string Version { get; set; }
    }
}
