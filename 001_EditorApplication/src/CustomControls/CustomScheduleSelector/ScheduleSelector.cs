using System.Windows.Media;

namespace Editor.Application.CustomControls.CustomScheduleSelector
{
    /// <summary>
    /// 时段选择：格子的画刷。GridConverter 以 EnableBrush/DisableBrush 显示选中(1)与未选(0)的时段，
    /// GridFConverter 以 ForegroundBrush 显示格子的文字；两者按画刷的字符串形式换回 1/0。
    /// </summary>
    public class ScheduleSelector
    {
        /// <summary>
        /// 选中时段的画刷
        /// </summary>
        public static readonly Brush EnableBrush = Brushes.DodgerBlue;

        /// <summary>
        /// 未选时段的画刷
        /// </summary>
        public static readonly Brush DisableBrush = Brushes.White;

        /// <summary>
        /// 格子文字的画刷
        /// </summary>
        public static readonly Brush ForegroundBrush = Brushes.Black;
    }
}
