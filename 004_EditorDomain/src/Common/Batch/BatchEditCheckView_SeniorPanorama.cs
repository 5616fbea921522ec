/*
 * Holds one row of batch check data for a panorama entry: a numeric Line, the shared plan, group,
 * title, show-URL and pause text, and panorama-specific Desc and VisitUrl. Each setter stores the
 * value and then raises PropertyChanged under a name from the numeric-key lookup. The keys for the
 * shared properties match those in the Android and iOS detail classes. Subscription uses the same
 * compare-and-swap add/remove loop as those classes. The constructor makes one call and then
 * blanks all seven string fields.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using b5EllC4mcpAhmcM8oB;

namespace Editor.Domain.Common.Batch
{
	/// <summary>
	/// No setter checks for an unchanged value, so each assignment produces one PropertyChanged
	/// event.
	/// </summary>
	public class BatchEditCheckView_SeniorPanorama : INotifyPropertyChanged
	{
		/// <summary>
		/// Left at its default of 0 by the constructor.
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
				// Key 50112 is the same one the other detail classes use for Line.
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(50112));
			}
		}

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
		/// Desc and VisitUrl exist only in this class and raise under keys 29288 and 29242, which
		/// no other shown class uses.
		/// </summary>
		private string desc;
		public string Desc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.desc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.desc = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(29288));
			}
		}
		private string visitUrl;

		public string VisitUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.visitUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.visitUrl = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(29242));
			}
		}

		/// <summary>
		/// ShowUrl raises under 21368, the same key as ShowUrl in the Android and iOS classes.
		/// </summary>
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

		/// <summary>
		/// Text rather than a flag; it starts as an empty string.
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
		/// Null until a handler is added, and null again after the last one is removed.
		/// </summary>
		private PropertyChangedEventHandler propertyChanged;
		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Reads the current list, combines it with the new handler and swaps the result in
				// only if the field is still that list; a concurrent change makes the loop retry
				// against the value CompareExchange returned.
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
				// Same retry pattern as add; removing an absent handler changes nothing.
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
		/// Raises only when at least one handler is attached, passing this instance as sender and a
		/// new args object per call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			if (this.propertyChanged != null)
			{
				this.propertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BatchEditCheckView_SeniorPanorama()
		{
			// Runs before the fields are set.
			b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
			// Fields are assigned directly, so no change events fire during construction.
			this.planName = "";
			this.groupName = "";
			this.title = "";
			this.desc = "";
			this.visitUrl = "";
			this.showUrl = "";
			this.pause = "";
		}
	}

}
