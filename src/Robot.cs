/*
 * Abstract contract for a robot driver. It covers connection, arm jogging and arm missions, and
 * manual and navigated walking with pause, resume and cancel. It also covers map and state reads,
 * repositioning, charging and alarm reset. Walking control reports a text result, and most other
 * calls return bool.
 */
using System.Collections.Generic;

namespace Inspection.Base
{
    /// <summary>
    /// 机器人基类
    /// </summary>
    public abstract class Robot
    {
        /// <summary>
        /// 机器人名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 当前任务名称
        /// </summary>
        public string MissionName { get; set; }

        public abstract bool Connect(RobotConnect Name);

        public abstract bool Disconnect(RobotConnect Name);

        public abstract bool ArmTurn(int OrderNumber, int Speed);

        public abstract bool AutoArmTurn(int ArmMissionId);

        public abstract bool AutoArmTurnCancel();

        public abstract bool AutoWalk(string MissionName, NavigationPoint NavPoint, int speed);

        /// <summary>
        /// The route form pairs points with speeds; tests pass one speed fewer than points, one
        /// speed per leg.
        /// </summary>
        public abstract bool AutoWalk(string MissionName, List<NavigationPoint> NavPoint, List<int> speed);

        public abstract Map GetMap(string Name);

        public abstract MissionReturn GetMissonReturn(string MissionName);

        public abstract RobotState GetRobotCurrentParameter();

        public abstract bool RobotRepositioning(Pose2D pose);

        public abstract string RobotWalkingCancel();

        public abstract string RobotWalkingRecovery();

        /// <summary>
        /// Tests call this with -1, 0 and 1, and expect 0 to resume at once.
        /// </summary>
        public abstract string RobotWalkingSuspended(int second);

        public abstract bool Walk(int OrderNumber, int Speed);

        public abstract bool RobotChargingSwitch(bool Flag);

        public abstract bool RobotAlarmStateReset();
    }
}
