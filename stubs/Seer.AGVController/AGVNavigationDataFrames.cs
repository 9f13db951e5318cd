// Stand-in for the navigation controller SDK and its robot: plain in-memory code, not the real SDK.
using System.Collections.Generic;

namespace Seer.AGVController
{
    /// <summary>
    /// 路线导航数据帧
    /// </summary>
    public class AGVNavigationDataFrames
    {
        public List<Move_task_list> move_task_list { get; set; }

        /// <summary>
        /// 一段导航任务
        /// </summary>
        public class Move_task_list
        {
            public string SourceID { get; set; }

            public string Id { get; set; }

            public string TaskID { get; set; }

            public double Speed { get; set; }

            public double Wspeed { get; set; }
        }
    }
}
