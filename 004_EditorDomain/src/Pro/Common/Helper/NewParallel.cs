using System;
using System.Threading.Tasks;

namespace Pro.Common.Helper
{
    /// <summary>
    /// Runs groups of steps: Invoke runs them side by side and returns when all are done,
    /// SerialInvoke runs them one after another in the order given.
    /// </summary>
    public static class NewParallel
    {
        /// <summary>
        /// 并行执行: an exception of a step reaches the caller (in an AggregateException) once
        /// every step has ended.
        /// </summary>
        public static void Invoke(params Action[] actions)
        {
            Parallel.Invoke(actions);
        }

        /// <summary>
        /// 顺序执行: an exception of a step stops the steps after it.
        /// </summary>
        public static void SerialInvoke(params Action[] actions)
        {
            foreach (var action in actions)
            {
                action();
            }
        }
    }
}
