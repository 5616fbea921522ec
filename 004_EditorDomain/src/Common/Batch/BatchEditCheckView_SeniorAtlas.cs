/*
 * Holds one row of batch-edit check data for a data grid: a long row number plus text for plan,
 * group, title, description, two addresses and a pause flag, each kept in a private field behind a
 * property. Every property setter stores the value and then calls NotifyPropertyChanged. That
 * method passes a name fetched from StringResources by a numeric id, and raising PropertyChanged
 * with it lets bound cells refresh. The constructor seeds the string fields before any listener
 * can attach.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 批量编辑健康检查 - 用于datagrid展示和编辑使用
    /// </summary>
    public class BatchEditCheckView_SeniorAtlas : INotifyPropertyChanged
    {
        //序号
        long _line;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the new value equals
        /// the old one. The name sent comes from resource 50112, and a binding refreshes only when
        /// that name matches the property it watches, so the id must stay in step with this
        /// property.
        /// </summary>
        public long Line
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _line; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _line = value;
                NotifyPropertyChanged(StringResources.Get(50112));
            }
        }
        //计划名
        string _planName;
        public string PlanName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _planName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _planName = value;
                NotifyPropertyChanged(StringResources.Get(18862));
            }
        }
        //单元名
        string _groupName;
        public string GroupName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _groupName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _groupName = value;
                NotifyPropertyChanged(StringResources.Get(18882));
            }
        }
        //标题
        string _title;
        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _title; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _title = value;
                NotifyPropertyChanged(StringResources.Get(21226));
            }
        }
        //描述
        string _descText;
        public string DescText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _descText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _descText = value;
                NotifyPropertyChanged(StringResources.Get(23588));
            }
        }
        //跳转地址
        string _targetUrl;
        public string TargetUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _targetUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _targetUrl = value;
                NotifyPropertyChanged(StringResources.Get(21410));
            }
        }
        //显示的链接地址
        string _showUrl;
        public string ShowUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _showUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showUrl = value;
                NotifyPropertyChanged(StringResources.Get(21368));
            }
        }
        //是否暂停
        string _pause;
        /// <summary>
        /// Pause is kept as a string rather than a bool, so it carries whatever text the caller
        /// assigns and starts as the empty string.
        /// </summary>
        public string Pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _pause = value;
                NotifyPropertyChanged(StringResources.Get(21728));
            }
        }

        //属性变化事件
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached; otherwise it passes this row as sender so a
        /// listener can tell which row changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BatchEditCheckView_SeniorAtlas()
        {
            // The chained assignment gives all seven string fields the same empty string, so a new
            // row shows blank cells instead of nulls. Line is left at its default 0, and the
            // fields are written directly so no change events fire here.
            _planName =
            _groupName =
            _title =
            _descText =
            _targetUrl =
            _showUrl =
            _pause = "";
        }
    }
}
