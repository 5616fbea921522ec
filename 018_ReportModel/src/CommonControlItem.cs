/*
 * Defines a bindable list item and a set of shared preset lists for selection controls.
 * CommonControlItem carries a check flag, an id, display text and an arbitrary value. Each setter
 * stores the field and then raises PropertyChanged with the property's name, even when the value
 * is unchanged. CommonDataSource exposes static ObservableCollections of such items, built when
 * the class's static fields are first initialized. Every control bound to the same collection
 * shares the same item instances, so toggling Check or editing an item through one binding shows
 * in all the others.
 */
namespace Report.Model
{

    using System;
    using System.ComponentModel;
    using Editor.Domain.Common;

    /// <summary>
    /// 静态控件项目模型
    /// </summary>
    public class CommonControlItem : INotifyPropertyChanged, IComparable
    {

        private bool check;
        public bool Check
        {
            get { return this.check; }
            set
            {
                // The event fires after the field is written, so a handler that reads Check sees
                // the new value.
                this.check = value;
                this.OnPropertyChanged("Check");
            }
        }
        private long id;
        public long Id
        {
            get { return this.id; }
            set
            {
                this.id = value;
                this.OnPropertyChanged("Id");
            }
        }
        private string text;
        public string Text
        {
            get { return this.text; }
            set
            {
                this.text = value;
                this.OnPropertyChanged("Text");
            }
        }

        /// <summary>
        /// Holds whatever the list supplies: boxed ints in most preset lists below, and enum
        /// members in RDataTypeSource. Consumers must therefore cast it to the type their list
        /// uses.
        /// </summary>
        private object itemValue;
        public object Value
        {
            get { return this.itemValue; }
            set
            {
                this.itemValue = value;
                this.OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Only an exact CommonControlItem takes part in the comparison. A derived type or any
            // other object compares as 0 (equal), and a null argument throws at GetType.
            if (typeof(CommonControlItem) == obj.GetType())
            {
                CommonControlItem other = obj as CommonControlItem;
                // == here is applied to object, so it tests reference equality. The result is 0
                // only when both items hold the very same Value instance, or both hold null.
                if (this.Value == other.Value)
                {
                    return 0;
                }
                else if (this.Text.CompareTo(other.Text) > 0)
                {
                    // Otherwise the order comes from Text, using culture-sensitive string
                    // comparison. This item sorts after the other when its Text compares greater,
                    // e.g. "B" against "A" gives 1; a null Text on this item throws.
                    return 1;
                }
                // Every remaining case returns -1, including equal Text.
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Backing delegate for PropertyChanged; it is written only through the compare-exchange
        /// loops below.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free subscribe: read the current delegate, build the combined one, and
                // publish it only if the field still holds what was read. If another thread
                // changed the field meanwhile, CompareExchange returns that newer value and the
                // loop retries on it, so no concurrent subscription is lost.
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler comparand = null;
                do
                {
                    comparand = handler;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, handler3, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                // Same retry loop for unsubscribing. Delegate.Remove leaves the list unchanged if
                // the handler was never added, and yields null once the last handler is removed.
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler comparand = null;
                do
                {
                    comparand = handler;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, handler3, comparand);
                }
                while (handler != comparand);
            }
        }
        protected void OnPropertyChanged(string name)
        {
            // Reading the field into a local first means a handler removed on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = this.propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// 公共控件数据源
    /// </summary>
    public class CommonDataSource
    {
        /// <summary>
        /// Report-file filter with the daily, weekly, monthly and other entries, valued 1 to 4. The
        /// same labels recur in other lists with different values: weekly is 2 here but 1 in
        /// AccountFilterSource. A Value is therefore only meaningful together with the list it came
        /// from.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<CommonControlItem> ReportFileFilterSource = new System.Collections.ObjectModel.ObservableCollection<CommonControlItem>()
        {
                new CommonControlItem()
                {
                    Text = "日报",
                    Value = 1
                },
                new CommonControlItem()
                {
                    Text = "周报",
                    Value = 2
                },
                new CommonControlItem()
                {
                    Text = "月报",
                    Value = 3
                },
                new CommonControlItem()
                {
                    Text = "其他",
                    Value = 4
                },
        };

        public static System.Collections.ObjectModel.ObservableCollection<CommonControlItem> AccountFilterSource = new System.Collections.ObjectModel.ObservableCollection<CommonControlItem>()
        {
                new CommonControlItem()
                {
                    Text = "周报",
                    Value = 1
                },
                new CommonControlItem()
                {
                    Text = "日常报表",
                    Value = 2
                },
                new CommonControlItem()
                {
                    Text = "营销中心报表",
                    Value = 3
                },
                new CommonControlItem()
                {
                    Text = "管理软件专属",
                    Value = 4
                },
        };

        /// <summary>
        /// Shares values 1 to 3 with ReportFileFilterSource, but here 4 is the routine-report entry
        /// rather than other.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<CommonControlItem> ReportCreateFilterSource = new System.Collections.ObjectModel.ObservableCollection<CommonControlItem>()
        {
                new CommonControlItem()
                {
                    Text = "日报",
                    Value = 1
                },
                new CommonControlItem()
                {
                    Text = "周报",
                    Value = 2
                },
                new CommonControlItem()
                {
                    Text = "月报",
                    Value = 3
                },
                new CommonControlItem()
                {
                    Text = "日常报表",
                    Value = 4
                },
        };

        public static System.Collections.ObjectModel.ObservableCollection<CommonControlItem> OptimizeReportTypeSource = new System.Collections.ObjectModel.ObservableCollection<CommonControlItem>()
        {
                new CommonControlItem()
                {
                    // Display text comes from the enum member via GetAttachBinderData and is
                    // evaluated once, when the static fields are initialized.
                    Text = ReportCatagory.Optimize_Account.GetAttachBinderData(),
                    Value = 1
                },
        };

        public static System.Collections.ObjectModel.ObservableCollection<CommonControlItem> GL_DeviceTypeSource = new System.Collections.ObjectModel.ObservableCollection<CommonControlItem>()
        {
                new CommonControlItem()
                {
                    // Only the all-devices entry is listed, with Value 0.
                    Text = DeviceType.all.GetAttachBinderData(),
                    Value = 0
                },
        };

        /// <summary>
        /// The list order is all, computer, mobile, but the values are 0, 2, 1, so a control's
        /// selected index does not equal Value. Picking the second row yields 2, not 1.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<CommonControlItem> DeviceTypeSource = new System.Collections.ObjectModel.ObservableCollection<CommonControlItem>()
        {
                new CommonControlItem()
                {
                    Text = DeviceType.all.GetAttachBinderData(),
                    Value = 0
                },
                new CommonControlItem()
                {
                    Text = DeviceType.computer.GetAttachBinderData(),
                    Value = 2
                },
                new CommonControlItem()
                {
                    Text = DeviceType.mobile.GetAttachBinderData(),
                    Value = 1
                },
        };

        /// <summary>
        /// 报告数据种类 (the chart's metrics, in ERDateTypeEnum's order)
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<CommonControlItem> RDataTypeSource = new System.Collections.ObjectModel.ObservableCollection<CommonControlItem>()
        {
                new CommonControlItem() { Text = global::Report.Model.CommonEnum.ERDateTypeEnum.Cost.GetAttachBinderData(), Value = global::Report.Model.CommonEnum.ERDateTypeEnum.Cost },
                new CommonControlItem() { Text = global::Report.Model.CommonEnum.ERDateTypeEnum.Click.GetAttachBinderData(), Value = global::Report.Model.CommonEnum.ERDateTypeEnum.Click },
                new CommonControlItem() { Text = global::Report.Model.CommonEnum.ERDateTypeEnum.Impression.GetAttachBinderData(), Value = global::Report.Model.CommonEnum.ERDateTypeEnum.Impression },
                new CommonControlItem() { Text = global::Report.Model.CommonEnum.ERDateTypeEnum.Ctr.GetAttachBinderData(), Value = global::Report.Model.CommonEnum.ERDateTypeEnum.Ctr },
                new CommonControlItem() { Text = global::Report.Model.CommonEnum.ERDateTypeEnum.Cpc.GetAttachBinderData(), Value = global::Report.Model.CommonEnum.ERDateTypeEnum.Cpc },
        };

    }
}
