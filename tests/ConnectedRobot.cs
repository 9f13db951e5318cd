/*
 * Gives each test its own board on a free loopback port and a robot connected to it. xUnit makes a
 * new instance per test, so Dispose runs after each test.
 */
using Inspection.Base;
using PlcBoard;
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Inspection.Tests
{
    /// <summary>
    /// 连接到两个替身的机器人；测试共用静态RobotStates，故依次运行
    /// </summary>
    public abstract class ConnectedRobot : IDisposable
    {
        protected readonly ModbusBoard Board = new ModbusBoard(0);
        protected readonly RobotSeers Robot = new RobotSeers();
        protected readonly RobotConnect Link;

        protected ConnectedRobot()
        {
            Link = new RobotConnect { Name = "Test", Ip1 = "127.0.0.1", Ip4 = "127.0.0.1", Port4 = Board.Port };
            Assert.True(Robot.Connect(Link));
        }

        public void Dispose()
        {
            // Walking is stopped before Disconnect because afterwards commands only get
            // NotConnected.
            Robot.RobotWalkingCancel();
            Robot.Walk(0, 0);
            Robot.Disconnect(Link);
            Board.Dispose();
        }
    }
}
