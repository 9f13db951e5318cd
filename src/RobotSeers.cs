/*
 * Adapts the base Robot to a vehicle driven through two links: the AgvController handles
 * connection, navigation, manual driving, relocation and map loading, while the Communicator sends
 * a 60-word ushort buffer that carries arm, tray, scanner, alarm and charging commands. Connect
 * must succeed first, since it sets the addresses both links use. Every Communicator command
 * writes a few slots of the one shared buffer and then sends the whole buffer, so values set by
 * earlier calls are sent again with each later command. Status is built from the inherited Name,
 * MissionName and RobotStates values.
 */
using Seer.AGVController;
using System;
using System.Collections.Generic;

namespace Inspection.Base
{
    /// <summary>
    /// 机器人API
    /// </summary>
    public class RobotSeers : Robot
    {

        /// <summary>
        /// 机器人连接状态
        /// </summary>
        bool connectStates = false;
        /// <summary>
        /// 机器人交互对象
        /// </summary>
        AgvController AGVS = new AgvController();
  
       /// <summary>
       /// 通讯对象
       /// </summary>
        Communicator Comms = new Communicator();

        /// <summary>
        /// 写入机器人对象
        /// </summary>
        ushort[] PlcWriteData = new ushort[60];

        /// <summary>
        /// 连接机器人
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public override bool Connect(RobotConnect Name)
        {
            // The controller is pointed at Ip1, and the Communicator at Ip4 and Port4; these must
            // be set before either Connect call below.
            AGVS.Name = Name.Name;
            AGVS.Ip = Name.Ip1;
            Comms.SlaveIp = Name.Ip4;
            Comms.Port = Name.Port4;
            base.Name = Name.Name;
            // The && means AGVS.Connect is only tried once Comms.Connect has returned true. The
            // controller counts as connected only when it returns exactly the text
            // "Success:Success:Success"; any other text is a failure.
            if (Comms.Connect() && AGVS.Connect() == "Success:Success:Success")
            {
                // Reported as TcpConnectState by GetRobotCurrentParameter.
                connectStates = true;
                return true;
            }
            else {
                // Only the Communicator is disposed here, whichever of the two connections failed.
                Comms.Dispose();
                return false;
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public override bool Disconnect(RobotConnect Name)
        {
            // Comms.Dispose runs even if AGVS.Disconnect fails, so the board link is always closed.
            if (AGVS.Disconnect(Name.Ip1) & Comms.Dispose())
            {
                // Cleared only when both the controller disconnect and the Communicator dispose
                // report success.
                connectStates = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 机械臂控制
        /// </summary>
        /// <param name="OrderNumber">指令编号，1-1号臂点动，2-2号臂点动，3-3号臂点动，4-4号臂点动，
        /// 5-1,2号臂点动，6-1,3号臂点动，7-2,3号臂点动，8-3,4号臂点动，
        /// 9-1,2,3号臂点动，10-2,3,4号臂点动，11-1,2,3,4号臂点动</param>
        /// <param name="Speed">速度，大于0:正转，小于0:反转</param>
        /// <returns></returns>
        public override bool ArmTurn(int OrderNumber, int Speed)
        {
            // Stays false for any OrderNumber not among the case labels, so the default branch
            // returns false without sending anything.
            bool ReturnData = false;
            // The case labels are 1, 2, 4, 8, 16, 32, 65, 66, 68, 72, 80 and 96. Each writes one
            // of two command codes into slot 51, chosen by the sign of Speed, and the speed size
            // into slot 52.
            switch (OrderNumber)
            {
                case 1:
                    // Speed 0 takes the else branch, so it sends the reverse code with a size of
                    // 0. In an unchecked context, a size over 65535 wraps when cast to ushort; for
                    // example, 70000 becomes 4464.
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 4097;
                        PlcWriteData[52] = (ushort)Speed;
                        // SendData transmits all 60 words, including slots 53 and 55 as earlier
                        // calls left them.
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        // A negative speed is negated before the cast, so -300 is sent as 300
                        // together with the reverse code.
                        PlcWriteData[51] = 4098;
                        PlcWriteData[52] = (ushort)-Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    break;
                //二号臂
                case 2:
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 4100;
                        PlcWriteData[52] = (ushort)Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        PlcWriteData[51] = 4104;
                        PlcWriteData[52] = (ushort)-Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    break;
                //3号臂
                case 4:
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 4112;
                        PlcWriteData[52] = (ushort)Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        PlcWriteData[51] = 4128;
                        PlcWriteData[52] = (ushort)-Speed;
                        return Comms.SendData(PlcWriteData);
                    }
                    break;
                //4号臂
                case 8:
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 4160;
                        PlcWriteData[52] = (ushort)Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        PlcWriteData[51] = 4224;
                        PlcWriteData[52] = (ushort)-Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    break;
                //托盘升降
                case 16:
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 4352;
                        PlcWriteData[52] = (ushort)Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        PlcWriteData[51] = 4608;
                        PlcWriteData[52] = (ushort)-Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    break;
                //托盘旋转
                case 32:
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 5120;
                        PlcWriteData[52] = (ushort)Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        PlcWriteData[51] = 6144;
                        PlcWriteData[52] = (ushort)-Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    break;
                //扫码器旋转
                case 65:
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 1;
                        PlcWriteData[52] = (ushort)Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        PlcWriteData[51] = 2;
                        PlcWriteData[52] = (ushort)-Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    break;
                //扫码器处理
                case 66:
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 4;
                        PlcWriteData[52] = (ushort)Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        PlcWriteData[51] = 8;
                        PlcWriteData[52] = (ushort)-Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    break;
                //扫码器升降
                case 68:
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 16;
                        PlcWriteData[52] = (ushort)Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        PlcWriteData[51] = 32;
                        PlcWriteData[52] = (ushort)-Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    break;
                //防跌落
                case 72:
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 64;
                        PlcWriteData[52] = (ushort)Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        PlcWriteData[51] = 128;
                        PlcWriteData[52] = (ushort)-Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    break;
                //声光报警
                case 80:
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 256;
                        PlcWriteData[52] = (ushort)Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        PlcWriteData[51] = 512;
                        PlcWriteData[52] = (ushort)-Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    break;
                //自适应框宽度
                case 96:
                    if (Speed > 0)
                    {
                        PlcWriteData[51] = 1024;
                        PlcWriteData[52] = (ushort)Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    else
                    {
                        PlcWriteData[51] = 2048;
                        PlcWriteData[52] = (ushort)-Speed;
                        ReturnData = Comms.SendData(PlcWriteData);
                    }
                    break;

                // No slot is changed and nothing is sent, so the false set at the start is
                // returned.
                default:
                    break;
            }
            return ReturnData;
        }

        /// <summary>
        /// 自动控制机械臂点动
        /// </summary>
        /// <param name="ArmMissionId"></param>
        /// <returns></returns>
        public override bool AutoArmTurn(int ArmMissionId)
        {
            // Only slot 53 is set. The arm command in slots 51 and 52 from an earlier ArmTurn is
            // sent with it unchanged. Values outside 0 to 65535 wrap when cast.
            PlcWriteData[53] = (ushort)ArmMissionId;
            return Comms.SendData(PlcWriteData);
        }

        /// <summary>
        /// 机械臂自动运行取消
        /// </summary>
        /// <returns></returns>
        public override bool AutoArmTurnCancel()
        {

            // Clearing slots 51 and 52 zeroes the jog command and speed. Slot 53 keeps the last
            // value set by AutoArmTurn and is sent again.
            PlcWriteData[51] = 0;
            PlcWriteData[52] = 0;
            return Comms.SendData(PlcWriteData);
        }

        /// <summary>
        /// 自动行走
        /// </summary>
        /// <param name="MissionName">任务名称</param>
        /// <param name="NavPoint">导航点，点编号,XU有关，其它无关</param>
        /// <param name="speed">速度，>=0，自定义(m/s)</param>
        /// <returns></returns>
        public override bool AutoWalk(string MissionName,NavigationPoint NavPoint, int speed)
        {
            // The mission name is stored before navigation starts, so GetRobotCurrentParameter
            // reports it even when PathNavi fails.
            base.MissionName = MissionName;
            // Only the point's Name is passed to the controller; success means the controller
            // returned AGVErrorCodeTypes.Success.
            return AGVS.PathNavi(NavPoint.Name, speed) == AGVErrorCodeTypes.Success;
        }

        /// <summary>
        /// 按照顺序走复合路线，暂时不用
        /// </summary>
        /// <param name="NavPoint"></param>
        /// <param name="speed"></param>
        /// <returns></returns>
        public override bool AutoWalk(string MissionName,List<NavigationPoint> NavPoint, List<int> speed)
        {
            // The name is stored before any frame is built or sent, whatever the result.
            base.MissionName = MissionName;
            AGVNavigationDataFrames frame = new AGVNavigationDataFrames();
            List<AGVNavigationDataFrames.Move_task_list> list = new List<AGVNavigationDataFrames.Move_task_list>();
            // Each leg runs from point i-1 to point i, so N points make N-1 legs. With fewer than
            // two points the list is empty, and that empty frame is still sent.
            for (int i = 1; i < NavPoint.Count; i++)
            {
                // Both speeds come from speed[i-1], so the speed list needs at least
                // NavPoint.Count-1 entries. For example, a speed of 100 gives a linear Speed of
                // 0.5 and a Wspeed of 6. The TaskID is Helper.Rand's result plus the leg index,
                // written as text.
                list.Add(new AGVNavigationDataFrames.Move_task_list()
                {
                    SourceID = NavPoint[i - 1].Name,
                    Id = NavPoint[i].Name,
                    TaskID = (Helper.Rand(100, 100000) + i).ToString(),
                    Speed = 0.005 * speed[i - 1],
                    Wspeed = 0.06 * speed[i - 1]
                });
            }
            frame.move_task_list = list;
            // The whole leg list goes to the controller in one AccordPathNavi call. The result is
            // true only for AGVErrorCodeTypes.Success.
            return AGVS.AccordPathNavi(frame) == AGVErrorCodeTypes.Success;
        }

        /// <summary>
        /// Loads the named map through the controller and copies its header, its plain positions,
        /// its named points and its curves into the program's own Map type.
        /// </summary>
        public override Map GetMap(string Name)
        {
            AGVMap seerMap = AGVS.LoadGetMap(Name);
            Map CurrentMap = new Map();
            // The header's MinPos and MaxPos become the map's LeftTop and BottomRight corners.
            CurrentMap.MapName = seerMap.Header.MapName;
            CurrentMap.Point = seerMap.NormalPosList;
            CurrentMap.LeftTop = seerMap.Header.MinPos;
            CurrentMap.Version = seerMap.Header.Version;
            CurrentMap.BottomRight = seerMap.Header.MaxPos;
            //导航点位加载
            int count = 0;
            int PathCount = 0;
            //BasePoint
            List<NavigationPoint> PointList = new List<NavigationPoint>();
            NavigationPoint tempPoint = new NavigationPoint();
            // If AdvancedPointList is null, the loop never runs and NavPoint ends up as an empty
            // list rather than null.
            while(seerMap.AdvancedPointList!=null&&count < seerMap.AdvancedPointList.Count)
            {
                // Each point copies the map position and uses the point's InstanceName as the
                // navigation name that AutoWalk later sends.
                tempPoint.Point = seerMap.AdvancedPointList[count].Point;
                tempPoint.Name = seerMap.AdvancedPointList[count].InstanceName;
                PointList.Add(tempPoint);
                count++;
            }
            CurrentMap.NavPoint = PointList;

            //路线加载
            List<BasePath> CurvesList = new List<BasePath>();
            BasePath basePath = new BasePath();
            NavigationPoint startPoint = new NavigationPoint();
            NavigationPoint endPoint = new NavigationPoint();
            NavigationPoint controlPoint1 = new NavigationPoint();
            NavigationPoint controlPoint2 = new NavigationPoint();
            // As with the points, a null AdvancedCurveList leaves Path as an empty list.
            while (seerMap.AdvancedCurveList != null && PathCount < seerMap.AdvancedCurveList.Count)
            {
                // Every curve is typed Bezier. Start and end come from the curve's StartPos.Pos
                // and EndPos.Pos, and the two control positions are copied as given.
                basePath.Type = PathType.Bezier;
                startPoint.Point = seerMap.AdvancedCurveList[PathCount].StartPos.Pos;
                basePath.StartPoint = startPoint;
                endPoint.Point = seerMap.AdvancedCurveList[PathCount].EndPos.Pos;
                basePath.EndPoint = endPoint;
                controlPoint1.Point = seerMap.AdvancedCurveList[PathCount].ControlPos1;
                basePath.ControlPoint1 = controlPoint1;
                controlPoint2.Point = seerMap.AdvancedCurveList[PathCount].ControlPos2;
                basePath.ControlPoint2 = controlPoint2;
                CurvesList.Add(basePath);
                PathCount++;
            }
            CurrentMap.Path = CurvesList;
            return CurrentMap;

        }

        /// <summary>
        /// 获取任务返回
        /// </summary>
        /// <param name="MissionName"></param>
        /// <returns></returns>
        public override MissionReturn GetMissonReturn(string MissionName)
        {
            return new MissionReturn();
        }

        /// <summary>
        /// 获取AGV当前参数
        /// </summary>
        /// <returns></returns>
        public override RobotState GetRobotCurrentParameter()
        {
            // The state is put together from the inherited Name, MissionName and RobotStates
            // values; nothing is queried from the links here.
            RobotState CurrentState = new RobotState();
            CurrentState.Name = Name;
            // A null mission name is reported as "无", so callers always get a non-null string.
            if (MissionName == null)
                CurrentState.MissionName = "无";
            else
                CurrentState.MissionName = MissionName;
            
            // Temperature and humidity are always reported as 0.
            CurrentState.Temperature = 0;
            CurrentState.Humidity = 0;
            CurrentState.TcpConnectState = connectStates;
            CurrentState.Location = new Pose2D(RobotStates.NavX,
                RobotStates.NavY, RobotStates.NavA);
            // Convert.ToBoolean on a number is true for any non-zero value, so AutoMode is true
            // only when NavCurrentState and NavType are both non-zero.
            CurrentState.AutoMode = Convert.ToBoolean(RobotStates.NavCurrentState)&& Convert.ToBoolean(RobotStates.NavType);
            // NavCurrentState 0 maps to Sleep, 1 to Error and 2 to Working. Any other value leaves
            // WorkingState at its default from new RobotState().
            if (RobotStates.NavCurrentState == 0)
                CurrentState.WorkingState = RobotWorkingState.Sleep;
            else if (RobotStates.NavCurrentState == 1)
                CurrentState.WorkingState = RobotWorkingState.Error;
            else if (RobotStates.NavCurrentState == 2)
                CurrentState.WorkingState = RobotWorkingState.Working;
            // The reported robot speed is taken from ArmSpeed.
            CurrentState.RobotSpeed = RobotStates.ArmSpeed;
            CurrentState.ElectricityQuantity = RobotStates.Batterylevel;
            CurrentState.NavCurrentState = RobotStates.NavCurrentState;
            CurrentState.OtherFaultCode = RobotStates.ArmError;
            CurrentState.OtherStateCode = RobotStates.ArmState;
            CurrentState.NavigatorErrorCode = RobotStates.NavError;
            CurrentState.NavigatorStateCode = RobotStates.NavState;
            CurrentState.MapLoadingState = RobotStates.NavLoadState;
            CurrentState.NavTrust= RobotStates.NavTrust;
            return CurrentState;
        }


        /// <summary>
        /// 重定位
        /// </summary>
        /// <param name="pose"></param>
        /// <returns></returns>
        public override bool RobotRepositioning(Pose2D pose)
        {
            // A pose of exactly (0, 0, 0) is treated as a request to return home. Any non-zero
            // coordinate sends that pose instead; for example, (0, 0, 1.57) relocates to angle
            // 1.57 at the origin.
            if(pose.X!=0||pose.Y!=0||pose.A != 0)
            {
                AGVReposition reposition = new AGVReposition();
                reposition.X = pose.X;
                reposition.Y = pose.Y;
                reposition.Angle= pose.A;
                return AGVS.Reposition(reposition) == AGVErrorCodeTypes.Success;
            }
            else
            {
                AGVReposition reposition = new AGVReposition();
                // Only Home is set; X, Y and Angle keep their default values.
                reposition.Home = true;
                return AGVS.Reposition(reposition) == AGVErrorCodeTypes.Success;
            }
        }

        /// <summary>
        /// 机器人行走取消
        /// </summary>
        /// <returns></returns>
        public override string RobotWalkingCancel()
        {
            // The controller's result is returned as text from ToString, not as a bool like most
            // other methods.
            return AGVS.CancelNavi().ToString();
        }

        /// <summary>
        /// 机器人行走恢复
        /// </summary>
        /// <returns></returns>
        public override string RobotWalkingRecovery()
        {
            return AGVS.ContinueNavi().ToString();
        }

        /// <summary>
        /// 机器人行走暂停
        /// </summary>
        /// <param name="second"></param>
        /// <returns></returns>
        public override string RobotWalkingSuspended(int second)
        {
            // -1 means pause with no automatic resume; the text returned includes the pause
            // result.
            if (second == -1)
            {
                return "暂停" + AGVS.PauseNavi().ToString();
            }
            else
            {
                // The result of this pause is discarded; the text returned reports only the
                // ContinueNavi result.
                AGVS.PauseNavi();
                // This blocks the calling thread for second × 1000 ms; for example, 5 waits 5000
                // ms before resuming. Any other negative value, such as -2, gives a negative
                // timeout, which Thread.Sleep rejects with ArgumentOutOfRangeException.
                System.Threading.Thread.Sleep(second * 1000);
                return "暂停"+second.ToString()+ "后继续运行" + AGVS.ContinueNavi().ToString();
            }
        }



        /// <summary>
        /// robot运行，暂时无用
        /// </summary>
        /// <param name="OrderNumber"></param>
        /// <param name="Speed"></param>
        /// <returns></returns>
        public override bool Walk(int OrderNumber, int Speed)
        {
            // Any OrderNumber outside 0 to 6 leaves this value as InvalidControlMode, so the
            // method returns false without sending a command.
            AGVErrorCodeTypes temp = AGVErrorCodeTypes.InvalidControlMode;
            switch (OrderNumber)
            {

                case 0:
                    {
                        // Order 0 turns manual driving off; Speed is ignored.
                        temp = AGVS.ManualOff();
                        break;
                    }
                case 1:
                    {
                        temp = AGVS.ManualX(Speed);
                        break;
                    }
                case 2:
                    {
                        temp = AGVS.Manual_X(Speed);
                        break;
                    }
                case 3:
                    {
                        temp = AGVS.ManualW(Speed);
                        break;
                    }
                case 4:
                    {
                        temp = AGVS.Manual_W(Speed);
                        break;
                    }
                case 5:
                    {
                        // Orders 5 and 6 send a linear and an angular command with the same Speed.
                        // Only the second call's result is kept, so a failure of the first is not
                        // reported.
                        temp = AGVS.ManualX(Speed);
                        temp = AGVS.ManualW(Speed);
                        break;
                    }
                case 6:
                    {
                        temp = AGVS.Manual_X(Speed);
                        temp = AGVS.Manual_W(Speed);
                        break;
                    }
            }
            if (temp == AGVErrorCodeTypes.Success)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 机器人充电开关
        /// </summary>
        /// <param name="Flag"></param>
        /// <returns></returns>
        public override bool RobotChargingSwitch(bool Flag)
        {
            if (Flag)
            {
                // Slot 55 is also written by RobotAlarmStateReset, so whichever method ran last
                // decides what this slot sends.
                PlcWriteData[55] = 1;
                return Comms.SendData(PlcWriteData);
            }
            else
            {
                // Writing 0 turns charging off; the rest of the buffer is sent as it is.
                PlcWriteData[55] = 0;
                return Comms.SendData(PlcWriteData);
            }
        }

        /// <summary>
        /// 报警状态复位
        /// </summary>
        /// <returns></returns>
        public override bool RobotAlarmStateReset()
        {
            // 32 replaces the charging value in slot 55 and stays there, sent with every later
            // command, until RobotChargingSwitch writes that slot again.
            PlcWriteData[55] = 32;
            return Comms.SendData(PlcWriteData);
        }
    }
}
