/*
 * Starts a PLC board on a free loopback port and connects a RobotSeers to it and to a navigation
 * controller at 127.0.0.1. It then calls each Robot operation once and prints what each returns.
 * The using declaration stops the board's listener when Main returns, which is after Disconnect.
 */
using Inspection.Base;
using PlcBoard;
using System;
using System.Collections.Generic;

namespace Inspection.Example
{
    /// <summary>
    /// 示例：连接两个替身，每个功能运行一次
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            using ModbusBoard board = new ModbusBoard(0);
            // Port4 is read back from the board because the board was started on port 0, which
            // lets the system pick a free port.
            RobotConnect connect = new RobotConnect { Name = "Robot1", Ip1 = "127.0.0.1", Ip4 = "127.0.0.1", Port4 = board.Port };
            RobotSeers robot = new RobotSeers();
            // These points carry only a name, so their Point coordinates stay null.
            NavigationPoint lm1 = new NavigationPoint { Name = "LM1" };
            NavigationPoint lm2 = new NavigationPoint { Name = "LM2" };
            NavigationPoint lm3 = new NavigationPoint { Name = "LM3" };
            Console.WriteLine("Connect: " + robot.Connect(connect));
            Console.WriteLine("ArmTurn(1, 100): " + robot.ArmTurn(1, 100));
            Console.WriteLine("AutoArmTurn(7): " + robot.AutoArmTurn(7));
            Console.WriteLine("AutoArmTurnCancel: " + robot.AutoArmTurnCancel());
            Console.WriteLine("Walk(1, 50): " + robot.Walk(1, 50));
            Console.WriteLine("Walk(0, 0): " + robot.Walk(0, 0));
            Console.WriteLine("RobotRepositioning(1, 2, 0.5): " + robot.RobotRepositioning(new Pose2D(1, 2, 0.5)));
            Console.WriteLine("AutoWalk to LM2: " + robot.AutoWalk("inspect", lm2, 100));
            Console.WriteLine("AutoWalk LM1-LM2-LM3: " + robot.AutoWalk("route", new List<NavigationPoint> { lm1, lm2, lm3 }, new List<int> { 100, 50 }));
            Console.WriteLine("RobotWalkingSuspended(-1): " + robot.RobotWalkingSuspended(-1));
            Console.WriteLine("RobotWalkingRecovery: " + robot.RobotWalkingRecovery());
            Console.WriteLine("RobotWalkingCancel: " + robot.RobotWalkingCancel());
            // Navigating again is needed here: the cancel above ended navigation, and the
            // controller's pause is refused unless a navigation is under way.
            Console.WriteLine("AutoWalk to LM3: " + robot.AutoWalk("inspect", lm3, 100));
            Console.WriteLine("RobotWalkingSuspended(1): " + robot.RobotWalkingSuspended(1));
            Map map = robot.GetMap("demo");
            Console.WriteLine("GetMap: " + map.MapName + " " + map.Version + ", " + map.Point.Count + " points, " + map.NavPoint.Count + " named points, " + map.Path.Count + " paths");
            RobotState state = robot.GetRobotCurrentParameter();
            Console.WriteLine("Status: " + state.Name + " " + state.MissionName + " " + state.WorkingState + " AutoMode " + state.AutoMode + " connected " + state.TcpConnectState
                + " at (" + state.Location.X + ", " + state.Location.Y + ", " + state.Location.A + ")");
            // MissionReturn has no members, so only whether one came back is printed.
            Console.WriteLine("GetMissonReturn: " + (robot.GetMissonReturn("inspect") != null));
            Console.WriteLine("RobotChargingSwitch(true): " + robot.RobotChargingSwitch(true));
            Console.WriteLine("RobotChargingSwitch(false): " + robot.RobotChargingSwitch(false));
            Console.WriteLine("RobotAlarmStateReset: " + robot.RobotAlarmStateReset());
            Console.WriteLine("Disconnect: " + robot.Disconnect(connect));
        }
    }
}
