using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pro.Common;

namespace Editor.Domain.EditorDB
{

	/// <summary>
	/// Each column follows the same pattern: a private field, a virtual property whose setter
	/// stores the value and then notifies, a SqlSet method that converts and stores without
	/// notifying, and a SqlGet method that returns the raw field. Adding a column means touching
	/// all four, plus Copy and, for strings, the constructor.
	/// </summary>
	public class JW_SeniorAndroidMulti : INotifyPropertyChanged
	{
		/// <summary>
		/// The table name as a plain string; the class holds no SQL of its own, so whatever builds
		/// statements for this row reads it from here.
		/// </summary>
		public static readonly string TableName = "JW_SeniorAndroidMulti";

		/// <summary>
		/// readonly only stops the field from being reassigned; the list is one shared instance for
		/// every caller, so adding to or removing from it changes the key seen everywhere. Its
		/// single entry matches the UUID property name.
		/// </summary>
		public static readonly List<string> Primarykey = new List<string>{"UUID"};

		private long _uuid;
		/// <summary>
		/// Like every setter here, this one has no equality check, so assigning the current value
		/// again still raises PropertyChanged.
		/// </summary>
		public virtual long UUID { get { return _uuid; } set { _uuid = value; NotifyPropertyChanged("UUID"); } }

		private long _id;
		public virtual long ID { get { return _id; } set { _id = value; NotifyPropertyChanged("ID"); } }

		private long _planUUID;
		public virtual long PlanUUID { get { return _planUUID; } set { _planUUID = value; NotifyPropertyChanged("PlanUUID"); } }

		private long _planID;
		public virtual long PlanID { get { return _planID; } set { _planID = value; NotifyPropertyChanged("PlanID"); } }

		private long _groupUUID;
		public virtual long GroupUUID { get { return _groupUUID; } set { _groupUUID = value; NotifyPropertyChanged("GroupUUID"); } }

		private long _groupID;
		public virtual long GroupID { get { return _groupID; } set { _groupID = value; NotifyPropertyChanged("GroupID"); } }

		private int _conflictsStatus;
		/// <summary>
		/// A plain int with no range check in the setter or in SqlSetConflictsStatus; any int value
		/// is stored as given.
		/// </summary>
		public virtual int ConflictsStatus { get { return _conflictsStatus; } set { _conflictsStatus = value; NotifyPropertyChanged("ConflictsStatus"); } }

		private int _repeatStatus;
		public virtual int RepeatStatus { get { return _repeatStatus; } set { _repeatStatus = value; NotifyPropertyChanged("RepeatStatus"); } }

		private Editor.Domain.CommEnum.EOnlineStatus _onlineStatus;
		/// <summary>
		/// Stored as the enum but written to and read from storage as a short; see
		/// SqlSetOnlineStatus and SqlGetOnlineStatus for the conversion in each direction.
		/// </summary>
		public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus { get { return _onlineStatus; } set { _onlineStatus = value; NotifyPropertyChanged("OnlineStatus"); } }

		private string _localStatus;
		public virtual string LocalStatus { get { return _localStatus; } set { _localStatus = value; NotifyPropertyChanged("LocalStatus"); } }

		private Editor.Domain.CommEnum.ETagType _tag;
		public virtual Editor.Domain.CommEnum.ETagType Tag { get { return _tag; } set { _tag = value; NotifyPropertyChanged("Tag"); } }

		private Editor.Domain.CommEnum.ETagType _tagBak;
		/// <summary>
		/// Each ...Bak property is an independent column with its own field, event name and SQL
		/// accessors; nothing in this class copies a live value into its ...Bak partner or back.
		/// </summary>
		public virtual Editor.Domain.CommEnum.ETagType TagBak { get { return _tagBak; } set { _tagBak = value; NotifyPropertyChanged("TagBak"); } }

		private string _title;
		public virtual string Title { get { return _title; } set { _title = value; NotifyPropertyChanged("Title"); } }

		private string _titleBak;
		public virtual string TitleBak { get { return _titleBak; } set { _titleBak = value; NotifyPropertyChanged("TitleBak"); } }

		private string _showUrl;
		public virtual string ShowUrl { get { return _showUrl; } set { _showUrl = value; NotifyPropertyChanged("ShowUrl"); } }

		private string _showUrlBak;
		public virtual string ShowUrlBak { get { return _showUrlBak; } set { _showUrlBak = value; NotifyPropertyChanged("ShowUrlBak"); } }

		private string _targetUrl;
		public virtual string TargetUrl { get { return _targetUrl; } set { _targetUrl = value; NotifyPropertyChanged("TargetUrl"); } }

		private string _targetUrlBak;
		public virtual string TargetUrlBak { get { return _targetUrlBak; } set { _targetUrlBak = value; NotifyPropertyChanged("TargetUrlBak"); } }

		private string _appname1H1;
		/// <summary>
		/// The H1 columns repeat in three numbered groups (1, 2, 3), each with the same five string
		/// columns and their ...Bak partners, so a change to one group's shape normally has to be
		/// made three times.
		/// </summary>
		public virtual string Appname1H1 { get { return _appname1H1; } set { _appname1H1 = value; NotifyPropertyChanged("Appname1H1"); } }

		private string _appname1H1Bak;
		public virtual string Appname1H1Bak { get { return _appname1H1Bak; } set { _appname1H1Bak = value; NotifyPropertyChanged("Appname1H1Bak"); } }

		private string _pic1Img;
		public virtual string Pic1Img { get { return _pic1Img; } set { _pic1Img = value; NotifyPropertyChanged("Pic1Img"); } }

		private string _pic1ImgBak;
		public virtual string Pic1ImgBak { get { return _pic1ImgBak; } set { _pic1ImgBak = value; NotifyPropertyChanged("Pic1ImgBak"); } }

		private string _androiddownloadUrl1;
		public virtual string AndroiddownloadUrl1 { get { return _androiddownloadUrl1; } set { _androiddownloadUrl1 = value; NotifyPropertyChanged("AndroiddownloadUrl1"); } }

		private string _androiddownloadUrl1Bak;
		public virtual string AndroiddownloadUrl1Bak { get { return _androiddownloadUrl1Bak; } set { _androiddownloadUrl1Bak = value; NotifyPropertyChanged("AndroiddownloadUrl1Bak"); } }

		private string _packageName1H1;
		public virtual string PackageName1H1 { get { return _packageName1H1; } set { _packageName1H1 = value; NotifyPropertyChanged("PackageName1H1"); } }

		private string _packageName1H1Bak;
		public virtual string PackageName1H1Bak { get { return _packageName1H1Bak; } set { _packageName1H1Bak = value; NotifyPropertyChanged("PackageName1H1Bak"); } }

		private string _packageVersion1H1;
		public virtual string PackageVersion1H1 { get { return _packageVersion1H1; } set { _packageVersion1H1 = value; NotifyPropertyChanged("PackageVersion1H1"); } }

		private string _packageVersion1H1Bak;
		public virtual string PackageVersion1H1Bak { get { return _packageVersion1H1Bak; } set { _packageVersion1H1Bak = value; NotifyPropertyChanged("PackageVersion1H1Bak"); } }

		private string _appname2H1;
		public virtual string Appname2H1 { get { return _appname2H1; } set { _appname2H1 = value; NotifyPropertyChanged("Appname2H1"); } }

		private string _appname2H1Bak;
		public virtual string Appname2H1Bak { get { return _appname2H1Bak; } set { _appname2H1Bak = value; NotifyPropertyChanged("Appname2H1Bak"); } }

		private string _pic2Img;
		public virtual string Pic2Img { get { return _pic2Img; } set { _pic2Img = value; NotifyPropertyChanged("Pic2Img"); } }

		private string _pic2ImgBak;
		public virtual string Pic2ImgBak { get { return _pic2ImgBak; } set { _pic2ImgBak = value; NotifyPropertyChanged("Pic2ImgBak"); } }

		private string _androiddownloadUrl2;
		public virtual string AndroiddownloadUrl2 { get { return _androiddownloadUrl2; } set { _androiddownloadUrl2 = value; NotifyPropertyChanged("AndroiddownloadUrl2"); } }

		private string _androiddownloadUrl2Bak;
		public virtual string AndroiddownloadUrl2Bak { get { return _androiddownloadUrl2Bak; } set { _androiddownloadUrl2Bak = value; NotifyPropertyChanged("AndroiddownloadUrl2Bak"); } }

		private string _packageName2H1;
		public virtual string PackageName2H1 { get { return _packageName2H1; } set { _packageName2H1 = value; NotifyPropertyChanged("PackageName2H1"); } }

		private string _packageName2H1Bak;
		public virtual string PackageName2H1Bak { get { return _packageName2H1Bak; } set { _packageName2H1Bak = value; NotifyPropertyChanged("PackageName2H1Bak"); } }

		private string _packageVersion2H1;
		public virtual string PackageVersion2H1 { get { return _packageVersion2H1; } set { _packageVersion2H1 = value; NotifyPropertyChanged("PackageVersion2H1"); } }

		private string _packageVersion2H1Bak;
		public virtual string PackageVersion2H1Bak { get { return _packageVersion2H1Bak; } set { _packageVersion2H1Bak = value; NotifyPropertyChanged("PackageVersion2H1Bak"); } }

		private string _appname3H1;
		public virtual string Appname3H1 { get { return _appname3H1; } set { _appname3H1 = value; NotifyPropertyChanged("Appname3H1"); } }

		private string _appname3H1Bak;
		public virtual string Appname3H1Bak { get { return _appname3H1Bak; } set { _appname3H1Bak = value; NotifyPropertyChanged("Appname3H1Bak"); } }

		private string _pic3Img;
		public virtual string Pic3Img { get { return _pic3Img; } set { _pic3Img = value; NotifyPropertyChanged("Pic3Img"); } }

		private string _pic3ImgBak;
		public virtual string Pic3ImgBak { get { return _pic3ImgBak; } set { _pic3ImgBak = value; NotifyPropertyChanged("Pic3ImgBak"); } }

		private string _androiddownloadUrl3;
		public virtual string AndroiddownloadUrl3 { get { return _androiddownloadUrl3; } set { _androiddownloadUrl3 = value; NotifyPropertyChanged("AndroiddownloadUrl3"); } }

		private string _androiddownloadUrl3Bak;
		public virtual string AndroiddownloadUrl3Bak { get { return _androiddownloadUrl3Bak; } set { _androiddownloadUrl3Bak = value; NotifyPropertyChanged("AndroiddownloadUrl3Bak"); } }

		private string _packageName3H1;
		public virtual string PackageName3H1 { get { return _packageName3H1; } set { _packageName3H1 = value; NotifyPropertyChanged("PackageName3H1"); } }

		private string _packageName3H1Bak;
		public virtual string PackageName3H1Bak { get { return _packageName3H1Bak; } set { _packageName3H1Bak = value; NotifyPropertyChanged("PackageName3H1Bak"); } }

		private string _packageVersion3H1;
		public virtual string PackageVersion3H1 { get { return _packageVersion3H1; } set { _packageVersion3H1 = value; NotifyPropertyChanged("PackageVersion3H1"); } }

		private string _packageVersion3H1Bak;
		public virtual string PackageVersion3H1Bak { get { return _packageVersion3H1Bak; } set { _packageVersion3H1Bak = value; NotifyPropertyChanged("PackageVersion3H1Bak"); } }

		private Editor.Domain.CommEnum.EPause _pause;
		public virtual Editor.Domain.CommEnum.EPause Pause { get { return _pause; } set { _pause = value; NotifyPropertyChanged("Pause"); } }

		private Editor.Domain.CommEnum.EPause _pauseBak;
		public virtual Editor.Domain.CommEnum.EPause PauseBak { get { return _pauseBak; } set { _pauseBak = value; NotifyPropertyChanged("PauseBak"); } }

		private long _repeat;
		/// <summary>
		/// A long, unlike the int RepeatStatus above, so SqlSetRepeat converts with Convert.ToInt64
		/// and accepts values beyond the int range.
		/// </summary>
		public virtual long Repeat { get { return _repeat; } set { _repeat = value; NotifyPropertyChanged("Repeat"); } }

		private long _repeatBak;
		public virtual long RepeatBak { get { return _repeatBak; } set { _repeatBak = value; NotifyPropertyChanged("RepeatBak"); } }

		private string _reason;
		public virtual string Reason { get { return _reason; } set { _reason = value; NotifyPropertyChanged("Reason"); } }

		private string _phoneLibRelationsBak;
		/// <summary>
		/// In this block the ...Bak property is declared before its live partner, the reverse of
		/// the order used above; Copy, the constructor and the SQL accessors follow this same
		/// order.
		/// </summary>
		public virtual string PhoneLibRelationsBak { get { return _phoneLibRelationsBak; } set { _phoneLibRelationsBak = value; NotifyPropertyChanged("PhoneLibRelationsBak"); } }

		private string _phoneLibRelations;
		public virtual string PhoneLibRelations { get { return _phoneLibRelations; } set { _phoneLibRelations = value; NotifyPropertyChanged("PhoneLibRelations"); } }

		private string _appLibRelationsBak;
		public virtual string AppLibRelationsBak { get { return _appLibRelationsBak; } set { _appLibRelationsBak = value; NotifyPropertyChanged("AppLibRelationsBak"); } }

		private string _appLibRelations;
		public virtual string AppLibRelations { get { return _appLibRelations; } set { _appLibRelations = value; NotifyPropertyChanged("AppLibRelations"); } }

		private string _imageLibRelationsBak;
		public virtual string ImageLibRelationsBak { get { return _imageLibRelationsBak; } set { _imageLibRelationsBak = value; NotifyPropertyChanged("ImageLibRelationsBak"); } }

		private string _imageLibRelations;
		public virtual string ImageLibRelations { get { return _imageLibRelations; } set { _imageLibRelations = value; NotifyPropertyChanged("ImageLibRelations"); } }

		private DateTime _lastUpdateTime;
		/// <summary>
		/// Starts as the local clock time at construction (DateTime.Now, not UTC) and changes only
		/// when assigned, copied or loaded; no setter here touches it automatically.
		/// </summary>
		public virtual DateTime LastUpdateTime { get { return _lastUpdateTime; } set { _lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); } }

		/// <summary>
		/// Subscribers are invoked synchronously inside each property setter, on whatever thread
		/// made the assignment.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Public, so outside code can raise a change notification for any name, including names
		/// that match no property here.
		/// </summary>
		public void NotifyPropertyChanged(String info)
		{
			// With no subscribers the event field is null, and invoking it would throw a
			// NullReferenceException; this check makes setters usable on objects nobody listens
			// to, including during the constructor.
			if (PropertyChanged != null)
			{
				// A fresh PropertyChangedEventArgs is built per call, so a full Copy allocates one
				// per property, 60 in all.
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// 赋值
		/// </summary>
		public virtual void Copy(JW_SeniorAndroidMulti aSource){
			// A null source is ignored without error and leaves every property of this object as
			// it was.
			if (aSource != null) {
				// Copy includes the UUID key, so afterwards this object carries the source's
				// identity, not just its content. Every assignment goes through a notifying
				// setter, so listeners get one event per property, even where the value did not
				// change, and a listener reacting mid-copy sees the earlier properties already
				// copied and the later ones not yet.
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
				this.ShowUrl = aSource.ShowUrl;
				this.ShowUrlBak = aSource.ShowUrlBak;
				this.TargetUrl = aSource.TargetUrl;
				this.TargetUrlBak = aSource.TargetUrlBak;
				this.Appname1H1 = aSource.Appname1H1;
				this.Appname1H1Bak = aSource.Appname1H1Bak;
				this.Pic1Img = aSource.Pic1Img;
				this.Pic1ImgBak = aSource.Pic1ImgBak;
				this.AndroiddownloadUrl1 = aSource.AndroiddownloadUrl1;
				this.AndroiddownloadUrl1Bak = aSource.AndroiddownloadUrl1Bak;
				this.PackageName1H1 = aSource.PackageName1H1;
				this.PackageName1H1Bak = aSource.PackageName1H1Bak;
				this.PackageVersion1H1 = aSource.PackageVersion1H1;
				this.PackageVersion1H1Bak = aSource.PackageVersion1H1Bak;
				this.Appname2H1 = aSource.Appname2H1;
				this.Appname2H1Bak = aSource.Appname2H1Bak;
				this.Pic2Img = aSource.Pic2Img;
				this.Pic2ImgBak = aSource.Pic2ImgBak;
				this.AndroiddownloadUrl2 = aSource.AndroiddownloadUrl2;
				this.AndroiddownloadUrl2Bak = aSource.AndroiddownloadUrl2Bak;
				this.PackageName2H1 = aSource.PackageName2H1;
				this.PackageName2H1Bak = aSource.PackageName2H1Bak;
				this.PackageVersion2H1 = aSource.PackageVersion2H1;
				this.PackageVersion2H1Bak = aSource.PackageVersion2H1Bak;
				this.Appname3H1 = aSource.Appname3H1;
				this.Appname3H1Bak = aSource.Appname3H1Bak;
				this.Pic3Img = aSource.Pic3Img;
				this.Pic3ImgBak = aSource.Pic3ImgBak;
				this.AndroiddownloadUrl3 = aSource.AndroiddownloadUrl3;
				this.AndroiddownloadUrl3Bak = aSource.AndroiddownloadUrl3Bak;
				this.PackageName3H1 = aSource.PackageName3H1;
				this.PackageName3H1Bak = aSource.PackageName3H1Bak;
				this.PackageVersion3H1 = aSource.PackageVersion3H1;
				this.PackageVersion3H1Bak = aSource.PackageVersion3H1Bak;
				this.Pause = aSource.Pause;
				this.PauseBak = aSource.PauseBak;
				this.Repeat = aSource.Repeat;
				this.RepeatBak = aSource.RepeatBak;
				// Strings are copied as references; because .NET strings are immutable, later
				// changes to the source's properties cannot alter this object's values.
				this.Reason = aSource.Reason;
				this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
				this.PhoneLibRelations = aSource.PhoneLibRelations;
				this.AppLibRelationsBak = aSource.AppLibRelationsBak;
				this.AppLibRelations = aSource.AppLibRelations;
				this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;
				this.ImageLibRelations = aSource.ImageLibRelations;
				// LastUpdateTime is taken from the source rather than set to now, so a copy keeps
				// the source's timestamp.
				this.LastUpdateTime = aSource.LastUpdateTime;
			}
		}

		#region Sql基础操作
		/// <summary>
		/// The SqlSet methods write the backing field directly, so they raise no PropertyChanged
		/// and bypass any derived override of the virtual property. Convert.ToInt64 returns 0 for
		/// null, throws InvalidCastException for DBNull.Value, parses strings using the current
		/// culture, and rounds floating values to even, e.g. 2.5 becomes 2 and 3.5 becomes 4.
		/// </summary>
		public virtual void SqlSetUUID(object value){
			this._uuid = Convert.ToInt64(value);
		}
		public virtual void SqlSetID(object value){
			this._id = Convert.ToInt64(value);
		}
		public virtual void SqlSetPlanUUID(object value){
			this._planUUID = Convert.ToInt64(value);
		}
		public virtual void SqlSetPlanID(object value){
			this._planID = Convert.ToInt64(value);
		}
		public virtual void SqlSetGroupUUID(object value){
			this._groupUUID = Convert.ToInt64(value);
		}
		public virtual void SqlSetGroupID(object value){
			this._groupID = Convert.ToInt64(value);
		}
		public virtual void SqlSetConflictsStatus(object value){
			// Convert.ToInt32 throws OverflowException when the value is outside the int range,
			// e.g. a boxed long 3000000000; a boxed long 5 converts to 5.
			this._conflictsStatus = Convert.ToInt32(value);
		}
		public virtual void SqlSetRepeatStatus(object value){
			this._repeatStatus = Convert.ToInt32(value);
		}
		public virtual void SqlSetOnlineStatus(object value){
			// This is an unboxing cast, not a conversion: value must be a boxed short exactly. A
			// boxed int 1 or a boxed byte throws InvalidCastException, and null throws
			// NullReferenceException. The short is then cast to the enum without any check that it
			// names a defined member.
			this._onlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(short)value;
		}
		public virtual void SqlSetLocalStatus(object value){
			// Convert.ToString returns an empty string for null and for DBNull.Value, so string
			// columns loaded from storage never end up null through this path.
			this._localStatus = Convert.ToString(value);
		}
		public virtual void SqlSetTag(object value){
			// Same unboxing rule as SqlSetOnlineStatus: only a boxed short is accepted, and the
			// value is not checked against the defined ETagType members.
			this._tag = (Editor.Domain.CommEnum.ETagType)(short)value;
		}
		public virtual void SqlSetTagBak(object value){
			this._tagBak = (Editor.Domain.CommEnum.ETagType)(short)value;
		}
		public virtual void SqlSetTitle(object value){
			this._title = Convert.ToString(value);
		}
		public virtual void SqlSetTitleBak(object value){
			this._titleBak = Convert.ToString(value);
		}
		public virtual void SqlSetShowUrl(object value){
			this._showUrl = Convert.ToString(value);
		}
		public virtual void SqlSetShowUrlBak(object value){
			this._showUrlBak = Convert.ToString(value);
		}
		public virtual void SqlSetTargetUrl(object value){
			this._targetUrl = Convert.ToString(value);
		}
		public virtual void SqlSetTargetUrlBak(object value){
			this._targetUrlBak = Convert.ToString(value);
		}
		public virtual void SqlSetAppname1H1(object value){
			this._appname1H1 = Convert.ToString(value);
		}
		public virtual void SqlSetAppname1H1Bak(object value){
			this._appname1H1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPic1Img(object value){
			this._pic1Img = Convert.ToString(value);
		}
		public virtual void SqlSetPic1ImgBak(object value){
			this._pic1ImgBak = Convert.ToString(value);
		}
		public virtual void SqlSetAndroiddownloadUrl1(object value){
			this._androiddownloadUrl1 = Convert.ToString(value);
		}
		public virtual void SqlSetAndroiddownloadUrl1Bak(object value){
			this._androiddownloadUrl1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPackageName1H1(object value){
			this._packageName1H1 = Convert.ToString(value);
		}
		public virtual void SqlSetPackageName1H1Bak(object value){
			this._packageName1H1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPackageVersion1H1(object value){
			this._packageVersion1H1 = Convert.ToString(value);
		}
		public virtual void SqlSetPackageVersion1H1Bak(object value){
			this._packageVersion1H1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetAppname2H1(object value){
			this._appname2H1 = Convert.ToString(value);
		}
		public virtual void SqlSetAppname2H1Bak(object value){
			this._appname2H1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPic2Img(object value){
			this._pic2Img = Convert.ToString(value);
		}
		public virtual void SqlSetPic2ImgBak(object value){
			this._pic2ImgBak = Convert.ToString(value);
		}
		public virtual void SqlSetAndroiddownloadUrl2(object value){
			this._androiddownloadUrl2 = Convert.ToString(value);
		}
		public virtual void SqlSetAndroiddownloadUrl2Bak(object value){
			this._androiddownloadUrl2Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPackageName2H1(object value){
			this._packageName2H1 = Convert.ToString(value);
		}
		public virtual void SqlSetPackageName2H1Bak(object value){
			this._packageName2H1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPackageVersion2H1(object value){
			this._packageVersion2H1 = Convert.ToString(value);
		}
		public virtual void SqlSetPackageVersion2H1Bak(object value){
			this._packageVersion2H1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetAppname3H1(object value){
			this._appname3H1 = Convert.ToString(value);
		}
		public virtual void SqlSetAppname3H1Bak(object value){
			this._appname3H1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPic3Img(object value){
			this._pic3Img = Convert.ToString(value);
		}
		public virtual void SqlSetPic3ImgBak(object value){
			this._pic3ImgBak = Convert.ToString(value);
		}
		public virtual void SqlSetAndroiddownloadUrl3(object value){
			this._androiddownloadUrl3 = Convert.ToString(value);
		}
		public virtual void SqlSetAndroiddownloadUrl3Bak(object value){
			this._androiddownloadUrl3Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPackageName3H1(object value){
			this._packageName3H1 = Convert.ToString(value);
		}
		public virtual void SqlSetPackageName3H1Bak(object value){
			this._packageName3H1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPackageVersion3H1(object value){
			this._packageVersion3H1 = Convert.ToString(value);
		}
		public virtual void SqlSetPackageVersion3H1Bak(object value){
			this._packageVersion3H1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPause(object value){
			// Same boxed-short requirement as the other enum setters; a storage layer handing back
			// a different integer type makes this throw InvalidCastException.
			this._pause = (Editor.Domain.CommEnum.EPause)(short)value;
		}
		public virtual void SqlSetPauseBak(object value){
			this._pauseBak = (Editor.Domain.CommEnum.EPause)(short)value;
		}
		public virtual void SqlSetRepeat(object value){
			// Converted as a long to match the property; unlike the int columns above, values
			// beyond the int range load without overflow.
			this._repeat = Convert.ToInt64(value);
		}
		public virtual void SqlSetRepeatBak(object value){
			this._repeatBak = Convert.ToInt64(value);
		}
		public virtual void SqlSetReason(object value){
			this._reason = Convert.ToString(value);
		}
		public virtual void SqlSetPhoneLibRelationsBak(object value){
			this._phoneLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetPhoneLibRelations(object value){
			this._phoneLibRelations = Convert.ToString(value);
		}
		public virtual void SqlSetAppLibRelationsBak(object value){
			this._appLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetAppLibRelations(object value){
			this._appLibRelations = Convert.ToString(value);
		}
		public virtual void SqlSetImageLibRelationsBak(object value){
			this._imageLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetImageLibRelations(object value){
			this._imageLibRelations = Convert.ToString(value);
		}
		public virtual void SqlSetLastUpdateTime(object value){
			// Convert.ToDateTime returns DateTime.MinValue for null, throws InvalidCastException
			// for DBNull.Value, and parses strings using the current culture.
			this._lastUpdateTime = Convert.ToDateTime(value);
		}

		/// <summary>
		/// The SqlGet methods return the backing fields unchanged except for enum columns, and
		/// raise no events.
		/// </summary>
		public virtual long SqlGetUUID() {
			return _uuid;
		}
		public virtual long SqlGetID() {
			return _id;
		}
		public virtual long SqlGetPlanUUID() {
			return _planUUID;
		}
		public virtual long SqlGetPlanID() {
			return _planID;
		}
		public virtual long SqlGetGroupUUID() {
			return _groupUUID;
		}
		public virtual long SqlGetGroupID() {
			return _groupID;
		}
		public virtual int SqlGetConflictsStatus() {
			return _conflictsStatus;
		}
		public virtual int SqlGetRepeatStatus() {
			return _repeatStatus;
		}
		public virtual short SqlGetOnlineStatus() {
			// Returns the enum's numeric value as a short, the same type SqlSetOnlineStatus
			// unboxes, so a value read here and passed back as a boxed short restores the same
			// enum value, e.g. a value of 2 becomes short 2 and then the same value again.
			return (short)_onlineStatus;
		}
		public virtual string SqlGetLocalStatus() {
			return _localStatus;
		}
		public virtual short SqlGetTag() {
			return (short)_tag;
		}
		public virtual short SqlGetTagBak() {
			return (short)_tagBak;
		}
		public virtual string SqlGetTitle() {
			return _title;
		}
		public virtual string SqlGetTitleBak() {
			return _titleBak;
		}
		public virtual string SqlGetShowUrl() {
			return _showUrl;
		}
		public virtual string SqlGetShowUrlBak() {
			return _showUrlBak;
		}
		public virtual string SqlGetTargetUrl() {
			return _targetUrl;
		}
		public virtual string SqlGetTargetUrlBak() {
			return _targetUrlBak;
		}
		public virtual string SqlGetAppname1H1() {
			return _appname1H1;
		}
		public virtual string SqlGetAppname1H1Bak() {
			return _appname1H1Bak;
		}
		public virtual string SqlGetPic1Img() {
			return _pic1Img;
		}
		public virtual string SqlGetPic1ImgBak() {
			return _pic1ImgBak;
		}
		public virtual string SqlGetAndroiddownloadUrl1() {
			return _androiddownloadUrl1;
		}
		public virtual string SqlGetAndroiddownloadUrl1Bak() {
			return _androiddownloadUrl1Bak;
		}
		public virtual string SqlGetPackageName1H1() {
			return _packageName1H1;
		}
		public virtual string SqlGetPackageName1H1Bak() {
			return _packageName1H1Bak;
		}
		public virtual string SqlGetPackageVersion1H1() {
			return _packageVersion1H1;
		}
		public virtual string SqlGetPackageVersion1H1Bak() {
			return _packageVersion1H1Bak;
		}
		public virtual string SqlGetAppname2H1() {
			return _appname2H1;
		}
		public virtual string SqlGetAppname2H1Bak() {
			return _appname2H1Bak;
		}
		public virtual string SqlGetPic2Img() {
			return _pic2Img;
		}
		public virtual string SqlGetPic2ImgBak() {
			return _pic2ImgBak;
		}
		public virtual string SqlGetAndroiddownloadUrl2() {
			return _androiddownloadUrl2;
		}
		public virtual string SqlGetAndroiddownloadUrl2Bak() {
			return _androiddownloadUrl2Bak;
		}
		public virtual string SqlGetPackageName2H1() {
			return _packageName2H1;
		}
		public virtual string SqlGetPackageName2H1Bak() {
			return _packageName2H1Bak;
		}
		public virtual string SqlGetPackageVersion2H1() {
			return _packageVersion2H1;
		}
		public virtual string SqlGetPackageVersion2H1Bak() {
			return _packageVersion2H1Bak;
		}
		public virtual string SqlGetAppname3H1() {
			return _appname3H1;
		}
		public virtual string SqlGetAppname3H1Bak() {
			return _appname3H1Bak;
		}
		public virtual string SqlGetPic3Img() {
			return _pic3Img;
		}
		public virtual string SqlGetPic3ImgBak() {
			return _pic3ImgBak;
		}
		public virtual string SqlGetAndroiddownloadUrl3() {
			return _androiddownloadUrl3;
		}
		public virtual string SqlGetAndroiddownloadUrl3Bak() {
			return _androiddownloadUrl3Bak;
		}
		public virtual string SqlGetPackageName3H1() {
			return _packageName3H1;
		}
		public virtual string SqlGetPackageName3H1Bak() {
			return _packageName3H1Bak;
		}
		public virtual string SqlGetPackageVersion3H1() {
			return _packageVersion3H1;
		}
		public virtual string SqlGetPackageVersion3H1Bak() {
			return _packageVersion3H1Bak;
		}
		public virtual short SqlGetPause() {
			return (short)_pause;
		}
		public virtual short SqlGetPauseBak() {
			return (short)_pauseBak;
		}
		public virtual long SqlGetRepeat() {
			return _repeat;
		}
		public virtual long SqlGetRepeatBak() {
			return _repeatBak;
		}
		public virtual string SqlGetReason() {
			return _reason;
		}
		public virtual string SqlGetPhoneLibRelationsBak() {
			return _phoneLibRelationsBak;
		}
		public virtual string SqlGetPhoneLibRelations() {
			return _phoneLibRelations;
		}
		public virtual string SqlGetAppLibRelationsBak() {
			return _appLibRelationsBak;
		}
		public virtual string SqlGetAppLibRelations() {
			return _appLibRelations;
		}
		public virtual string SqlGetImageLibRelationsBak() {
			return _imageLibRelationsBak;
		}
		public virtual string SqlGetImageLibRelations() {
			return _imageLibRelations;
		}
		public virtual DateTime SqlGetLastUpdateTime() {
			return _lastUpdateTime;
		}
		#endregion

		public JW_SeniorAndroidMulti()
		{
			// Assigned explicitly rather than left at the default, so OnlineStatus starts at the
			// named None member whatever numeric value None has.
			OnlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;
			// Every string property is set to an empty string here, so a new object has no null
			// strings; only Copy or a property assignment can later introduce null, since the
			// SqlSet methods turn null into an empty string.
			LocalStatus = string.Empty;
			Title = string.Empty;
			TitleBak = string.Empty;
			ShowUrl = string.Empty;
			ShowUrlBak = string.Empty;
			TargetUrl = string.Empty;
			TargetUrlBak = string.Empty;
			Appname1H1 = string.Empty;
			Appname1H1Bak = string.Empty;
			Pic1Img = string.Empty;
			Pic1ImgBak = string.Empty;
			AndroiddownloadUrl1 = string.Empty;
			AndroiddownloadUrl1Bak = string.Empty;
			PackageName1H1 = string.Empty;
			PackageName1H1Bak = string.Empty;
			PackageVersion1H1 = string.Empty;
			PackageVersion1H1Bak = string.Empty;
			Appname2H1 = string.Empty;
			Appname2H1Bak = string.Empty;
			Pic2Img = string.Empty;
			Pic2ImgBak = string.Empty;
			AndroiddownloadUrl2 = string.Empty;
			AndroiddownloadUrl2Bak = string.Empty;
			PackageName2H1 = string.Empty;
			PackageName2H1Bak = string.Empty;
			PackageVersion2H1 = string.Empty;
			PackageVersion2H1Bak = string.Empty;
			Appname3H1 = string.Empty;
			Appname3H1Bak = string.Empty;
			Pic3Img = string.Empty;
			Pic3ImgBak = string.Empty;
			AndroiddownloadUrl3 = string.Empty;
			AndroiddownloadUrl3Bak = string.Empty;
			PackageName3H1 = string.Empty;
			PackageName3H1Bak = string.Empty;
			PackageVersion3H1 = string.Empty;
			PackageVersion3H1Bak = string.Empty;
			Reason = string.Empty;
			PhoneLibRelationsBak = string.Empty;
			PhoneLibRelations = string.Empty;
			AppLibRelationsBak = string.Empty;
			AppLibRelations = string.Empty;
			ImageLibRelationsBak = string.Empty;
			ImageLibRelations = string.Empty;
			// Taken once at construction from the local clock; objects filled by
			// SqlSetLastUpdateTime or Copy afterwards replace this value.
			LastUpdateTime = System.DateTime.Now;
		}
		}
	}
