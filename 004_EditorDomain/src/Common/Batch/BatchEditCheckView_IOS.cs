/*
 * Holds one row of values, a long Line plus nine strings, and raises PropertyChanged after each
 * assignment so bound listeners see the new value. Every setter stores its value first and then
 * calls NotifyPropertyChanged with the string that
 * tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6 returns for a fixed number, one number per
 * property. The constructor starts all strings as empty and leaves Line at 0. Subscribers attach
 * through the lock-free PropertyChanged accessors, which share the single _propertyChanged
 * delegate field with NotifyPropertyChanged.
 */
using Editor.Domain;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
	public class BatchEditCheckView_IOS : INotifyPropertyChanged
	{
		private long _line;

		private string _planName;

		private string _groupName;

		private string _title;

		private string _targetUrl;

		private string _showUrl;

		private string _appnameH1;

		private string _appdescText;

		private string _iosdownloadUrl;

		private string _pause;

		/// <summary>
		/// Backing store for PropertyChanged. It is null while nobody is subscribed and otherwise
		/// holds a multicast delegate that the add and remove accessors replace whole.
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
				// The value is assigned before notifying, so a handler that reads Line back gets
				// the new value. The old value is never compared, so setting the same number twice
				// raises the event twice.
				_line = value;
				// Every Line setter in these classes passes the same number, 50112, so listeners
				// receive the same string for Line whichever class raised it.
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
				// Null is stored as given; only the constructor guarantees an empty starting
				// value.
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

		public string AppnameH1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _appnameH1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_appnameH1 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21260));
			}
		}

		public string AppdescText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _appdescText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_appdescText = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21310));
			}
		}

		public string IosdownloadUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _iosdownloadUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_iosdownloadUrl = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(31762));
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
				// This is a lock-free subscribe: it snapshots the field, builds a combined
				// delegate and swaps it in only if the field still holds the snapshot. If another
				// thread changed the field meanwhile, CompareExchange returns the newer value and
				// the loop retries with it, so no concurrent subscription is lost.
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
					// Delegate.Remove drops the last matching occurrence of value. If value is not
					// subscribed, the same list comes back and the exchange leaves the field
					// unchanged; removing the only handler yields null.
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler, value);
					current = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler);
				}
				while ((object)current != propertyChangedEventHandler);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			// With no subscribers the call does nothing. Otherwise handlers run synchronously on
			// the caller's thread in subscription order, and each receives info as the
			// PropertyName of the event arguments.
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
[MethodImpl(MethodImplOptions.NoInlining)]
public BatchEditCheckView_IOS()
		{
			// This call runs before any field is assigned here. Afterwards every string field
			// starts empty rather than null, while _line keeps its default of 0.
			b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
			this._planName = "";
			this._groupName = "";
			this._title = "";
			this._targetUrl = "";
			this._showUrl = "";
			this._appnameH1 = "";
			this._appdescText = "";
			this._iosdownloadUrl = "";
			this._pause = "";
		}
	}
}
