/*
 * Holds one row of batch-edit check data: a long Line plus seventeen string fields, all exposed as
 * properties that notify listeners when they change. The constructor first calls
 * b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6 and then sets every string field to an empty
 * string, so a fresh row returns "" instead of null. Each setter stores its value and then calls
 * NotifyPropertyChanged with a name from tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6, looked
 * up by a fixed numeric key. Setters do not compare old and new values, so assigning an equal
 * value still raises PropertyChanged.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using log4net;
using Editor.Domain.Common.Batch;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
	public class BatchEditCheckView_SeniorSupremeGoods : INotifyPropertyChanged
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BatchEditCheckView_SeniorSupremeGoods()
		{
			// This call runs before any field is assigned, so whatever it does happens while every
			// field still holds its default.
			b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
			// Empty strings let readers of a new row skip null checks. Setters accept null,
			// though, so a later assignment can still make a property return null.
			planName = "";
			groupName = "";
			title = "";
			desc = "";
			visitUrl = "";
			showUrl = "";
			picTitle1 = "";
			picTitle2 = "";
			picTitle3 = "";
			proTitle1 = "";
			proPrice1 = "";
			proUrl1 = "";
			proTitle2 = "";
			proPrice2 = "";
			proUrl2 = "";
			checkMore = "";
			pause = "";
		}

		/// <summary>
		/// The constructor does not set line, so Line reads 0 until it is assigned.
		/// </summary>
		private long line;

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
				// The key 50112 is also passed by the Line setter of
				// BatchEditCheckView_SeniorTagText. A listener tells properties apart only by this
				// looked-up name, so changing a key changes which property it sees as updated.
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(50112));
			}
		}

		private string planName;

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
				// PlanName, GroupName, Title, ShowUrl, ProUrl1, ProUrl2 and Pause pass the same
				// keys here as the matching properties of BatchEditCheckView_SeniorTagText.
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18862));
			}
		}

		private string groupName;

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

		private string title;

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

		private string desc;

		public string Desc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return desc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				desc = value;
				// Desc passes key 29288, while DescText in BatchEditCheckView_SeniorTagText passes
				// 23588, so the two description properties do not share a lookup.
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(29288));
			}
		}

		private string visitUrl;

		public string VisitUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return visitUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				visitUrl = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(29242));
			}
		}

		private string showUrl;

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

		private string picTitle1;

		public string PicTitle1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return picTitle1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				picTitle1 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(33684));
			}
		}

		private string picTitle2;

		public string PicTitle2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return picTitle2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				picTitle2 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(33734));
			}
		}

		private string picTitle3;

		public string PicTitle3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return picTitle3;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				picTitle3 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(33784));
			}
		}

		private string proTitle1;

		public string ProTitle1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return proTitle1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				proTitle1 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25124));
			}
		}

		private string proPrice1;

		public string ProPrice1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return proPrice1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				proPrice1 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25220));
			}
		}

		private string proUrl1;

		public string ProUrl1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return proUrl1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				proUrl1 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25270));
			}
		}

		private string proTitle2;

		public string ProTitle2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return proTitle2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				proTitle2 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25366));
			}
		}

		private string proPrice2;

		public string ProPrice2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return proPrice2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				proPrice2 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25462));
			}
		}

		/// <summary>
		/// checkMore sits between the second product's price and URL in declaration order. It gets
		/// its own key in the setter, so moving it does not affect notification.
		/// </summary>
		private string checkMore;

		public string CheckMore
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return checkMore;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				checkMore = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(33834));
			}
		}

		private string proUrl2;

		public string ProUrl2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return proUrl2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				proUrl2 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25512));
			}
		}

		private string pause;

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
		/// The event stays null until a handler is attached. Every setter raises it synchronously,
		/// so handlers run on the thread that assigns the property.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This method is public, so outside code can raise PropertyChanged for any name without
		/// changing a field. It sends this instance as the sender.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			// With no subscribers the method does nothing and no event args object is created.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
	}
}
