namespace Inspection.Base
{
    /// <summary>
    /// 路线
    /// </summary>
    public struct BasePath
    {
        /// <summary>
        /// 路线类型
        /// </summary>
        public PathType Type { get; set; }

        /// <summary>
        /// 起点
        /// </summary>
        public NavigationPoint StartPoint { get; set; }

        /// <summary>
        /// 终点
        /// </summary>
        public NavigationPoint EndPoint { get; set; }

        /// <summary>
        /// 控制点1
        /// </summary>
        public NavigationPoint ControlPoint1 { get; set; }

        /// <summary>
        /// 控制点2
        /// </summary>
        public NavigationPoint ControlPoint2 { get; set; }
    }
}
