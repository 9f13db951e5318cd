namespace Inspection.Base
{
    /// <summary>
    /// 机器人状态
    /// </summary>
    public class RobotState
    {
        /// <summary>
        /// 机器人名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 任务名称
        /// </summary>
        public string MissionName { get; set; }

        /// <summary>
        /// 温度
        /// </summary>
        public double Temperature { get; set; }

        /// <summary>
        /// 湿度
        /// </summary>
        public double Humidity { get; set; }

        /// <summary>
        /// 连接状态
        /// </summary>
        public bool TcpConnectState { get; set; }

        /// <summary>
        /// 位姿
        /// </summary>
        public Pose2D Location { get; set; }

        /// <summary>
        /// 自动模式
        /// </summary>
        public bool AutoMode { get; set; }

        /// <summary>
        /// 工作状态
        /// </summary>
        public RobotWorkingState WorkingState { get; set; }

        /// <summary>
        /// 速度
        /// </summary>
        public double RobotSpeed { get; set; }

        /// <summary>
        /// 电量
        /// </summary>
        public double ElectricityQuantity { get; set; }

        /// <summary>
        /// 导航状态
        /// </summary>
        public int NavCurrentState { get; set; }

        /// <summary>
        /// 其它故障码
        /// </summary>
        public int OtherFaultCode { get; set; }

        /// <summary>
        /// 其它状态码
        /// </summary>
        public int OtherStateCode { get; set; }

        /// <summary>
        /// 导航故障码
        /// </summary>
        public int NavigatorErrorCode { get; set; }

        /// <summary>
        /// 导航状态码
        /// </summary>
        public int NavigatorStateCode { get; set; }

        /// <summary>
        /// 地图加载状态
        /// </summary>
        public int MapLoadingState { get; set; }

        /// <summary>
        /// 定位置信度
        /// </summary>
        public double NavTrust { get; set; }
    }
}
