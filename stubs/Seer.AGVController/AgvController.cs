// Stand-in for the navigation controller SDK and its robot: plain in-memory code, not the real SDK.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;

namespace Seer.AGVController
{
    /// <summary>
    /// 导航控制器
    /// </summary>
    public class AgvController
    {
        /// <summary>
        /// 控制器名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 控制器地址
        /// </summary>
        public string Ip { get; set; }

        string ConnectedIp;

        /// <summary>
        /// 机器人导航是否暂停
        /// </summary>
        static bool Paused;

        /// <summary>
        /// 连接状态、控制、导航三个链路
        /// </summary>
        public string Connect()
        {
            string link = IPAddress.TryParse(Ip, out _) ? "Success" : "Fail";
            ConnectedIp = link == "Success" ? Ip : null;
            return link + ":" + link + ":" + link;
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public bool Disconnect(string ip)
        {
            if (ConnectedIp == null || ConnectedIp != ip)
                return false;
            ConnectedIp = null;
            return true;
        }

        /// <summary>
        /// 导航到点
        /// </summary>
        public AGVErrorCodeTypes PathNavi(string id, int speed)
        {
            return Send("PathNavi " + id + " " + speed) ?? StartNavi(id);
        }

        /// <summary>
        /// 按任务列表导航
        /// </summary>
        public AGVErrorCodeTypes AccordPathNavi(AGVNavigationDataFrames frame)
        {
            var tasks = frame.move_task_list;
            string legs = tasks == null ? "" : string.Join(" ", tasks.Select(t => t.SourceID + "->" + t.Id + "@" + t.Speed));
            return Send("AccordPathNavi " + legs) ?? StartNavi(tasks?.LastOrDefault()?.Id);
        }

        /// <summary>
        /// 暂停导航
        /// </summary>
        public AGVErrorCodeTypes PauseNavi()
        {
            return Send("PauseNavi") ?? When(RobotStates.NavType != 0 && !Paused, () => Paused = true);
        }

        /// <summary>
        /// 继续导航
        /// </summary>
        public AGVErrorCodeTypes ContinueNavi()
        {
            return Send("ContinueNavi") ?? When(Paused, () => Paused = false);
        }

        /// <summary>
        /// 取消导航
        /// </summary>
        public AGVErrorCodeTypes CancelNavi()
        {
            return Send("CancelNavi") ?? When(RobotStates.NavType != 0, () => Move(0, 0));
        }

        /// <summary>
        /// 重定位
        /// </summary>
        public AGVErrorCodeTypes Reposition(AGVReposition r)
        {
            return Send("Reposition " + (r.Home ? "home" : r.X + " " + r.Y + " " + r.Angle)) ?? When(true, () =>
            {
                RobotStates.NavX = r.Home ? 0 : r.X;
                RobotStates.NavY = r.Home ? 0 : r.Y;
                RobotStates.NavA = r.Home ? 0 : r.Angle;
            });
        }

        public AGVErrorCodeTypes ManualX(int speed)
        {
            return Send("ManualX " + speed) ?? When(true, () => Move(2, 0));
        }

        public AGVErrorCodeTypes Manual_X(int speed)
        {
            return Send("Manual_X " + speed) ?? When(true, () => Move(2, 0));
        }

        public AGVErrorCodeTypes ManualW(int speed)
        {
            return Send("ManualW " + speed) ?? When(true, () => Move(2, 0));
        }

        public AGVErrorCodeTypes Manual_W(int speed)
        {
            return Send("Manual_W " + speed) ?? When(true, () => Move(2, 0));
        }

        /// <summary>
        /// 退出手动
        /// </summary>
        public AGVErrorCodeTypes ManualOff()
        {
            return Send("ManualOff") ?? When(true, () => RobotStates.NavCurrentState = 0);
        }

        /// <summary>
        /// 读取机器人地图 maps/名称.json
        /// </summary>
        public AGVMap LoadGetMap(string name)
        {
            if (Send("LoadGetMap " + name) != null)
                throw new InvalidOperationException(Name + ": " + AGVErrorCodeTypes.NotConnected);
            string path = Path.Combine(AppContext.BaseDirectory, "maps", name + ".json");
            return JsonSerializer.Deserialize<AGVMap>(File.ReadAllText(path));
        }

        AGVErrorCodeTypes StartNavi(string id)
        {
            return When(!string.IsNullOrEmpty(id), () => Move(2, 1));
        }

        /// <summary>
        /// 设置导航状态与类型，并结束暂停
        /// </summary>
        static void Move(int state, int type)
        {
            Paused = false;
            RobotStates.NavCurrentState = state;
            RobotStates.NavType = type;
        }

        /// <summary>
        /// 允许时执行命令，否则返回InvalidControlMode
        /// </summary>
        static AGVErrorCodeTypes When(bool allowed, Action change)
        {
            if (!allowed)
                return AGVErrorCodeTypes.InvalidControlMode;
            change();
            return AGVErrorCodeTypes.Success;
        }

        /// <summary>
        /// 打印命令；未连接时返回NotConnected
        /// </summary>
        AGVErrorCodeTypes? Send(string command)
        {
            if (ConnectedIp == null)
                return AGVErrorCodeTypes.NotConnected;
            Console.WriteLine(Name + ": " + command);
            return null;
        }
    }
}
