/*
 * Holds one grid row for batch-editing a navigation-style unit: the same row number, plan, group,
 * title, description, address, display address and pause fields as the Atlas check row, plus three
 * picture titles, two sets of four sub-headings, each set followed by its own address, and a
 * "more" text. Each property pairs a private field with a setter that stores the value and then
 * raises PropertyChanged through NotifyPropertyChanged, using a name fetched from StringResources
 * by a numeric id. Properties shared with BatchEditCheckView_SeniorAtlas pass the same ids, so
 * they report the same names. The constructor seeds every string field before listeners can
 * attach.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 批量编辑健康检查 - 用于datagrid展示和编辑使用
    /// </summary>
    public class BatchEditCheckView_SeniorNavigationSupremacy : INotifyPropertyChanged
    {
        //序号
        long _line;
        /// <summary>
        /// Setting Line raises PropertyChanged on every assignment, even for an unchanged value.
        /// The event name comes from resource 50112, and a bound grid cell refreshes only when that
        /// name matches the property it watches.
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
        //图片1标题
        string _picImg1Title;
        /// <summary>
        /// PicImg1Title, PicImg2Title and PicImg3Title differ only in their field and resource id.
        /// When copying one to add another, change both; otherwise the new setter writes the old
        /// field or reports the old property's name, and the bound column does not refresh.
        /// </summary>
        public string PicImg1Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _picImg1Title; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _picImg1Title = value;
                NotifyPropertyChanged(StringResources.Get(25996));
            }
        }
        //图片2标题
        string _picImg2Title;
        public string PicImg2Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _picImg2Title; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _picImg2Title = value;
                NotifyPropertyChanged(StringResources.Get(26058));
            }
        }
        //图片3标题
        string _picImg3Title;
        public string PicImg3Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _picImg3Title; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _picImg3Title = value;
                NotifyPropertyChanged(StringResources.Get(26120));
            }
        }
        //子标题1
        string _h11;
        /// <summary>
        /// H11 to H14 and H21 to H24 each keep their own field and resource id. The existing
        /// comments label both sets 子标题1 to 子标题4, so in code the two sets are told apart only by
        /// the digit after H.
        /// </summary>
        public string H11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _h11; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _h11 = value;
                NotifyPropertyChanged(StringResources.Get(26182));
            }
        }
        //子标题2
        string _h12;
        public string H12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _h12; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _h12 = value;
                NotifyPropertyChanged(StringResources.Get(26208));
            }
        }
        //子标题3
        string _h13;
        public string H13
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _h13; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _h13 = value;
                NotifyPropertyChanged(StringResources.Get(26234));
            }
        }
        //子标题4
        string _h14;
        public string H14
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _h14; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _h14 = value;
                NotifyPropertyChanged(StringResources.Get(26260));
            }
        }

        //子标题1跳转地址
        string _targetUrl1;
        /// <summary>
        /// TargetUrl1 is a single address placed after H11 to H14. Nothing in this class ties it to
        /// those headings beyond their order in the source.
        /// </summary>
        public string TargetUrl1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _targetUrl1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _targetUrl1 = value;
                NotifyPropertyChanged(StringResources.Get(26286));
            }
        }

        //子标题1
        string _h21;
        /// <summary>
        /// The second heading set uses ids 26340, 26366, 26392 and 26418. These are distinct from
        /// the first set's ids, so edits to H21 are not reported under H11's name.
        /// </summary>
        public string H21
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _h21; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _h21 = value;
                NotifyPropertyChanged(StringResources.Get(26340));
            }
        }
        //子标题2
        string _h22;
        public string H22
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _h22; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _h22 = value;
                NotifyPropertyChanged(StringResources.Get(26366));
            }
        }
        //子标题3
        string _h23;
        public string H23
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _h23; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _h23 = value;
                NotifyPropertyChanged(StringResources.Get(26392));
            }
        }
        //子标题4
        string _h24;
        public string H24
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _h24; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _h24 = value;
                NotifyPropertyChanged(StringResources.Get(26418));
            }
        }

        //子标题2跳转地址
        string _targetUrl2;
        /// <summary>
        /// TargetUrl2 follows H21 to H24 in the same way TargetUrl1 follows the first set, and it
        /// likewise holds one address with no link to the headings in code.
        /// </summary>
        public string TargetUrl2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _targetUrl2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _targetUrl2 = value;
                NotifyPropertyChanged(StringResources.Get(26444));
            }
        }

        //更多
        string _more;
        /// <summary>
        /// More starts empty like the other text fields. A null assigned later is stored as is and
        /// reported with id 23772 like any other value.
        /// </summary>
        public string More
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _more; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _more = value;
                NotifyPropertyChanged(StringResources.Get(23772));
            }
        }

        //是否暂停
        string _pause;
        /// <summary>
        /// Pause shares id 21728 with the Atlas row's Pause and is likewise text, not a bool, so it
        /// holds whatever string the caller supplies.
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
        /// The null check means properties can be set before any grid binds: the value is stored
        /// and no event is raised. Passing this row as sender lets a listener tell which row
        /// changed.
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
        public BatchEditCheckView_SeniorNavigationSupremacy()
        {
            // Every string field in the chain gets the one empty string, so a new row shows blank
            // cells rather than nulls, while Line stays 0. A string property added to the class
            // must also be added to this chain, or it starts as null. Writing fields directly here
            // raises no events.
            _planName =
            _groupName =
            _title =
            _descText =
            _targetUrl =
            _showUrl =
            _picImg1Title =
            _picImg2Title =
            _picImg3Title =
            _h11 =
            _h12 =
            _h13 =
            _h14 =
            _targetUrl1 =
            _h21 =
            _h22 =
            _h23 =
            _h24 =
            _targetUrl2 =
            _more =
            _pause = "";
        }
    }
}
