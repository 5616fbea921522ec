/*
 * Holds one area row, a numeric code and a name, for data binding: property setters store the
 * value and raise PropertyChanged, while SetCode and SetName write the fields silently from
 * untyped values, Create clears them and Copy pulls values through the setters.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
namespace Report.Model.ReportDB
{
	/// <summary>
	/// MArea实体类
	/// </summary>
	public class MArea : INotifyPropertyChanged
	{
		private long code;
		private string name;
		/// <summary>
		/// 区县ID
		/// </summary>
		public long Code
		{
			get{ return code; }
			set{ code=value;NotifyPropertyChanged("Code"); }
		}

        public static readonly string TableName = "Area";
		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			get{ return name; }
			set{ name=value;NotifyPropertyChanged("Name"); }
		}

		/// <summary>
		/// Unboxes without conversion, so a boxed int or null throws, and no change event is
		/// raised.
		/// </summary>
		public virtual void SetCode(object value)
		{
			code = (long)value;
		}
		public virtual void SetName(object value)
		{
			name = (string)value;
		}
		public virtual long GetCode()
		{
			return code;
		}
		public virtual string GetName()
		{
			return name;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// 后台数据更改
		/// </summary>
		/// <param name="info"></param>
		public void NotifyPropertyChanged(string info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// 创建新对象
		/// </summary>
		public void Create()
		{
			this.code=0L;
			this.name=null;
		}
		/// <summary>
		/// 复制
		/// </summary>
		/// <param name="model"></param>
		public void Copy(MArea model)
		{
			if (model != null)
			{
				// Goes through the setters, so a bound view gets one event for Code, then one for
				// Name.
				this.Code=model.Code;
				this.Name=model.Name;
			}
		}
	}
}
