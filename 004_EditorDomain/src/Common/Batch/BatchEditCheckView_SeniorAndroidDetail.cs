/*
 * Holds one row of batch check data as a numeric Line and a set of string properties, and reports
 * each change through INotifyPropertyChanged. Every setter stores the value in its backing field
 * and then calls NotifyPropertyChanged with a property name produced by a lookup call keyed by a
 * number. Each key here matches the key used for the same property in the sibling iOS and panorama
 * detail classes. Handlers attach through a lock-free add/remove pair on a private delegate field.
 * The constructor makes one call first, then sets every string field to empty, so a new instance
 * reads as blank text with Line at 0.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using b5EllC4mcpAhmcM8oB;

namespace Editor.Domain.Common.Batch
{
	/// <summary>
	/// Setters never compare the old and new values, so assigning the same value again still raises
	/// PropertyChanged.
	/// </summary>
	public class BatchEditCheckView_SeniorAndroidDetail : INotifyPropertyChanged
	{
		/// <summary>
		/// Line is the only non-string value; the constructor does not assign it, so it starts at
		/// 0.
		/// </summary>
		private long line;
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
				// The store comes before the notification, so a handler that reads Line sees the
				// new value.
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(50112));
			}
		}

		/// <summary>
		/// Starts as an empty string; the setter does not check its input, so null can still be
		/// assigned later.
		/// </summary>
		private string planName;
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
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18862));
			}
		}

		private string groupName;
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
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18882));
			}
		}
		private string title;
		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.title;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.title = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21226));
			}
		}
		/// <summary>
		/// TargetUrl and ShowUrl keep separate fields and raise under different keys (21410 and
		/// 21368), so a change to one never signals the other.
		/// </summary>
		private string targetUrl;

		public string TargetUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.targetUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.targetUrl = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21410));
			}
		}

		private string showUrl;
		public string ShowUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.showUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.showUrl = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21368));
			}
		}

		private string appName;
		public string AppName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.appName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.appName = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(50124));
			}
		}

		private string appDesc;
		public string AppDesc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.appDesc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.appDesc = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(50142));
			}
		}

		private string appTag1;
		public string AppTag1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.appTag1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.appTag1 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(22090));
			}
		}

		private string appTag2;

		public string AppTag2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.appTag2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.appTag2 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(22132));
			}
		}

		private string appLongDesc;

		public string AppLongDesc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.appLongDesc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.appLongDesc = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(50160));
			}
		}

		/// <summary>
		/// This property sits where the iOS class has IosDownLoadUrl, and it is raised under its
		/// own key (50186 here, 50226 there).
		/// </summary>
		private string androidDownLoadUrl;

		public string AndroidDownLoadUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.androidDownLoadUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.androidDownLoadUrl = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(50186));
			}
		}


		/// <summary>
		/// Pause is held as text, not a flag, and starts as an empty string like the other text
		/// fields.
		/// </summary>
		private string pause;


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
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21728));
			}
		}
		/// <summary>
		/// Backing delegate for the event; it is null until the first handler is added and null
		/// again once Delegate.Remove takes out the last one.
		/// </summary>
		private PropertyChangedEventHandler propertyChanged;
		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Takes a snapshot, builds a combined list from it and publishes that list only if
				// the field still holds the snapshot; because CompareExchange returns what it
				// found, a concurrent change makes the loop retry on the newer list instead of
				// dropping that thread's handler.
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
				PropertyChangedEventHandler previousHandler;
				do
				{
					previousHandler = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)global::System.Delegate.Combine(previousHandler, value);
					propertyChangedEventHandler = global::System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, previousHandler);
				}
				while (propertyChangedEventHandler != previousHandler);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				// Uses the same retry loop as add; removing a handler that was never attached
				// leaves the list as it was, so the exchange succeeds with no effect.
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
				PropertyChangedEventHandler previousHandler;
				do
				{
					previousHandler = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)global::System.Delegate.Remove(previousHandler, value);
					propertyChangedEventHandler = global::System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, previousHandler);
				}
				while (propertyChangedEventHandler != previousHandler);
			}
		}
		/// <summary>
		/// Public, so code outside the setters can raise a change under any name; with no handlers
		/// attached it does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			if (this.propertyChanged != null)
			{
				// Builds a new PropertyChangedEventArgs on each call with this instance as sender;
				// the multicast delegate runs its handlers synchronously, in the order they were
				// added.
				this.propertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BatchEditCheckView_SeniorAndroidDetail()
		{
			// Runs before any field is assigned.
			b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
			// Fields are written directly rather than through the properties, so constructing an
			// instance raises no PropertyChanged.
			this.planName = "";
			this.groupName = "";
			this.title = "";
			this.showUrl = "";
			this.targetUrl = "";
			this.appName = "";
			this.appDesc = "";
			this.appTag1 = "";
			this.appTag2 = "";
			this.appLongDesc = "";
			this.androidDownLoadUrl = "";
			this.pause = "";
		}
	}
}
