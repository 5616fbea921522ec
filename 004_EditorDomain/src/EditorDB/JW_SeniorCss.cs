/*
 * Holds one row of a table as a bindable object. Each column has a field, a public property that
 * raises PropertyChanged when set, and a SqlSet/SqlGet pair that reads or writes the field
 * directly without raising anything. Row loading can therefore fill an instance silently through
 * the SqlSet methods, while edits made through the properties, and through Copy, notify any bound
 * listeners. Most editable columns come in pairs, a value and a twin whose name ends in Bak, and
 * the two are stored, copied and converted independently. The static constructor fills the table
 * name and primary-key list, and the instance constructor gives every string column an empty value
 * and the timestamp the current local time.
 */
namespace Editor.Domain.EditorDB
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
using b5EllC4mcpAhmcM8oB;
	
	/// <summary>
	/// Implements INotifyPropertyChanged with hand-written event accessors, so subscribers are kept
	/// in the private propertyChanged field rather than a compiler-generated one. Every member is
	/// virtual, so a subclass that overrides a property setter also changes what Copy does, because
	/// Copy assigns through the properties.
	/// </summary>
	public class JW_SeniorCss : INotifyPropertyChanged
	{
		
		/// <summary>
		/// Assigned once in the static constructor from a lookup call, so it is filled before any
		/// instance member can run; it is readonly, so code outside the static constructor cannot
		/// replace it.
		/// </summary>
		public static readonly string TableName;
		
		/// <summary>
		/// Built in the static constructor with exactly one entry. That entry comes from the same
		/// lookup call and argument as the UUID setter's notification name, so the single key
		/// column name equals the name UUID raises.
		/// </summary>
		public static readonly List<string> Primarykey;
		
		/// <summary>
		/// Backs UUID, the one column listed in Primarykey. Like every other field it is written
		/// both by its property setter, which notifies, and by SqlSetUUID, which does not.
		/// </summary>
		private long uuid;
		
		private long id;
		
		private long planUUID;
		
		private long planID;
		
		private long groupUUID;
		
		private long groupID;
		
		/// <summary>
		/// Backs ConflictsStatus. It is an int, unlike the long identifier columns, so
		/// SqlSetConflictsStatus uses Convert.ToInt32, which throws OverflowException for a stored
		/// value outside the int range.
		/// </summary>
		private int conflictsStatus;
		
		private int repeatStatus;
		
		/// <summary>
		/// Backs OnlineStatus and is the only enum field the instance constructor sets explicitly,
		/// to EOnlineStatus.None. It travels to and from storage as a short through
		/// SqlGetOnlineStatus and SqlSetOnlineStatus.
		/// </summary>
		private Editor.Domain.CommEnum.EOnlineStatus onlineStatus;
		
		/// <summary>
		/// Backs LocalStatus, a string that starts as string.Empty and is never set from storage
		/// through an enum conversion, unlike OnlineStatus beside it.
		/// </summary>
		private string localStatus;
		
		/// <summary>
		/// Tag and tagBak are not initialised by the constructor, so a new instance holds the
		/// enum's zero value in both until one is assigned.
		/// </summary>
		private Editor.Domain.CommEnum.ETagType tag;
		
		private Editor.Domain.CommEnum.ETagType tagBak;
		
		private string title;
		
		private string titleBak;
		
		private string picImg;
		
		private string picImgBak;
		
		private string desc1Text;
		
		private string desc1TextBak;
		
		private string desc2Text;
		
		private string desc2TextBak;
		
		private string desc3Text;
		
		private string desc3TextBak;
		
		private string showUrl;
		
		private string showUrlBak;
		
		private string targetUrl;
		
		private string targetUrlBak;
		
		/// <summary>
		/// pause and pauseBak also start at the enum's zero value and, like the tag pair, are
		/// converted to and from storage by plain casts through short.
		/// </summary>
		private Editor.Domain.CommEnum.EPause pause;
		
		private Editor.Domain.CommEnum.EPause pauseBak;
		
		/// <summary>
		/// repeat and repeatBak are long and start at zero. They are separate from the int
		/// repeatStatus field above, which has its own property and SqlSet and SqlGet pair.
		/// </summary>
		private long repeat;
		
		private long repeatBak;
		
		private string reason;
		
		/// <summary>
		/// The three relation pairs are declared with the Bak field first, and the property
		/// declarations, Copy, and the constructor all keep that same order.
		/// </summary>
		private string phoneLibRelationsBak;
		
		private string phoneLibRelations;
		
		private string appLibRelationsBak;
		
		private string appLibRelations;
		
		private string imageLibRelationsBak;
		
		private string imageLibRelations;
		
		/// <summary>
		/// Set to DateTime.Now in the instance constructor, so it holds local time. Copy and
		/// SqlSetLastUpdateTime overwrite it, and it is the last value Copy assigns.
		/// </summary>
		private DateTime lastUpdateTime;
		
		/// <summary>
		/// Holds the combined invocation list of all PropertyChanged subscribers; null means there
		/// are none. Only the add and remove accessors below replace it, each by an atomic
		/// compare-and-swap.
		/// </summary>
		private PropertyChangedEventHandler propertyChanged;
		
		/// <summary>
		/// Every property follows this shape: the getter returns the field, the setter stores the
		/// value and then raises PropertyChanged. No setter compares the old and new value, so
		/// assigning an unchanged value still notifies.
		/// </summary>
		public virtual long UUID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.uuid;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.uuid = value;
				// The notification name comes from a lookup call with a fixed argument. The static
				// constructor passes the same argument when it builds Primarykey, so this name and
				// the key column name match.
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20266));
			}
		}
		
		/// <summary>
		/// Setting ID raises its own notification and does not touch UUID; the two identifiers are
		/// independent fields and Copy assigns them one after the other.
		/// </summary>
		public virtual long ID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.id;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.id = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18064));
			}
		}
		
		/// <summary>
		/// PlanUUID and PlanID, like the group pair below, are plain long values; nothing in this
		/// class checks that they refer to an existing plan or that they agree with each other.
		/// </summary>
		public virtual long PlanUUID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.planUUID;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.planUUID = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21122));
			}
		}
		
		public virtual long PlanID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.planID;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.planID = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18396));
			}
		}
		
		/// <summary>
		/// GroupUUID sits alongside GroupID; each setter raises a separate notification, so
		/// listeners see two events when both are changed.
		/// </summary>
		public virtual long GroupUUID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.groupUUID;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.groupUUID = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21142));
			}
		}
		
		public virtual long GroupID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.groupID;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.groupID = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18412));
			}
		}
		
		/// <summary>
		/// ConflictsStatus is an int with no range check here; any int, including negatives, is
		/// stored and announced.
		/// </summary>
		public virtual int ConflictsStatus
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.conflictsStatus;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.conflictsStatus = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21164));
			}
		}
		
		public virtual int RepeatStatus
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.repeatStatus;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.repeatStatus = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21198));
			}
		}
		
		/// <summary>
		/// OnlineStatus starts as EOnlineStatus.None from the constructor. It is persisted as a
		/// short, so values outside the short range cannot survive a round trip through
		/// SqlGetOnlineStatus and SqlSetOnlineStatus.
		/// </summary>
		public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.onlineStatus;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.onlineStatus = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20662));
			}
		}
		
		/// <summary>
		/// LocalStatus is a free string; the setter accepts null, and only the constructor and
		/// SqlSetLocalStatus guarantee a non-null value.
		/// </summary>
		public virtual string LocalStatus
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.localStatus;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.localStatus = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20636));
			}
		}
		
		/// <summary>
		/// Tag and TagBak are the first value and Bak pair; each has its own notification name, so
		/// changing one never raises the other's event.
		/// </summary>
		public virtual Editor.Domain.CommEnum.ETagType Tag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.tag;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.tag = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20374));
			}
		}
		
		/// <summary>
		/// TagBak is stored independently of Tag; nothing here copies one into the other, so
		/// callers decide when the pair is synchronised.
		/// </summary>
		public virtual Editor.Domain.CommEnum.ETagType TagBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.tagBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.tagBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20716));
			}
		}
		
		/// <summary>
		/// Title and TitleBak both start as string.Empty. A null assigned here stays null until
		/// SqlSetTitle or Copy replaces it, since only SqlSetTitle converts null to an empty
		/// string.
		/// </summary>
		public virtual string Title
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.title;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.title = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21226));
			}
		}
		
		public virtual string TitleBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.titleBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.titleBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21240));
			}
		}
		
		/// <summary>
		/// PicImg is stored as a plain string with its own Bak twin; the setter does no path or
		/// format checking.
		/// </summary>
		public virtual string PicImg
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.picImg;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.picImg = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21460));
			}
		}
		
		public virtual string PicImgBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.picImgBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.picImgBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21476));
			}
		}
		
		/// <summary>
		/// The three description texts each have a value and a Bak twin, six string properties in
		/// all, each raising a separate notification.
		/// </summary>
		public virtual string Desc1Text
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.desc1Text;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.desc1Text = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(30514));
			}
		}
		
		public virtual string Desc1TextBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.desc1TextBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.desc1TextBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(30536));
			}
		}
		
		public virtual string Desc2Text
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.desc2Text;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.desc2Text = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(30564));
			}
		}
		
		public virtual string Desc2TextBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.desc2TextBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.desc2TextBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(30586));
			}
		}
		
		public virtual string Desc3Text
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.desc3Text;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.desc3Text = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(30614));
			}
		}
		
		public virtual string Desc3TextBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.desc3TextBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.desc3TextBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(30636));
			}
		}
		
		/// <summary>
		/// ShowUrl and TargetUrl are plain strings; the setters do not check that the text is a
		/// well-formed URL.
		/// </summary>
		public virtual string ShowUrl
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.showUrl;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.showUrl = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21368));
			}
		}
		
		public virtual string ShowUrlBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.showUrlBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.showUrlBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21386));
			}
		}
		
		/// <summary>
		/// TargetUrl and its Bak twin start empty and are converted from storage with
		/// Convert.ToString, so a database null becomes an empty string rather than null.
		/// </summary>
		public virtual string TargetUrl
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.targetUrl;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.targetUrl = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21410));
			}
		}
		
		public virtual string TargetUrlBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.targetUrlBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.targetUrlBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21432));
			}
		}
		
		/// <summary>
		/// Pause is an enum persisted as a short, like Tag and OnlineStatus; its SqlSet method
		/// unboxes rather than converts, so the stored value must arrive as a boxed short.
		/// </summary>
		public virtual Editor.Domain.CommEnum.EPause Pause
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.pause;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.pause = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21728));
			}
		}
		
		public virtual Editor.Domain.CommEnum.EPause PauseBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.pauseBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.pauseBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21742));
			}
		}
		
		/// <summary>
		/// Repeat is a long counterpart to the int RepeatStatus; each has its own notification name
		/// and storage conversion.
		/// </summary>
		public virtual long Repeat
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.repeat;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.repeat = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21762));
			}
		}
		
		public virtual long RepeatBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.repeatBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.repeatBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21778));
			}
		}
		
		/// <summary>
		/// Reason has no Bak twin; it is the only editable string column without one.
		/// </summary>
		public virtual string Reason
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.reason;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.reason = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21800));
			}
		}
		
		/// <summary>
		/// PhoneLibRelationsBak is declared, copied and initialised before PhoneLibRelations, the
		/// reverse of the value-then-Bak order used by the earlier pairs.
		/// </summary>
		public virtual string PhoneLibRelationsBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.phoneLibRelationsBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.phoneLibRelationsBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21816));
			}
		}
		
		/// <summary>
		/// PhoneLibRelations is a string whose content format is not interpreted anywhere in this
		/// class; it is only stored, copied and announced.
		/// </summary>
		public virtual string PhoneLibRelations
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.phoneLibRelations;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.phoneLibRelations = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21860));
			}
		}
		
		public virtual string AppLibRelationsBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.appLibRelationsBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.appLibRelationsBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21898));
			}
		}
		
		public virtual string AppLibRelations
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.appLibRelations;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.appLibRelations = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21938));
			}
		}
		
		public virtual string ImageLibRelationsBak
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.imageLibRelationsBak;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.imageLibRelationsBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21972));
			}
		}
		
		/// <summary>
		/// ImageLibRelations is the last string column; like the phone and app relation strings, it
		/// follows its Bak twin in every member list.
		/// </summary>
		public virtual string ImageLibRelations
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.imageLibRelations;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.imageLibRelations = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(22016));
			}
		}
		
		/// <summary>
		/// LastUpdateTime is not updated automatically when other properties change; it changes
		/// only when assigned here, by Copy, or by SqlSetLastUpdateTime.
		/// </summary>
		public virtual DateTime LastUpdateTime
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.lastUpdateTime;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.lastUpdateTime = value;
				// Raised after the field is written, so a handler that reads LastUpdateTime inside
				// the event already sees the new value.
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18010));
			}
		}
		
		/// <summary>
		/// A lock-free accessor pair: each accessor keeps retrying until it replaces
		/// propertyChanged atomically, so concurrent add and remove calls from several threads do
		/// not lose each other's handlers.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add
			{
				// Take a snapshot of the current list; the loop builds the new list from this
				// snapshot and publishes it only if no other thread has replaced the field in the
				// meantime.
				PropertyChangedEventHandler current = this.propertyChanged;
				PropertyChangedEventHandler expected;
				do
				{
					expected = current;
					// Delegate.Combine returns value itself when expected is null, so the first
					// subscription stores the handler directly; combining with a null value
					// returns expected unchanged.
					PropertyChangedEventHandler combined = (PropertyChangedEventHandler) System.Delegate.Combine(expected, value);
					// CompareExchange writes combined only if the field still equals expected, and
					// returns whatever the field held. Example: this thread snapshots H1 and
					// builds H1+H2, while another thread stores H1+H3. The exchange then fails and
					// returns H1+H3, and the next pass builds H1+H3+H2.
					current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, combined, expected);
				}
				while (object.ReferenceEquals(current, expected) == false);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove
			{
				// Same retry scheme as add: snapshot, compute the reduced list, and publish only
				// if the field is unchanged since the snapshot.
				PropertyChangedEventHandler current = this.propertyChanged;
				PropertyChangedEventHandler expected;
				do
				{
					expected = current;
					// Delegate.Remove takes out the last occurrence of value; if value is absent
					// the list is returned unchanged, and removing the only handler yields null,
					// which puts the event back to having no subscribers.
					PropertyChangedEventHandler combined = (PropertyChangedEventHandler) System.Delegate.Remove(expected, value);
					current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, combined, expected);
				}
				while (object.ReferenceEquals(current, expected) == false);
			}
		}
		
		/// <summary>
		/// Public, so outside code can raise PropertyChanged with any name. Every property setter
		/// here calls it with this instance as the sender.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			// With no subscribers the field is null, and the method returns without allocating
			// event arguments.
			if ((this.propertyChanged != null))
			{
				this.propertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		
		/// <summary>
		/// Copies every column from aSource into this instance through the virtual properties, so
		/// each assignment raises its own notification and overrides in a subclass take part. The
		/// event subscribers of this instance are left untouched.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void Copy(JW_SeniorCss aSource)
		{
			// A null source is ignored and nothing changes or notifies. Copying an instance onto
			// itself still runs every setter and raises every event.
			if ((aSource != null))
			{
				// Assignments run in declaration order, 38 in all, each raising one notification.
				// A handler triggered by UUID therefore sees the remaining columns still holding
				// the old values until their own assignments run.
				this.UUID = aSource.UUID;
				this.ID = aSource.ID;
				this.PlanUUID = aSource.PlanUUID;
				this.PlanID = aSource.PlanID;
				this.GroupUUID = aSource.GroupUUID;
				this.GroupID = aSource.GroupID;
				this.ConflictsStatus = aSource.ConflictsStatus;
				this.RepeatStatus = aSource.RepeatStatus;
				this.OnlineStatus = aSource.OnlineStatus;
				this.LocalStatus = aSource.LocalStatus;
				this.Tag = aSource.Tag;
				this.TagBak = aSource.TagBak;
				this.Title = aSource.Title;
				this.TitleBak = aSource.TitleBak;
				this.PicImg = aSource.PicImg;
				this.PicImgBak = aSource.PicImgBak;
				this.Desc1Text = aSource.Desc1Text;
				this.Desc1TextBak = aSource.Desc1TextBak;
				this.Desc2Text = aSource.Desc2Text;
				this.Desc2TextBak = aSource.Desc2TextBak;
				this.Desc3Text = aSource.Desc3Text;
				this.Desc3TextBak = aSource.Desc3TextBak;
				this.ShowUrl = aSource.ShowUrl;
				this.ShowUrlBak = aSource.ShowUrlBak;
				this.TargetUrl = aSource.TargetUrl;
				this.TargetUrlBak = aSource.TargetUrlBak;
				this.Pause = aSource.Pause;
				this.PauseBak = aSource.PauseBak;
				this.Repeat = aSource.Repeat;
				this.RepeatBak = aSource.RepeatBak;
				this.Reason = aSource.Reason;
				// The relation pairs copy the Bak value before the current value, matching their
				// declaration order; handlers that compare the two will briefly see the new Bak
				// beside the old current value.
				this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
				this.PhoneLibRelations = aSource.PhoneLibRelations;
				this.AppLibRelationsBak = aSource.AppLibRelationsBak;
				this.AppLibRelations = aSource.AppLibRelations;
				this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;
				this.ImageLibRelations = aSource.ImageLibRelations;
				// LastUpdateTime is assigned last, so its notification is the final one in a copy
				// and arrives once every other column already holds the source's value.
				this.LastUpdateTime = aSource.LastUpdateTime;
			}
		}
		
		/// <summary>
		/// The SqlSet methods write fields directly and raise no PropertyChanged, so filling an
		/// instance from a data row does not disturb bound listeners. Convert.ToInt64 turns null
		/// into 0, parses numeric strings, and throws InvalidCastException for DBNull.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUUID(object value)
		{
			// Convert.ToInt64 rounds fractional inputs to the nearest whole number with ties to
			// even, so 2.5 becomes 2 and 3.5 becomes 4.
			this.uuid = System.Convert.ToInt64(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetID(object value)
		{
			this.id = System.Convert.ToInt64(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPlanUUID(object value)
		{
			this.planUUID = System.Convert.ToInt64(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPlanID(object value)
		{
			this.planID = System.Convert.ToInt64(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetGroupUUID(object value)
		{
			this.groupUUID = System.Convert.ToInt64(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetGroupID(object value)
		{
			this.groupID = System.Convert.ToInt64(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetConflictsStatus(object value)
		{
			// Convert.ToInt32 throws OverflowException for values beyond the int range, for
			// example a long of 3000000000, and returns 0 for null.
			this.conflictsStatus = System.Convert.ToInt32(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeatStatus(object value)
		{
			this.repeatStatus = System.Convert.ToInt32(value);
		}
		
		/// <summary>
		/// Unlike the Convert-based setters, the enum columns unbox the object as short before
		/// casting to the enum type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetOnlineStatus(object value)
		{
			// Unboxing succeeds for a boxed Int16; a boxed Int32 or any other type throws
			// InvalidCastException, and null throws NullReferenceException rather than defaulting
			// to zero.
			this.onlineStatus = ((Editor.Domain.CommEnum.EOnlineStatus)(short) value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetLocalStatus(object value)
		{
			// Convert.ToString returns string.Empty for both null and DBNull, so a string column
			// loaded here never becomes null.
			this.localStatus = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag(object value)
		{
			// Same short unboxing rule as SqlSetOnlineStatus: the storage layer must hand over an
			// Int16 for Tag and TagBak.
			this.tag = ((Editor.Domain.CommEnum.ETagType)(short) value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTagBak(object value)
		{
			this.tagBak = ((Editor.Domain.CommEnum.ETagType)(short) value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitle(object value)
		{
			// Title and the other string columns take any object and store its string form, so a
			// number loaded here becomes its text representation.
			this.title = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitleBak(object value)
		{
			this.titleBak = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPicImg(object value)
		{
			this.picImg = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPicImgBak(object value)
		{
			this.picImgBak = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetDesc1Text(object value)
		{
			this.desc1Text = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetDesc1TextBak(object value)
		{
			this.desc1TextBak = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetDesc2Text(object value)
		{
			this.desc2Text = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetDesc2TextBak(object value)
		{
			this.desc2TextBak = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetDesc3Text(object value)
		{
			this.desc3Text = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetDesc3TextBak(object value)
		{
			this.desc3TextBak = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetShowUrl(object value)
		{
			this.showUrl = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetShowUrlBak(object value)
		{
			this.showUrlBak = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTargetUrl(object value)
		{
			this.targetUrl = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTargetUrlBak(object value)
		{
			this.targetUrlBak = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPause(object value)
		{
			// Pause and PauseBak share the short unboxing requirement, so a provider that returns
			// these columns widened to Int32 makes these calls fail.
			this.pause = ((Editor.Domain.CommEnum.EPause)(short) value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPauseBak(object value)
		{
			this.pauseBak = ((Editor.Domain.CommEnum.EPause)(short) value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeat(object value)
		{
			// Repeat uses the same Convert.ToInt64 path as the identifier columns: null becomes 0,
			// and DBNull throws.
			this.repeat = System.Convert.ToInt64(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeatBak(object value)
		{
			this.repeatBak = System.Convert.ToInt64(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetReason(object value)
		{
			this.reason = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPhoneLibRelationsBak(object value)
		{
			this.phoneLibRelationsBak = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPhoneLibRelations(object value)
		{
			this.phoneLibRelations = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetAppLibRelationsBak(object value)
		{
			this.appLibRelationsBak = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetAppLibRelations(object value)
		{
			this.appLibRelations = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetImageLibRelationsBak(object value)
		{
			this.imageLibRelationsBak = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetImageLibRelations(object value)
		{
			this.imageLibRelations = System.Convert.ToString(value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetLastUpdateTime(object value)
		{
			// Convert.ToDateTime returns DateTime.MinValue for null, parses strings using the
			// current culture, and throws for DBNull.
			this.lastUpdateTime = System.Convert.ToDateTime(value);
		}
		
		/// <summary>
		/// The SqlGet methods return the raw field values for writing to storage and raise no
		/// events; they mirror the SqlSet methods column for column.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long SqlGetUUID()
		{
			return this.uuid;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long SqlGetID()
		{
			return this.id;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long SqlGetPlanUUID()
		{
			return this.planUUID;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long SqlGetPlanID()
		{
			return this.planID;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long SqlGetGroupUUID()
		{
			return this.groupUUID;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long SqlGetGroupID()
		{
			return this.groupID;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int SqlGetConflictsStatus()
		{
			return this.conflictsStatus;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int SqlGetRepeatStatus()
		{
			return this.repeatStatus;
		}
		
		/// <summary>
		/// Enum columns are returned as short so they round-trip with the matching SqlSet method,
		/// which expects a boxed short back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual short SqlGetOnlineStatus()
		{
			// The enum's numeric value is cast to short; a value that does not fit the short range
			// is truncated, so it would not read back unchanged.
			return ((short)(this.onlineStatus));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetLocalStatus()
		{
			return this.localStatus;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual short SqlGetTag()
		{
			return ((short)(this.tag));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual short SqlGetTagBak()
		{
			return ((short)(this.tagBak));
		}
		
		/// <summary>
		/// The string getters return the field as is; after construction or SqlSet it is non-null,
		/// but a null assigned through a property setter is returned as null here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetTitle()
		{
			return this.title;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetTitleBak()
		{
			return this.titleBak;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetPicImg()
		{
			return this.picImg;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetPicImgBak()
		{
			return this.picImgBak;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetDesc1Text()
		{
			return this.desc1Text;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetDesc1TextBak()
		{
			return this.desc1TextBak;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetDesc2Text()
		{
			return this.desc2Text;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetDesc2TextBak()
		{
			return this.desc2TextBak;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetDesc3Text()
		{
			return this.desc3Text;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetDesc3TextBak()
		{
			return this.desc3TextBak;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetShowUrl()
		{
			return this.showUrl;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetShowUrlBak()
		{
			return this.showUrlBak;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetTargetUrl()
		{
			return this.targetUrl;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetTargetUrlBak()
		{
			return this.targetUrlBak;
		}
		
		/// <summary>
		/// Pause and PauseBak go to storage as short, the same shape SqlSetPause and SqlSetPauseBak
		/// unbox.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual short SqlGetPause()
		{
			return ((short)(this.pause));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual short SqlGetPauseBak()
		{
			return ((short)(this.pauseBak));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long SqlGetRepeat()
		{
			return this.repeat;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long SqlGetRepeatBak()
		{
			return this.repeatBak;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetReason()
		{
			return this.reason;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetPhoneLibRelationsBak()
		{
			return this.phoneLibRelationsBak;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetPhoneLibRelations()
		{
			return this.phoneLibRelations;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetAppLibRelationsBak()
		{
			return this.appLibRelationsBak;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetAppLibRelations()
		{
			return this.appLibRelations;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetImageLibRelationsBak()
		{
			return this.imageLibRelationsBak;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetImageLibRelations()
		{
			return this.imageLibRelations;
		}
		
		/// <summary>
		/// Returns the stored DateTime with whatever Kind it carries; the constructor's default is
		/// local time from DateTime.Now.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual DateTime SqlGetLastUpdateTime()
		{
			return this.lastUpdateTime;
		}
		
		/// <summary>
		/// Runs once before the type is first used, and fills the two readonly static fields that
		/// describe the storage table.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static JW_SeniorCss()
		{
			// This call runs before TableName and Primarykey are assigned; the instance
			// constructor begins with the same call.
			s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
			// The table name comes from the same lookup used for the property notification names,
			// called with its own fixed argument.
			TableName = tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(30664);
			// A one-element list: the key column name is looked up with the same argument the UUID
			// setter uses for its notification name.
			Primarykey = new List<string> {
					tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20266)};
		}
		
		/// <summary>
		/// Gives a new instance non-null strings and a timestamp. Numeric fields, and the enum
		/// fields other than onlineStatus, keep the default zero values, and no notification is
		/// raised because fields are assigned directly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JW_SeniorCss()
		{
			// Called first, before any field is initialised, the same way the static constructor
			// does.
			s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
			// Only onlineStatus gets an explicit enum default; tag, tagBak, pause and pauseBak are
			// left at the enum's zero value.
			this.onlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;
			// Every string column, value and Bak alike, starts as string.Empty so getters and
			// SqlGet methods on a fresh instance return empty text rather than null.
			this.localStatus = string.Empty;
			this.title = string.Empty;
			this.titleBak = string.Empty;
			this.picImg = string.Empty;
			this.picImgBak = string.Empty;
			this.desc1Text = string.Empty;
			this.desc1TextBak = string.Empty;
			this.desc2Text = string.Empty;
			this.desc2TextBak = string.Empty;
			this.desc3Text = string.Empty;
			this.desc3TextBak = string.Empty;
			this.showUrl = string.Empty;
			this.showUrlBak = string.Empty;
			this.targetUrl = string.Empty;
			this.targetUrlBak = string.Empty;
			this.reason = string.Empty;
			this.phoneLibRelationsBak = string.Empty;
			this.phoneLibRelations = string.Empty;
			this.appLibRelationsBak = string.Empty;
			this.appLibRelations = string.Empty;
			this.imageLibRelationsBak = string.Empty;
			this.imageLibRelations = string.Empty;
			// DateTime.Now gives local time with Kind Local, so two instances created in sequence
			// get slightly different timestamps.
			this.lastUpdateTime = System.DateTime.Now;
		}
	}
}
