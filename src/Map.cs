using Seer.AGVController;
using System.Collections.Generic;

namespace Inspection.Base
{
    /// <summary>
    /// 地图
    /// </summary>
    public class Map
    {
        /// <summary>
        /// 地图名称
        /// </summary>
        public string MapName { get; set; }

        /// <summary>
        /// 原始点
        /// </summary>
        public List<MapPos> Point { get; set; }

        /// <summary>
        /// 左上边界
        /// </summary>
        public MapPos LeftTop { get; set; }

        /// <summary>
        /// 右下边界
        /// </summary>
        public MapPos BottomRight { get; set; }

        /// <summary>
        /// 地图版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 导航点
        /// </summary>
        public List<NavigationPoint> NavPoint { get; set; }

        /// <summary>
        /// 路线
        /// </summary>
        public List<BasePath> Path { get; set; }
    }
}
