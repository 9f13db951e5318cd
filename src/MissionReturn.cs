namespace Inspection.Base
{
    /// <summary>
    /// 任务返回
    /// </summary>
    public class MissionReturn
    {
    }
}
