/*
 * Runs any dispatcher work queued above Background priority on the current thread, then returns;
 * it pushes a nested frame that a queued Background callback ends.
 */
using System;
using System.Windows.Threading;

namespace Report.Model.Common
{
    public class DoEventHelper
    {

        public static void DoEventPro()
        {
            var frame = new DispatcherFrame();
            var op = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrameOperation), frame);
            Dispatcher.PushFrame(frame); 

            // If the frame ended before the callback ran, the operation is aborted so it does not
            // stay queued.
            if (op.Status != DispatcherOperationStatus.Completed)
            {
                op.Abort();
            }

        }

        private static Object ExitFrameOperation(Object obj)
        {
            DispatcherFrame frame = obj as DispatcherFrame;
            if (frame != null)
            {
                frame.Continue = false;
            }
            return null;
        }

    }
}
