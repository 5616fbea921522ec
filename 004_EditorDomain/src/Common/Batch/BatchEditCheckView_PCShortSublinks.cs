/*
 * Holds one record of editable values (a group name, a plan name, a numeric line, ten text and URL
 * pairs and a pause value) and notifies subscribers through INotifyPropertyChanged whenever any of
 * them is assigned. Each property setter stores the value into its backing field and then calls
 * NotifyPropertyChanged with a string returned by a static lookup call. That string becomes the
 * PropertyName of the raised event. Handlers are attached and detached through a lock-free
 * compare-and-swap loop on the shared propertyChanged delegate field, and NotifyPropertyChanged
 * reads that same field once before invoking it. The constructor fills every string field with an
 * empty string, so a fresh instance exposes no null text until a caller assigns one.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
	public class BatchEditCheckView_PCShortSublinks : INotifyPropertyChanged
	{
		public string GroupName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.groupName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.groupName = value;
				// The setter does not compare the new value with the old one, so assigning the
				// same string again still raises PropertyChanged. Because the field is stored
				// first, a handler that reads GroupName during the event already sees the new
				// value.
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(5970));
			}
		}

		public string PlanName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.planName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.planName = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(5950));
			}
		}

		/// <summary>
		/// Line is the only non-string property. The constructor never assigns its field, so a new
		/// instance reports the default 0 until a caller sets it.
		/// </summary>
		public long Line
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.line;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.line = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(32584));
			}
		}

		/// <summary>
		/// Text1 through Text10 and Url1 through Url10 all follow one pattern: each setter stores
		/// its value and raises its own notification. Nothing here links a text to its URL, checks
		/// the URL format or rejects null.
		/// </summary>
		public string Text1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.text1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.text1 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12542));
			}
		}

		public string Url1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.url1 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12576));
			}
		}

		public string Text2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.text2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.text2 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12640));
			}
		}

		public string Url2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.url2 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12674));
			}
		}

		public string Text3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.text3;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.text3 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12738));
			}
		}

		public string Url3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url3;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.url3 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12772));
			}
		}

		public string Text4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.text4;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.text4 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12836));
			}
		}

		public string Url4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url4;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.url4 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12870));
			}
		}

		public string Text5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.text5;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.text5 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12934));
			}
		}

		public string Url5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url5;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.url5 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12968));
			}
		}

		public string Text6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.text6;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.text6 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13032));
			}
		}

		public string Url6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url6;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.url6 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13066));
			}
		}

		public string Text7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.text7;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.text7 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13130));
			}
		}

		public string Url7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url7;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.url7 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13164));
			}
		}

		public string Text8
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.text8;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.text8 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13228));
			}
		}

		public string Url8
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url8;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.url8 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13262));
			}
		}

		public string Text9
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.text9;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.text9 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13326));
			}
		}

		public string Url9
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url9;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.url9 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13360));
			}
		}

		public string Text10
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.text10;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.text10 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13428));
			}
		}

		public string Url10
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.url10;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.url10 = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13466));
			}
		}

		/// <summary>
		/// Pause is held as a string rather than a number. Like the other string properties, its
		/// setter accepts null even though the constructor starts it as an empty string.
		/// </summary>
		public string Pause
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.pause;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.pause = value;
				this.NotifyPropertyChanged(rkZwrtH8cwGXtQeF6J.E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(8472));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Snapshot the current delegate. The loop builds a combined delegate from this
				// snapshot and retries if another thread changed the field in the meantime.
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)global::System.Delegate.Combine(propertyChangedEventHandler2, value);
					// CompareExchange writes value2 only if the field still holds the snapshot,
					// and it returns whatever it found there. A different reference means a
					// concurrent add or remove got in first, so the loop repeats with that newer
					// list and the other thread's change is not lost.
					propertyChangedEventHandler = global::System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, propertyChangedEventHandler2);
				}
				while (!global::System.Object.ReferenceEquals(propertyChangedEventHandler, propertyChangedEventHandler2));
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					// Delegate.Remove returns the list without the last occurrence of value. If
					// value was never added, the list comes back unchanged. Removing the only
					// handler yields null, which NotifyPropertyChanged treats as having no
					// listeners.
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)global::System.Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = global::System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, propertyChangedEventHandler2);
				}
				while (!global::System.Object.ReferenceEquals(propertyChangedEventHandler, propertyChangedEventHandler2));
			}
		}

		/// <summary>
		/// The method is public, so outside code can raise a notification for any name it chooses.
		/// The setters pass the string from the lookup call, and it arrives at handlers as
		/// PropertyChangedEventArgs.PropertyName.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			// The field is copied into a local before the null check. If another thread removes
			// the last handler between the check and the call, the local still holds the old list,
			// so the invocation cannot become a null dereference.
			PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
			if (propertyChangedEventHandler != null)
			{
				// Handlers run synchronously on the calling thread, in the order they were added.
				// An exception thrown by one handler stops the remaining ones and propagates out
				// of the property setter that triggered it.
				propertyChangedEventHandler(this, new PropertyChangedEventArgs(info));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BatchEditCheckView_PCShortSublinks()
		{
			global::EBv5QFdPatjp4nn7ox.sFhbLtMSZTjjH2nwPY.MchvgLQzFop4x();
			// Every string field starts as an empty string rather than null. The line field is not
			// touched here, so it keeps its default of 0.
			this.groupName = "";
			this.planName = "";
			this.text1 = "";
			this.url1 = "";
			this.text2 = "";
			this.url2 = "";
			this.text3 = "";
			this.url3 = "";
			this.text4 = "";
			this.url4 = "";
			this.text5 = "";
			this.url5 = "";
			this.text6 = "";
			this.url6 = "";
			this.text7 = "";
			this.url7 = "";
			this.text8 = "";
			this.url8 = "";
			this.text9 = "";
			this.url9 = "";
			this.text10 = "";
			this.url10 = "";
			this.pause = "";
		}

		private string groupName;

		private string planName;

		private long line;

		private string text1;

		private string url1;

		private string text2;

		private string url2;

		private string text3;

		private string url3;

		private string text4;

		private string url4;

		private string text5;

		private string url5;

		private string text6;

		private string url6;

		private string text7;

		private string url7;

		private string text8;

		private string url8;

		private string text9;

		private string url9;

		private string text10;

		private string url10;

		private string pause;

		/// <summary>
		/// Backing field for the PropertyChanged event. Null means there are no subscribers, and it
		/// is replaced only through the compare-exchange loops in the event's add and remove
		/// accessors.
		/// </summary>
		private PropertyChangedEventHandler propertyChanged;
	}
}
