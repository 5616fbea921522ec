using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Threading;

namespace Pro.Common
{
    /// <summary>
    /// 界面刷新: lets the calling thread's dispatcher run its pending work while a long job waits
    /// in a loop on that thread (the exports wait so for their file writer).
    /// </summary>
    public class DoEventHelper
    {
        /// <summary>
        /// Runs the dispatcher work queued above Background priority, then returns. A WPF UI loop
        /// runs on an STA thread only: on any other thread there is nothing to let through.
        /// </summary>
        public static void DoEvent()
        {
            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
            {
                return;
            }
            PushFrame();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PushFrame()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), frame);
            Dispatcher.PushFrame(frame);
        }

        private static object ExitFrame(object aFrame)
        {
            ((DispatcherFrame)aFrame).Continue = false;
            return null;
        }
    }
}
