using Seer.AGVController;

namespace Inspection.Base
{
    /// <summary>
    /// 导航点
    /// </summary>
    public struct NavigationPoint
    {
        /// <summary>
        /// 点名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 点坐标
        /// </summary>
        public MapPos Point { get; set; }
    }
}
