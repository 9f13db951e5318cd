namespace Inspection.Base
{
    /// <summary>
    /// 路线类型
    /// </summary>
    public enum PathType
    {
        Bezier
    }
}
