// Stand-in for the navigation controller SDK and its robot: plain in-memory code, not the real SDK.
namespace Seer.AGVController
{
    /// <summary>
    /// 机器人位姿与状态
    /// </summary>
    public static class RobotStates
    {
        public static double NavX;
        public static double NavY;
        public static double NavA;
        public static int NavCurrentState;
        public static int NavType;
        public static double ArmSpeed;
        public static double Batterylevel;
        public static int ArmError;
        public static int ArmState;
        public static int NavError;
        public static int NavState;
        public static int NavLoadState;
        public static double NavTrust;
    }
}
