/*
 * Holds one record with the same seventeen string properties and long Line as
 * BatchEditCheckView_SeniorAndroidMultiSupremacy, as a bindable model. Each setter writes its
 * backing field and then calls NotifyPropertyChanged, which raises PropertyChanged when at least
 * one handler is attached. The constructor sets every string field to an empty string and leaves
 * Line at 0. Each property's event name comes from
 * tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6 with the same numbers that the Android class
 * uses, so the same listener can handle notifications from either type.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
	public class BatchEditCheckView_SeniorIosMultiSupremacy : INotifyPropertyChanged
	{
		/// <summary>
		/// Line is the only numeric field and is left at its default of 0 by the constructor.
		/// </summary>
		private long line;

		private string planName;

		private string groupName;

		private string title;

		private string descText;

		private string showUrl;

		private string targetUrl;

		private string app1Desc;

		private string app2Desc;

		private string app3Desc;

		private string more;

		private string app1Name;

		private string app1DownloadUrl;

		private string app2Name;

		private string app2DownloadUrl;

		private string app3Name;

		private string app3DownloadUrl;

		private string pause;

		/// <summary>
		/// Setters here do not compare old and new values, so writing the same value twice raises
		/// two notifications.
		/// </summary>
		public long Line
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return line;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				line = value;
				// The number passed here selects the property name in the event; each property in
				// this class passes a different number.
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(50112));
			}
		}

		public string PlanName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return planName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				planName = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18862));
			}
		}

		public string GroupName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return groupName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				groupName = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18882));
			}
		}

		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return title;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				title = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21226));
			}
		}

		public string DescText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return descText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				descText = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23588));
			}
		}

		/// <summary>
		/// TargetUrl comes before ShowUrl here, even though the fields are declared the other way
		/// round; declaration order has no effect on the events.
		/// </summary>
		public string TargetUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return targetUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				targetUrl = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21410));
			}
		}

		public string ShowUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showUrl = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21368));
			}
		}

		/// <summary>
		/// The three numbered app groups each have independent Desc, Name and DownloadUrl fields; a
		/// setter touches only its own field and never clears or fills its neighbours.
		/// </summary>
		public string App1Desc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return app1Desc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				app1Desc = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23634));
			}
		}

		public string App2Desc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return app2Desc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				app2Desc = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23680));
			}
		}

		public string App3Desc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return app3Desc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				app3Desc = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23726));
			}
		}

		public string More
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return more;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				more = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23772));
			}
		}

		public string App1Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return app1Name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				app1Name = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23802));
			}
		}

		public string App1DownloadUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return app1DownloadUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				app1DownloadUrl = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23848));
			}
		}

		public string App2Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return app2Name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				app2Name = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23922));
			}
		}

		public string App2DownloadUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return app2DownloadUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				app2DownloadUrl = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23968));
			}
		}

		public string App3Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return app3Name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				app3Name = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(24042));
			}
		}

		public string App3DownloadUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return app3DownloadUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				app3DownloadUrl = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(24088));
			}
		}

		/// <summary>
		/// Pause holds text, not a flag, and the setter stores whatever is passed, including null.
		/// </summary>
		public string Pause
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pause;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pause = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21728));
			}
		}

		/// <summary>
		/// Handlers attached here are called for every setter call, in the order the event's
		/// delegate holds them.
		/// </summary>
		[method: MethodImpl(MethodImplOptions.NoInlining)]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Public, so callers can raise a notification for any string, even one that names no
		/// property on this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			// With nothing attached the method returns at once, so unbound instances only store
			// values.
			if (this.PropertyChanged != null)
			{
				// The event passes this instance as the sender and info as the property name,
				// without changing it.
				this.PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// Fields are written directly rather than through the setters, so constructing an instance
		/// raises no PropertyChanged events.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BatchEditCheckView_SeniorIosMultiSupremacy()
		{
			// Every string starts as "", so getters return non-null text until a caller sets a
			// property to null.
			planName = "";
			groupName = "";
			title = "";
			descText = "";
			showUrl = "";
			targetUrl = "";
			app1Desc = "";
			app2Desc = "";
			app3Desc = "";
			more = "";
			app1Name = "";
			app1DownloadUrl = "";
			app2Name = "";
			app2DownloadUrl = "";
			app3Name = "";
			app3DownloadUrl = "";
			pause = "";
		}
	}
}
