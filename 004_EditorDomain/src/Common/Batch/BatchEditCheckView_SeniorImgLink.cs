/*
 * Models one row of a batch-edit check for an image link. It holds up to two usage locations, each
 * a name with a link or image address, and the menu group and page configuration number, status
 * and title they belong to. It also holds the link's caption, remark, suggested address and
 * preview address. It has the same shape as the image check view minus the third location pair,
 * and uses the same StringTable keys for each shared property name. Each setter stores its value
 * and then calls NotifyPropertyChanged, which raises PropertyChanged for bound views; there is no
 * validation and no shared state.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 检查视图引用图片链接。
    /// </summary>
    public class BatchEditCheckView_SeniorImgLink : INotifyPropertyChanged
    {
        /// <summary>
        /// 图片链接使用位置一位置名。
        /// </summary>
        private string subpathText1 = "";
        /// <summary>
        /// Every setter runs on each assignment, so PropertyChanged fires even when the same value
        /// is written again.
        /// </summary>
        public string SubpathText1
        {
            // NoInlining keeps these accessors as real calls instead of letting the JIT inline
            // them; the values read and written are unaffected.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => subpathText1;
            // The notified name comes from StringTable.Get with a numeric key, looked up again on
            // every set; a binding reacts only if that entry matches the name it watches.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { subpathText1 = value; NotifyPropertyChanged(StringTable.StringTable.Get(30258)); }
        }
        /// <summary>
        /// 图片链接使用位置所属菜单名称。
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
        /// 图片链接使用位置所属页面配置(Css/LP)编号。
        /// </summary>
        private long line = 0;
        /// <summary>
        /// Line is a long starting at 0, so a row whose page configuration number was never set
        /// reports 0 rather than null.
        /// </summary>
        public long Line
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => line;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { line = value; NotifyPropertyChanged(StringTable.StringTable.Get(50112)); }
        }
        /// <summary>
        /// 图片链接使用位置所属页面配置状态(Css/LP)。
        /// </summary>
        private string pause = "";
        public string Pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => pause;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { pause = value; NotifyPropertyChanged(StringTable.StringTable.Get(21728)); }
        }
        /// <summary>
        /// 图片链接使用位置所属页面标题(Css/LP)。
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
        /// 图片链接使用位置链接或图片地址。
        /// </summary>
        private string subpathUrl1 = "";
        /// <summary>
        /// SubpathUrl1 goes with SubpathText1, and SubpathUrl2 with SubpathText2, but the class
        /// keeps them as unrelated fields, so either half of a pair can be set alone.
        /// </summary>
        public string SubpathUrl1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => subpathUrl1;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { subpathUrl1 = value; NotifyPropertyChanged(StringTable.StringTable.Get(29586)); }
        }
        /// <summary>
        /// 图片链接使用位置二位置名。
        /// </summary>
        private string subpathText2 = "";
        public string SubpathText2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => subpathText2;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { subpathText2 = value; NotifyPropertyChanged(StringTable.StringTable.Get(30320)); }
        }
        /// <summary>
        /// 图片链接使用位置链接或图片地址。
        /// </summary>
        private string subpathUrl2 = "";
        public string SubpathUrl2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => subpathUrl2;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { subpathUrl2 = value; NotifyPropertyChanged(StringTable.StringTable.Get(29698)); }
        }
        /// <summary>
        /// 图片链接说明。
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
        /// 图片链接备注。
        /// </summary>
        private string descText = "";
        public string DescText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => descText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { descText = value; NotifyPropertyChanged(StringTable.StringTable.Get(23588)); }
        }
        /// <summary>
        /// 图片链接建议地址。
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
        /// 图片链接图片预览。
        /// </summary>
        private string showUrl = "";
        /// <summary>
        /// ShowUrl and TargetUrl are stored and notified separately; changing one leaves the other
        /// as it was.
        /// </summary>
        public string ShowUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => showUrl;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { showUrl = value; NotifyPropertyChanged(StringTable.StringTable.Get(21368)); }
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
            // The null check covers an instance with no subscribers, where the event field is
            // still null.
            if (PropertyChanged != null)
            {
                // Handlers receive this row as sender and a fresh argument object per call, so one
                // handler can serve many rows.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
