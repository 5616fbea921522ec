/*
 * Holds one row of batch-edit check data: a long Line plus sixteen string fields, including three
 * groups of tag, text and URL values. Every property raises PropertyChanged through
 * NotifyPropertyChanged after storing its value. The name it raises comes from
 * tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6, looked up by a per-property numeric key. The
 * constructor calls b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6 first and then blanks
 * every string field.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using log4net;
using Editor.Domain.Common.Batch;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
	public class BatchEditCheckView_SeniorTagText : INotifyPropertyChanged
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BatchEditCheckView_SeniorTagText()
		{
			// This runs ahead of every field assignment below, while all fields still have their
			// defaults.
			b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
			// Each string field starts as "" rather than null. targetUrl is assigned after showUrl
			// here even though it is declared first; the order of these assignments has no effect.
			planName = "";
			groupName = "";
			title = "";
			descText = "";
			showUrl = "";
			targetUrl = "";
			tag1H1 = "";
			text1 = "";
			proUrl1 = "";
			tag2H1 = "";
			text2 = "";
			proUrl2 = "";
			tag3H1 = "";
			text3 = "";
			proUrl3 = "";
			pause = "";
		}

		/// <summary>
		/// line is not set by the constructor, so a new row reports 0 until Line is assigned.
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
				// This uses the same key, 50112, as BatchEditCheckView_SeniorSupremeGoods.Line. A
				// listener that handles either class by name therefore sees the same string for
				// Line.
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

		private string descText;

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
				// DescText passes key 23588, which differs from the key the Desc property of
				// BatchEditCheckView_SeniorSupremeGoods uses.
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23588));
			}
		}

		private string targetUrl;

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

		private string tag1H1;

		public string Tag1H1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return tag1H1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				tag1H1 = value;
				// Each tag property passes its own key: 33972, 34010 and 34142 for the first,
				// second and third tags.
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(33972));
			}
		}

		private string text1;

		public string Text1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return text1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				text1 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26624));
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
				// ProUrl1 and ProUrl2 reuse the keys of the same-named properties in
				// BatchEditCheckView_SeniorSupremeGoods. ProUrl3 has no counterpart there and uses
				// 34180.
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25270));
			}
		}

		private string tag2H1;

		public string Tag2H1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return tag2H1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				tag2H1 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34010));
			}
		}

		private string text2;

		public string Text2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return text2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				text2 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26700));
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

		private string tag3H1;

		public string Tag3H1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return tag3H1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				tag3H1 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34142));
			}
		}

		private string text3;

		public string Text3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return text3;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				text3 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26802));
			}
		}

		private string proUrl3;

		public string ProUrl3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return proUrl3;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				proUrl3 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34180));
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
				// Pause passes key 21728, the same as Pause in
				// BatchEditCheckView_SeniorSupremeGoods.
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21728));
			}
		}

		/// <summary>
		/// The event is null while no handler is attached. Handlers run synchronously inside
		/// whichever setter changed the value.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Public, so callers can raise a change for any name, including one no property uses,
		/// without touching a field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			// Without subscribers the method returns without building event args.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
	}
}
