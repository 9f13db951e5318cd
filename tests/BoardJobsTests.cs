/*
 * Checks the holding registers RobotSeers writes to the loopback board for jogging, arm missions,
 * charging and alarm reset. It also checks that connecting or commanding fails when no board
 * listens or after Disconnect. The board stores values before it replies, so a call that waits for
 * the reply can be checked at once.
 */
using Inspection.Base;
using PlcBoard;
using Xunit;

namespace Inspection.Tests
{
    /// <summary>
    /// PLC板功能：点动、自动任务、充电、报警复位、连接
    /// </summary>
    public class BoardJobsTests : ConnectedRobot
    {
        [Fact]
        public void JogWritesCodeAndSpeedAndUnknownOrderSendsNothing()
        {
            Assert.True(Robot.ArmTurn(1, 100));
            // Registers[51..53] copies registers 51 and 52: the order code, then the speed.
            Assert.Equal(new ushort[] { 4097, 100 }, Board.Registers[51..53]);
            Assert.True(Robot.ArmTurn(1, -30));
            // A negative speed turns code 4097 into 4098 and stores the magnitude, 30.
            Assert.Equal(new ushort[] { 4098, 30 }, Board.Registers[51..53]);
            // Zeroing register 51 lets the next check show that unknown order 3 writes nothing
            // there.
            Board.Registers[51] = 0;
            Assert.False(Robot.ArmTurn(3, 100));
            Assert.Equal(0, Board.Registers[51]);
        }

        [Fact]
        public void AutoArmMissionThenCancelClearsJogRegisters()
        {
            Robot.ArmTurn(2, 10);
            Assert.True(Robot.AutoArmTurn(7));
            Assert.Equal(7, Board.Registers[53]);
            Assert.True(Robot.AutoArmTurnCancel());
            // The cancel zeroes registers 51 and 52 and leaves the mission number 7 in register
            // 53.
            Assert.Equal(new ushort[] { 0, 0, 7 }, Board.Registers[51..54]);
        }

        [Fact]
        public void ChargingAndAlarmResetWriteRegister55()
        {
            Assert.True(Robot.RobotChargingSwitch(true));
            Assert.Equal(1, Board.Registers[55]);
            Assert.True(Robot.RobotChargingSwitch(false));
            Assert.Equal(0, Board.Registers[55]);
            Assert.True(Robot.RobotAlarmStateReset());
            Assert.Equal(32, Board.Registers[55]);
        }

        [Fact]
        public void ConnectFailsWhenNoBoardListens()
        {
            // Starting on port 0 and stopping at once gives a port that nothing listens on.
            ModbusBoard gone = new ModbusBoard(0);
            int port = gone.Port;
            gone.Dispose();
            Assert.False(new RobotSeers().Connect(new RobotConnect { Name = "X", Ip1 = "127.0.0.1", Ip4 = "127.0.0.1", Port4 = port }));
        }

        [Fact]
        public void ConnectionStateFollowsConnectAndDisconnect()
        {
            Assert.True(Robot.GetRobotCurrentParameter().TcpConnectState);
            Assert.True(Robot.Disconnect(Link));
            Assert.False(Robot.GetRobotCurrentParameter().TcpConnectState);
            Assert.False(Robot.ArmTurn(1, 100));
            Assert.False(Robot.AutoWalk("m", new NavigationPoint { Name = "LM1" }, 10));
            Assert.Equal("NotConnected", Robot.RobotWalkingCancel());
        }
    }
}
