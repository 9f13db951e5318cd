namespace Inspection.Base
{
    /// <summary>
    /// 机器人连接参数
    /// </summary>
    public class RobotConnect
    {
        /// <summary>
        /// 机器人名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 导航控制器地址
        /// </summary>
        public string Ip1 { get; set; }

        /// <summary>
        /// PLC板地址
        /// </summary>
        public string Ip4 { get; set; }

        /// <summary>
        /// PLC板端口
        /// </summary>
        public int Port4 { get; set; }
    }
}
