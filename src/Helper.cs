using System;

namespace Inspection.Base
{
    /// <summary>
    /// 辅助方法
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// 取min到max之间的随机数
        /// </summary>
        public static int Rand(int min, int max)
        {
            return Random.Shared.Next(min, max);
        }
    }
}
