/*
 * Tests expect Working once a walk starts and Sleep after a cancel.
 */
namespace Inspection.Base
{
    /// <summary>
    /// 机器人工作状态
    /// </summary>
    public enum RobotWorkingState
    {
        Sleep,
        Error,
        Working
    }
}
