// Stand-in for the navigation controller SDK and its robot: plain in-memory code, not the real SDK.
namespace Seer.AGVController
{
    /// <summary>
    /// 控制器返回码
    /// </summary>
    public enum AGVErrorCodeTypes
    {
        Success,
        InvalidControlMode,
        NotConnected
    }
}
