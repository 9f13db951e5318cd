// Stand-in for the navigation controller SDK and its robot: plain in-memory code, not the real SDK.
namespace Seer.AGVController
{
    /// <summary>
    /// 曲线端点
    /// </summary>
    public class MapCurveEnd
    {
        public MapPos Pos { get; set; }
    }
}
