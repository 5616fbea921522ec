/*
 * Models one row of a batch-edit check for a data file and its CSS. It holds the file's number,
 * title, group and publish status, plus the CSS title, address, preview address and three remarks.
 * As in the image check views, each property is a private field whose setter stores the value and
 * then calls NotifyPropertyChanged to raise PropertyChanged for bound views. Properties are
 * independent and can be set in any order.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 数据文件作用域检查视图。
    /// </summary>
    public class BatchEditCheckView_SeniorCss : INotifyPropertyChanged
    {
        /// <summary>
        /// 数据文件编号。
        /// </summary>
        private long line = 0;
        /// <summary>
        /// Line, PlanName, GroupName, Title, TargetUrl, ShowUrl and Pause use the same StringTable
        /// keys as the same-named properties in the image and image-link check views, so a listener
        /// written for those names receives identical strings from this class.
        /// </summary>
        public long Line
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => line;
            // The setter notifies on every assignment, including when the value is unchanged, and
            // the notification follows the store so handlers read the new value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { line = value; NotifyPropertyChanged(StringTable.StringTable.Get(50112)); }
        }
        /// <summary>
        /// 数据文件标题(不可编辑)。
        /// </summary>
        private string planName = "";
        public string PlanName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => planName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { planName = value; NotifyPropertyChanged(StringTable.StringTable.Get(18862)); }
        }
        /// <summary>
        /// 数据文件分组(不可编辑)。
        /// </summary>
        private string groupName = "";
        public string GroupName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => groupName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupName = value; NotifyPropertyChanged(StringTable.StringTable.Get(18882)); }
        }
        /// <summary>
        /// CSS文件标题(不可编辑)。
        /// </summary>
        private string title = "";
        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { title = value; NotifyPropertyChanged(StringTable.StringTable.Get(21226)); }
        }
        /// <summary>
        /// CSS文件地址(不可编辑)。
        /// </summary>
        private string targetUrl = "";
        public string TargetUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => targetUrl;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { targetUrl = value; NotifyPropertyChanged(StringTable.StringTable.Get(21410)); }
        }
        /// <summary>
        /// CSS文件地址(不可编辑)。
        /// </summary>
        private string showUrl = "";
        public string ShowUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => showUrl;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { showUrl = value; NotifyPropertyChanged(StringTable.StringTable.Get(21368)); }
        }
        /// <summary>
        /// CSS备注1(不可编辑)。
        /// </summary>
        private string desc1Text = "";
        /// <summary>
        /// The three remark properties differ only in their field and StringTable key; each raises
        /// its own notification and none affects the others.
        /// </summary>
        public string Desc1Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => desc1Text;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { desc1Text = value; NotifyPropertyChanged(StringTable.StringTable.Get(30514)); }
        }
        /// <summary>
        /// CSS备注2(不可编辑)。
        /// </summary>
        private string desc2Text = "";
        public string Desc2Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => desc2Text;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { desc2Text = value; NotifyPropertyChanged(StringTable.StringTable.Get(30564)); }
        }
        /// <summary>
        /// CSS备注3(不可编辑)。
        /// </summary>
        private string desc3Text = "";
        public string Desc3Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => desc3Text;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { desc3Text = value; NotifyPropertyChanged(StringTable.StringTable.Get(30614)); }
        }
        /// <summary>
        /// 数据文件发布状态(不可编辑)。
        /// </summary>
        private string pause = "";
        /// <summary>
        /// Pause holds the status as a string that starts empty; the setter accepts null as well.
        /// </summary>
        public string Pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => pause;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { pause = value; NotifyPropertyChanged(StringTable.StringTable.Get(21728)); }
        }
        /// <summary>
        /// 属性变更事件。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 属性变更通知。
        /// </summary>
        /// <param name="info">属性名称。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // PropertyChanged is null until something subscribes, and this check lets the setters
            // run on an unbound row without an exception.
            if (PropertyChanged != null)
            {
                // The sender passed is this row, and a new argument object carries the key-derived
                // name for each call.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
