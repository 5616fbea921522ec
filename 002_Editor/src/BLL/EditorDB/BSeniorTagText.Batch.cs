using System;
using System.Collections.Generic;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Before and Done, which BSeniorTagText.UpdateByMulti's batch edits (UpdateMultiByImage, TagAdvUpdateByMulti) call around
    /// GetDatasByBatch and no piece holds. Before sets up the run's state: the flag, the columns an in-place update
    /// writes (those the class's edit functions ImageEditFun/WordCommonFun change, and LocalStatus, Tag,
    /// LastUpdateTime, which the callers set), the counters (the total is not known before the batches run) and one
    /// update time. Done logs how the run ended.
    /// </summary>
    public partial class BSeniorTagText
    {
        private static void Before(out bool aTaskResult, out List<string> aUpdateColumns, out int aTaskCurrentCount, out int aTaskTotalCount, out DateTime aUpdateTime)
        {
            aTaskResult = true;
            aUpdateColumns = new List<string>()
            {
                CSeniorTagText.Title, CSeniorTagText.DescText, CSeniorTagText.ShowUrl, CSeniorTagText.TargetUrl,
                CSeniorTagText.Tag1H1, CSeniorTagText.Text1, CSeniorTagText.ProUrl1,
                CSeniorTagText.Tag2H1, CSeniorTagText.Text2, CSeniorTagText.ProUrl2,
                CSeniorTagText.Tag3H1, CSeniorTagText.Text3, CSeniorTagText.ProUrl3,
                CSeniorTagText.PicImg,
                CSeniorTagText.LocalStatus, CSeniorTagText.Tag, CSeniorTagText.LastUpdateTime
            };
            aTaskCurrentCount = 0;
            aTaskTotalCount = 0;
            aUpdateTime = DateTime.Now;
        }

        private static void Done(bool aTaskResult, List<string> aUpdateColumns, int aTaskCurrentCount, int aTaskTotalCount, DateTime aUpdateTime)
        {
            App.Logging.LogContext.GetLogger().Print.Info("SeniorTagText batch edit " + (aTaskResult ? "done" : "failed") + ": " + aTaskCurrentCount + " rows, " + string.Join(",", aUpdateColumns) + ", " + aUpdateTime.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
