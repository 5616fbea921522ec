using System.Windows.Controls;

namespace Report.ExControls.Controls
{
    /// <summary>
    /// 线形进度条
    /// </summary>
    public class LineProgressBar : ProgressBar
    {
    }
}
