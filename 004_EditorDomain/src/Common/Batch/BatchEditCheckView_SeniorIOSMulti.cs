/*
 * Holds a row with a Line number, plan, group, title, target and show values, three numbered pairs
 * of Appname and IosdownloadUrl strings, and Pause, and notifies listeners whenever any of them is
 * assigned. Each setter first updates its field, then gets the string for a fixed number from
 * tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6 and raises PropertyChanged with it through
 * NotifyPropertyChanged. The three pairs are independent fields, and nothing checks that a pair is
 * filled together. The constructor empties all twelve strings, and the event accessors swap the
 * shared _propertyChanged delegate with compare-and-exchange so subscriptions from several threads
 * are not lost.
 */
using Editor.Domain;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
	public class BatchEditCheckView_SeniorIOSMulti : INotifyPropertyChanged
	{
		private long _line;

		private string _planName;

		private string _groupName;

		private string _title;

		private string _targetUrl;

		private string _showUrl;

		private string _appname1H1;

		private string _iosdownloadUrl1;

		private string _appname2H1;

		private string _iosdownloadUrl2;

		private string _appname3H1;

		private string _iosdownloadUrl3;

		private string _pause;

		/// <summary>
		/// The field is null until the first handler subscribes, and null again after the last one
		/// is removed.
		/// </summary>
		private PropertyChangedEventHandler _propertyChanged;

		public long Line
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _line;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_line = value;
				// Line is a long, so any 64-bit value is stored as is, including zero and
				// negatives, with no range check.
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(50112));
			}
		}

		public string PlanName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _planName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_planName = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18862));
			}
		}

		public string GroupName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _groupName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_groupName = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18882));
			}
		}

		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _title;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_title = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21226));
			}
		}

		public string TargetUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _targetUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_targetUrl = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21410));
			}
		}

		public string ShowUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _showUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_showUrl = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21368));
			}
		}

		public string Appname1H1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _appname1H1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_appname1H1 = value;
				// Each slot passes its own number. Appname1H1, Appname2H1 and Appname3H1 pass
				// 22602, 22898 and 23194, and the matching download fields pass 31946, 32020 and
				// 32094.
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(22602));
			}
		}

		public string IosdownloadUrl1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _iosdownloadUrl1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_iosdownloadUrl1 = value;
				// Setting a download URL raises only its own notification; the Appname in the same
				// slot is neither read nor changed.
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(31946));
			}
		}

		public string Appname2H1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _appname2H1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_appname2H1 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(22898));
			}
		}

		public string IosdownloadUrl2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _iosdownloadUrl2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_iosdownloadUrl2 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(32020));
			}
		}

		public string Appname3H1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _appname3H1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_appname3H1 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23194));
			}
		}

		public string IosdownloadUrl3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _iosdownloadUrl3;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_iosdownloadUrl3 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(32094));
			}
		}

		public string Pause
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pause;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_pause = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21728));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Each pass recombines from the latest value CompareExchange reported, so the loop
				// ends only when no other thread replaced the field between the read and the swap.
				PropertyChangedEventHandler current = _propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler;
				do
				{
					propertyChangedEventHandler = current;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler, value);
					current = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler);
				}
				while ((object)current != propertyChangedEventHandler);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				PropertyChangedEventHandler current = _propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler;
				do
				{
					propertyChangedEventHandler = current;
					// Unsubscribing uses the same retry loop. A handler added twice must be
					// removed twice before it stops receiving notifications.
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler, value);
					current = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler);
				}
				while ((object)current != propertyChangedEventHandler);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			// The null check skips building PropertyChangedEventArgs when nothing listens. An
			// exception thrown by a handler propagates out of the setter after the field has
			// already changed.
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
[MethodImpl(MethodImplOptions.NoInlining)]
public BatchEditCheckView_SeniorIOSMulti()
		{
			// This call runs before the field initialisations below; _line is not assigned here
			// and stays 0.
			b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
			this._planName = "";
			this._groupName = "";
			this._title = "";
			this._targetUrl = "";
			this._showUrl = "";
			this._appname1H1 = "";
			this._iosdownloadUrl1 = "";
			this._appname2H1 = "";
			this._iosdownloadUrl2 = "";
			this._appname3H1 = "";
			this._iosdownloadUrl3 = "";
			this._pause = "";
		}
	}
}
