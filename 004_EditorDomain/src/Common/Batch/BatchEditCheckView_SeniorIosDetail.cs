/*
 * Holds one row of batch check data for the iOS variant: a numeric Line plus string properties.
 * Each setter writes its field and then raises PropertyChanged with a name from the same
 * numeric-key lookup used by the Android class. The fields match the Android class except that
 * IosDownLoadUrl takes the place of the download URL. Subscribers attach through a
 * compare-and-swap loop on a private delegate. The constructor makes a call first and then sets
 * each string field to empty, while Line keeps its default of 0.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using b5EllC4mcpAhmcM8oB;

namespace Editor.Domain.Common.Batch
{
	/// <summary>
	/// Every assignment notifies, even when the value is unchanged, so listeners must tolerate
	/// repeated events for the same value.
	/// </summary>
	public class BatchEditCheckView_SeniorIosDetail : INotifyPropertyChanged
	{
		/// <summary>
		/// Not assigned in the constructor, so it starts at 0.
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
				// The field is updated before listeners are told, so they always read the new
				// value.
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(50112));
			}
		}

		/// <summary>
		/// Empty at construction; later assignments are not checked, so null can be stored.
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
		/// The showUrl field is declared above TargetUrl and targetUrl above ShowUrl, but each
		/// property reads and writes only its own field.
		/// </summary>
		private string showUrl;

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
				// Uses the same key as the Android TargetUrl setter, so both detail classes report
				// this property under one name.
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21410));
			}
		}

		private string targetUrl;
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
		/// This field and its key 50226 are what set this class apart from the Android detail.
		/// </summary>
		private string iosDownLoadUrl;

		public string IosDownLoadUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.iosDownLoadUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.iosDownLoadUrl = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(50226));
			}
		}


		/// <summary>
		/// Stored as text, not a flag; it starts empty like the other strings.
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
		/// Null while no handler is attached; Delegate.Remove returns null when the last handler is
		/// taken out.
		/// </summary>
		private PropertyChangedEventHandler propertyChanged;
		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Lock-free update: combine with a snapshot and swap in the result only if the
				// field is unchanged. Otherwise CompareExchange hands back the newer list and the
				// loop tries again, so two threads adding at once both keep their handlers.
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
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
				PropertyChangedEventHandler previousHandler;
				do
				{
					previousHandler = propertyChangedEventHandler;
					// Removing a handler that is not in the list yields the same list, so the loop
					// ends after one pass with nothing changed.
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)global::System.Delegate.Remove(previousHandler, value);
					propertyChangedEventHandler = global::System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, previousHandler);
				}
				while (propertyChangedEventHandler != previousHandler);
			}
		}
		/// <summary>
		/// Also callable from outside the class to signal any name; it is silent when nobody is
		/// subscribed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			if (this.propertyChanged != null)
			{
				// Handlers run synchronously on the caller's thread, each receiving this instance
				// and a fresh args object.
				this.propertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BatchEditCheckView_SeniorIosDetail()
		{
			// Made before any field assignment.
			b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
			// Assigning fields rather than properties keeps construction from firing change
			// events, and the empty strings spare readers a null.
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
			this.iosDownLoadUrl = "";
			this.pause = "";
		}
	}

}
