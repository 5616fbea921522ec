/*
 * Holds one row of editable check data and tells listeners whenever a value changes. Every
 * property is a plain stored value whose setter writes the backing field first and then calls
 * NotifyPropertyChanged with that property's name, so a subscriber that reads the property during
 * the event already sees the new value. The row carries a group name, a plan name, a numeric Line,
 * six numbered groups of five strings (title, description, text, click title, URL) and a Pause
 * string. No property depends on another, so they can be set in any order.
 */
using System.ComponentModel;


namespace Editor.Domain.Common.Batch
{
    public class BatchEditCheckView_Lists : INotifyPropertyChanged
    {
        /// <summary>
        /// String fields start as empty strings, so a freshly built row reads back "" rather than
        /// null until something is assigned; the setters still accept null and store it as given.
        /// </summary>
        private string _groupName = "";
        private string _planName = "";
        /// <summary>
        /// Unlike the string fields, this takes the default value of long, so Line reads 0 on a new
        /// instance.
        /// </summary>
        private long _line;
        /// <summary>
        /// Fields 1 through 6 repeat the same five-field shape, so a change to one group's layout
        /// usually needs the same change in the other five groups and their properties.
        /// </summary>
        private string _title1 = "";
        private string _description1 = "";
        private string _text1 = "";
        private string _clickTitle1 = "";
        private string _url1 = "";
        private string _title2 = "";
        private string _description2 = "";
        private string _text2 = "";
        private string _clickTitle2 = "";
        private string _url2 = "";
        private string _title3 = "";
        private string _description3 = "";
        private string _text3 = "";
        private string _clickTitle3 = "";
        private string _url3 = "";
        private string _title4 = "";
        private string _description4 = "";
        private string _text4 = "";
        private string _clickTitle4 = "";
        private string _url4 = "";
        private string _title5 = "";
        private string _description5 = "";
        private string _text5 = "";
        private string _clickTitle5 = "";
        private string _url5 = "";
        private string _title6 = "";
        private string _description6 = "";
        private string _text6 = "";
        private string _clickTitle6 = "";
        private string _url6 = "";
        /// <summary>
        /// Pause is kept as a string like the text fields, not as a number or flag, so any parsing
        /// of its value happens outside this class.
        /// </summary>
        private string _pause = "";

        /// <summary>
        /// The event stays null while nothing is subscribed, which is why the notifier tests it
        /// before raising.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so outside code can raise a change notice for any name without assigning a
        /// value; the name passed is forwarded unchanged in the event arguments.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // Skipping the call when there are no handlers avoids a NullReferenceException on a
            // row that no view has bound to yet.
            if (PropertyChanged != null)
            {
                // The sender is always this instance, so a handler shared across many rows can
                // tell which row changed.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// 第几道工序
        /// </summary>
        public long Line
        {
            get { return _line; }
            // The event fires on every assignment, even when the new value equals the old one; for
            // example, setting Line to 3 twice raises two notifications, so listeners must
            // tolerate repeats.
            set { _line = value; NotifyPropertyChanged(nameof(Line)); }
        }


        /// <summary>
        /// 方案名
        /// </summary>
        public string PlanName
        {
            get { return _planName; }
            // nameof ties the reported name to the property itself, so renaming PlanName also
            // renames the string that listeners match against.
            set { _planName = value; NotifyPropertyChanged(nameof(PlanName)); }
        }
        /// <summary>
        /// 工序分类
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; NotifyPropertyChanged(nameof(GroupName)); }
        }
		



		/// <summary>
		/// 检查名称1		
		/// </summary>
		public string Title1
		{
			get { return _title1; }
			// Assignment happens before notification; reversing the two would let a handler read
			// the stale title.
			set { _title1 = value; NotifyPropertyChanged(nameof(Title1)); }
		}
		
		/// <summary>
		/// 检查描述1
		/// </summary>
		public string Description1
		{
			get { return _description1; }
			set { _description1 = value; NotifyPropertyChanged(nameof(Description1)); }
		}

		/// <summary>
		/// 一个文本		
		/// </summary>
		public string Text1
		{
			get { return _text1; }
			set { _text1 = value; NotifyPropertyChanged(nameof(Text1)); }
		}
		
		/// <summary>
		/// 点击标题		
		/// </summary>
		public string ClickTitle1
		{
			get { return _clickTitle1; }
			set { _clickTitle1 = value; NotifyPropertyChanged(nameof(ClickTitle1)); }
		}

		/// <summary>
		/// URL		
		/// </summary>
		public string Url1
		{
			get { return _url1; }
			set { _url1 = value; NotifyPropertyChanged(nameof(Url1)); }
		}
		
		
		/// <summary>
		/// 检查名称2		
		/// </summary>
		public string Title2
		{
			// The second group mirrors the first one field for field, with its own backing fields,
			// so editing Title2 leaves Title1 untouched.
			get { return _title2; }
			set { _title2 = value; NotifyPropertyChanged(nameof(Title2)); }
		}
		
		/// <summary>
		/// 检查描述2
		/// </summary>
		public string Description2
		{
			get { return _description2; }
			set { _description2 = value; NotifyPropertyChanged(nameof(Description2)); }
		}

		/// <summary>
		/// 一个文本		
		/// </summary>
		public string Text2
		{
			get { return _text2; }
			set { _text2 = value; NotifyPropertyChanged(nameof(Text2)); }
		}
		
		/// <summary>
		/// 点击标题		
		/// </summary>
		public string ClickTitle2
		{
			get { return _clickTitle2; }
			set { _clickTitle2 = value; NotifyPropertyChanged(nameof(ClickTitle2)); }
		}

		/// <summary>
		/// URL		
		/// </summary>
		public string Url2
		{
			get { return _url2; }
			set { _url2 = value; NotifyPropertyChanged(nameof(Url2)); }
		}
		
		
		/// <summary>
		/// 检查名称3		
		/// </summary>
		public string Title3
		{
			get { return _title3; }
			set { _title3 = value; NotifyPropertyChanged(nameof(Title3)); }
		}
		
		/// <summary>
		/// 检查描述3
		/// </summary>
		public string Description3
		{
			get { return _description3; }
			set { _description3 = value; NotifyPropertyChanged(nameof(Description3)); }
		}

		/// <summary>
		/// 一个文本		
		/// </summary>
		public string Text3
		{
			get { return _text3; }
			set { _text3 = value; NotifyPropertyChanged(nameof(Text3)); }
		}
		
		/// <summary>
		/// 点击标题		
		/// </summary>
		public string ClickTitle3
		{
			get { return _clickTitle3; }
			set { _clickTitle3 = value; NotifyPropertyChanged(nameof(ClickTitle3)); }
		}

		/// <summary>
		/// URL		
		/// </summary>
		public string Url3
		{
			get { return _url3; }
			set { _url3 = value; NotifyPropertyChanged(nameof(Url3)); }
		}
		

		/// <summary>
		/// 检查名称4		
		/// </summary>
		public string Title4
		{
			get { return _title4; }
			set { _title4 = value; NotifyPropertyChanged(nameof(Title4)); }
		}
		
		/// <summary>
		/// 检查描述4
		/// </summary>
		public string Description4
		{
			get { return _description4; }
			set { _description4 = value; NotifyPropertyChanged(nameof(Description4)); }
		}

		/// <summary>
		/// 一个文本		
		/// </summary>
		public string Text4
		{
			get { return _text4; }
			set { _text4 = value; NotifyPropertyChanged(nameof(Text4)); }
		}
		
		/// <summary>
		/// 点击标题		
		/// </summary>
		public string ClickTitle4
		{
			get { return _clickTitle4; }
			set { _clickTitle4 = value; NotifyPropertyChanged(nameof(ClickTitle4)); }
		}

		/// <summary>
		/// URL		
		/// </summary>
		public string Url4
		{
			get { return _url4; }
			set { _url4 = value; NotifyPropertyChanged(nameof(Url4)); }
		}
		

		/// <summary>
		/// 检查名称5		
		/// </summary>
		public string Title5
		{
			get { return _title5; }
			set { _title5 = value; NotifyPropertyChanged(nameof(Title5)); }
		}
		
		/// <summary>
		/// 检查描述5
		/// </summary>
		public string Description5
		{
			get { return _description5; }
			set { _description5 = value; NotifyPropertyChanged(nameof(Description5)); }
		}

		/// <summary>
		/// 一个文本		
		/// </summary>
		public string Text5
		{
			get { return _text5; }
			set { _text5 = value; NotifyPropertyChanged(nameof(Text5)); }
		}
		
		/// <summary>
		/// 点击标题		
		/// </summary>
		public string ClickTitle5
		{
			get { return _clickTitle5; }
			set { _clickTitle5 = value; NotifyPropertyChanged(nameof(ClickTitle5)); }
		}

		/// <summary>
		/// URL		
		/// </summary>
		public string Url5
		{
			get { return _url5; }
			set { _url5 = value; NotifyPropertyChanged(nameof(Url5)); }
		}
		

		/// <summary>
		/// 检查名称6		
		/// </summary>
		public string Title6
		{
			get { return _title6; }
			set { _title6 = value; NotifyPropertyChanged(nameof(Title6)); }
		}
		
		/// <summary>
		/// 检查描述6
		/// </summary>
		public string Description6
		{
			get { return _description6; }
			set { _description6 = value; NotifyPropertyChanged(nameof(Description6)); }
		}

		/// <summary>
		/// 一个文本		
		/// </summary>
		public string Text6
		{
			get { return _text6; }
			set { _text6 = value; NotifyPropertyChanged(nameof(Text6)); }
		}
		
		/// <summary>
		/// 点击标题		
		/// </summary>
		public string ClickTitle6
		{
			get { return _clickTitle6; }
			set { _clickTitle6 = value; NotifyPropertyChanged(nameof(ClickTitle6)); }
		}

		/// <summary>
		/// URL		
		/// </summary>
		public string Url6
		{
			get { return _url6; }
			set { _url6 = value; NotifyPropertyChanged(nameof(Url6)); }
		}


        public string Pause
        {
            get { return _pause; }
            // Pause follows the same store-then-notify pattern as the numbered fields, so a
            // binding to it refreshes the same way they do.
            set { _pause = value; NotifyPropertyChanged(nameof(Pause)); }
        }




    }
}
