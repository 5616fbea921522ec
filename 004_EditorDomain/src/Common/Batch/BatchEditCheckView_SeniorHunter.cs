/*
 * Holds one record of nine values, a long Line and eight strings including Desc, VisitUrl and H11,
 * and reports each change through INotifyPropertyChanged. A setter writes its backing field, then
 * passes a fixed number to tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6 and hands the
 * returned string to NotifyPropertyChanged. Properties shared with the other check view classes
 * here (Line, PlanName, GroupName, Title, ShowUrl, Pause) pass the same numbers. Construction
 * fills every string with empty text, and the PropertyChanged accessors and NotifyPropertyChanged
 * all work on one delegate field.
 */
using Editor.Domain;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
	public class BatchEditCheckView_SeniorHunter : INotifyPropertyChanged
	{
		private long _line;

		private string _planName;

		private string _groupName;

		private string _title;

		private string _desc;

		private string _visitUrl;

		private string _showUrl;

		private string _h11;

		private string _pause;

		/// <summary>
		/// A single delegate is shared by the event accessors and NotifyPropertyChanged. It is
		/// never mutated in place, only replaced, so a reader holding an old reference still has a
		/// complete list.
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

		public string Desc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _desc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Desc and VisitUrl pass their own numbers, 29288 and 29242, which no other
				// property in these classes uses.
				_desc = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(29288));
			}
		}

		public string VisitUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _visitUrl;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_visitUrl = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(29242));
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

		public string H11
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _h11;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// This setter keeps the same store-then-notify order as every setter here, and
				// null is accepted without checks.
				_h11 = value;
				NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26182));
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
				// The loop retries until CompareExchange confirms the field still held the
				// snapshot the combined delegate was built from, so two threads subscribing at
				// once both end up in the list.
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
					// Removing a handler that was never added leaves the list as it is; removing
					// the last one sets the field back to null.
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler, value);
					current = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler);
				}
				while ((object)current != propertyChangedEventHandler);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			// The method is public, so outside code can raise the event with any string, not only
			// the ones the setters pass.
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
[MethodImpl(MethodImplOptions.NoInlining)]
public BatchEditCheckView_SeniorHunter()
		{
			// This call runs first. Once it returns, the eight strings are set to empty, so
			// getters return null only if a setter has stored one.
			b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
			this._planName = "";
			this._groupName = "";
			this._title = "";
			this._desc = "";
			this._visitUrl = "";
			this._showUrl = "";
			this._h11 = "";
			this._pause = "";
		}
	}
}
