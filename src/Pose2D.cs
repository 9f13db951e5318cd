namespace Inspection.Base
{
    /// <summary>
    /// 二维位姿
    /// </summary>
    public class Pose2D
    {
        public Pose2D(double x, double y, double a)
        {
            X = x;
            Y = y;
            A = a;
        }

        /// <summary>
        /// X坐标
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Y坐标
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// 角度
        /// </summary>
        public double A { get; set; }
    }
}
