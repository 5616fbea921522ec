/*
 * Holds a schedule configuration and a list of schedule items behind plain get and set methods
 * that do no copying or validation, so callers share the stored references.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Scheduling
{
    /// <summary>
    /// 计划调度状态
    /// </summary>
    internal class ScheduleState
    {
        private ScheduleConfig config;
        private List<ScheduleItem> scheduleItems;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ScheduleConfig GetConfig()
        {
            return config;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetConfig(ScheduleConfig value)
        {
            config = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<ScheduleItem> GetScheduleItems()
        {
            return scheduleItems;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetScheduleItems(List<ScheduleItem> value)
        {
            scheduleItems = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearScheduleItems()
        {
            // Clears the stored list in place rather than replacing it, so a reference obtained
            // earlier from GetScheduleItems also sees it empty; a null list stays null.
            if (GetScheduleItems() != null)
            {
                GetScheduleItems().Clear();
            }
        }
    }
}
