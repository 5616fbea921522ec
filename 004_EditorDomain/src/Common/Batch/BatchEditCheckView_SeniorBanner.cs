/*
 * Models one row of a batch-edit check for an image. It holds up to three usage locations, each a
 * name plus a link or image address, and the menu group and page configuration (number, status,
 * title) they belong to. It also holds the image's caption, remark, suggested address and preview
 * address. Every property is a private field behind a setter that stores the value and then calls
 * NotifyPropertyChanged, which raises PropertyChanged so a bound view can refresh. Instances share
 * no state and do no validation, so callers may fill the properties in any order.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 检查项。
    /// </summary>
    public class BatchEditCheckView_SeniorBanner : INotifyPropertyChanged
    {
        /// <summary>
        /// 图片使用位置一位置名。
        /// </summary>
        private string subpathText1 = "";
        /// <summary>
        /// Each setter assigns first and notifies second, so a handler reading the property inside
        /// PropertyChanged already sees the new value; it notifies on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public string SubpathText1
        {
            // NoInlining stops the JIT from folding these accessors into their callers, so each
            // get and set stays a separate method call; it does not change what is stored or
            // returned.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => subpathText1;
            // The name sent with the notification is fetched from StringTable by numeric key on
            // every set rather than written as a literal, and each property in this class uses a
            // different key; a binding refreshes only when that entry matches the name it listens
            // for.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { subpathText1 = value; NotifyPropertyChanged(StringTable.StringTable.Get(30258)); }
        }
        /// <summary>
        /// 图片使用位置所属菜单名称。
        /// </summary>
        private string groupName = "";
        /// <summary>
        /// Null can be assigned to any string property; the empty-string initializers only cover a
        /// freshly created instance.
        /// </summary>
        public string GroupName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => groupName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { groupName = value; NotifyPropertyChanged(StringTable.StringTable.Get(18882)); }
        }
        /// <summary>
        /// 图片使用位置所属页面配置(Css/LP)编号。
        /// </summary>
        private long line = 0;
        /// <summary>
        /// Line is the only numeric property, a long that starts at 0 and cannot be null, so 0 is
        /// what an unset row shows.
        /// </summary>
        public long Line
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => line;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { line = value; NotifyPropertyChanged(StringTable.StringTable.Get(50112)); }
        }
        /// <summary>
        /// 图片使用位置所属页面配置状态(Css/LP)。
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
        /// 图片使用位置所属页面标题(Css/LP)。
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
        /// 图片使用位置链接或图片地址。
        /// </summary>
        private string subpathUrl1 = "";
        /// <summary>
        /// SubpathUrl1 belongs with SubpathText1, but nothing in the class ties the two together,
        /// so either can be set without the other.
        /// </summary>
        public string SubpathUrl1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => subpathUrl1;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { subpathUrl1 = value; NotifyPropertyChanged(StringTable.StringTable.Get(29586)); }
        }
        /// <summary>
        /// 图片使用位置二位置名。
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
        /// 图片使用位置链接或图片地址。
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
        /// 图片使用位置三位置名。
        /// </summary>
        private string subpathText3 = "";
        /// <summary>
        /// The third location pair exists here but not in the image-link check view, which stops at
        /// two.
        /// </summary>
        public string SubpathText3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => subpathText3;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { subpathText3 = value; NotifyPropertyChanged(StringTable.StringTable.Get(30382)); }
        }
        /// <summary>
        /// 图片使用位置链接或图片地址。
        /// </summary>
        private string subpathUrl3 = "";
        public string SubpathUrl3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => subpathUrl3;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { subpathUrl3 = value; NotifyPropertyChanged(StringTable.StringTable.Get(29810)); }
        }
        /// <summary>
        /// 图片说明。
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
        /// 图片备注。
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
        /// 图片建议地址。
        /// </summary>
        private string targetUrl = "";
        /// <summary>
        /// TargetUrl and ShowUrl are separate fields with separate notifications; setting one never
        /// updates the other.
        /// </summary>
        public string TargetUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => targetUrl;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { targetUrl = value; NotifyPropertyChanged(StringTable.StringTable.Get(21410)); }
        }
        /// <summary>
        /// 图片预览。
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
            // With no subscribers the event field is null, so this check lets setters run on an
            // unbound instance without throwing.
            if (PropertyChanged != null)
            {
                // Each call builds new event arguments with this row as sender, so a listener
                // handling many rows can tell which one changed.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
