/*
 * Holds one row of the JWDB_SeniorHotspotGuide table as an object that both a bound UI and the
 * data layer can use. Each public property wraps one private field and raises PropertyChanged on
 * every write. Copy moves every value from another instance through those properties, so listeners
 * hear about each change. The SqlSet methods fill fields straight from loosely typed column values
 * and raise no events. The SqlGet methods hand values back, with enums turned into short so the
 * same value can be fed back through SqlSet unchanged.
 */
using System;
using System.ComponentModel;
using Editor.Domain.CommEnum;
using System.Windows;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 高级热点
    /// </summary>
 
    public partial class JW_SeniorHotspotGuide : INotifyPropertyChanged 
    {

        /// <summary>
        /// PhoneLib Relations Bak
        /// </summary>
        public virtual string PhoneLibRelationsBak
        {
            // Returns the field as stored. The constructor starts it as an empty string, but the
            // setter accepts null, so callers that concatenate or compare this value should not
            // assume it is non-null.
            get { return _phoneLibRelationsBak; }
            // The setter raises PropertyChanged on every assignment, even when the new value
            // equals the old one, so writing the same text twice notifies twice. The literal
            // passed must match the property name exactly, because binding listeners compare that
            // string; renaming the property without this literal silently stops updates.
            set { _phoneLibRelationsBak = value; NotifyPropertyChanged("PhoneLibRelationsBak"); }
        }
        
        /// <summary>
        /// PhoneLib Relations
        /// </summary>
        public virtual string PhoneLibRelations
        {
            get { return _phoneLibRelations; }
            // The relation list is kept as one opaque string; nothing in this class splits,
            // validates or normalises it, so its format is whatever the writer supplied and is
            // passed through unchanged to SqlGetPhoneLibRelations.
            set { _phoneLibRelations = value; NotifyPropertyChanged("PhoneLibRelations"); }
        }
        
        /// <summary>
        /// AppLib Relations Bak
        /// </summary>
        public virtual string AppLibRelationsBak
        {
            get { return _appLibRelationsBak; }
            // Writing the Bak value does not touch AppLibRelations, and writing AppLibRelations
            // does not touch this one; the two are independent fields that only travel together in
            // Copy and the Sql methods.
            set { _appLibRelationsBak = value; NotifyPropertyChanged("AppLibRelationsBak"); }
        }
        
        /// <summary>
        /// AppLib Relations
        /// </summary>
        public virtual string AppLibRelations
        {
            get { return _appLibRelations; }
            // Like the other relation strings, this value is stored verbatim; an empty string and
            // null are different states here, since the setter does not turn null into empty.
            set { _appLibRelations = value; NotifyPropertyChanged("AppLibRelations"); }
        }
        
        /// <summary>
        /// ImageLib Relations Bak
        /// </summary>
        public virtual string ImageLibRelationsBak
        {
            get { return _imageLibRelationsBak; }
            set { _imageLibRelationsBak = value; NotifyPropertyChanged("ImageLibRelationsBak"); }
        }
        
        /// <summary>
        /// ImageLib Relations
        /// </summary>
        public virtual string ImageLibRelations
        {
            get { return _imageLibRelations; }
            // Changing this string raises exactly one notification named ImageLibRelations; any
            // derived display text elsewhere must listen for this name to refresh.
            set { _imageLibRelations = value; NotifyPropertyChanged("ImageLibRelations"); }
        }
        
        /// <summary>
        /// LastUpdateTime
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            // The timestamp is not updated automatically when other properties change; it only
            // moves when something assigns it here, loads it through SqlSetLastUpdateTime, or
            // copies it in Copy. A new instance carries the local time at which the constructor
            // ran.
            get { return _lastUpdateTime; }
            set { _lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); }
        }

     
  
        #region 属性...

        /// <summary>
        /// UUID
        /// </summary>
        public virtual long UUID
        {
            get { return _uuid; }
            // UUID backs the single column listed in Primarykey. A fresh instance holds 0 here,
            // because the constructor leaves this field at its default, so a caller must assign it
            // before the row can be told apart from other new rows.
            set { _uuid = value; NotifyPropertyChanged("UUID"); }
        }
        
        /// <summary>
        /// ID
        /// </summary>
        public virtual long ID
        {
            get { return _id; }
            // Like UUID, ID starts at 0 and has no range check; negative or zero values are stored
            // as given.
            set { _id = value; NotifyPropertyChanged("ID"); }
        }
        
        /// <summary>
        /// 作业UUID
        /// </summary>
        public virtual long PlanUUID
        {
            get { return _planUUID; }
            // The owning plan is referenced by both this UUID and PlanID below; the class keeps
            // them separately and never checks that they point at the same plan.
            set { _planUUID = value; NotifyPropertyChanged("PlanUUID"); }
        }
        
        /// <summary>
        /// 作业ID
        /// </summary>
        public virtual long PlanID
        {
            get { return _planID; }
            set { _planID = value; NotifyPropertyChanged("PlanID"); }
        }
        
        /// <summary>
        /// 目标库分组UUID
        /// </summary>
        public virtual long GroupUUID
        {
            get { return _groupUUID; }
            // GroupUUID and GroupID are independent longs; setting one leaves the other as it was.
            set { _groupUUID = value; NotifyPropertyChanged("GroupUUID"); }
        }
        
        /// <summary>
        /// 目标库分组ID
        /// </summary>
        public virtual long GroupID
        {
            get { return _groupID; }
            set { _groupID = value; NotifyPropertyChanged("GroupID"); }
        }
        
        /// <summary>
        /// 冲突状态
        /// </summary>
        public virtual int ConflictsStatus
        {
            get { return _conflictsStatus; }
            // Any int is accepted, with no mapping to named states in this class; the meaning of
            // each number is decided by the code that reads it.
            set { _conflictsStatus = value; NotifyPropertyChanged("ConflictsStatus"); }
        }
        
        /// <summary>
        /// ID重复状态
        /// </summary>
        public virtual int RepeatStatus
        {
            get { return _repeatStatus; }
            // RepeatStatus is an int, while Repeat further down is a long with its own Bak; the
            // two are separate fields despite the similar names.
            set { _repeatStatus = value; NotifyPropertyChanged("RepeatStatus"); }
        }
        
        /// <summary>
        /// 上线状态
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            get { return _onlineStatus; }
            // The constructor sets EOnlineStatus.None. Because C# enum casts are unchecked, the
            // setter also accepts numeric values with no named member, and they are stored and
            // persisted unchanged.
            set { _onlineStatus = value; NotifyPropertyChanged("OnlineStatus"); }
        }
        
        /// <summary>
        /// 本地编辑状态
        /// </summary>
        public virtual string LocalStatus
        {
            get { return _localStatus; }
            // LocalStatus has no Bak counterpart, so Copy and the Sql methods move only this
            // single value for it.
            set { _localStatus = value; NotifyPropertyChanged("LocalStatus"); }
        }
        
        /// <summary>
        /// 热点类型
        /// </summary>
        public virtual ETagType Tag
        {
            get { return _tag; }
            // Tag is an enum stored through SqlGetTag as a short; changing it here does not update
            // TagBak.
            set { _tag = value; NotifyPropertyChanged("Tag"); }
        }
        
        /// <summary>
        /// Tag Bak
        /// </summary>
        public virtual ETagType TagBak
        {
            get { return _tagBak; }
            // TagBak keeps its own value; nothing in this class copies Tag into it or compares the
            // two.
            set { _tagBak = value; NotifyPropertyChanged("TagBak"); }
        }
        
        /// <summary>
        /// 资料标题
        /// </summary>
        public virtual string Title
        {
            get { return _title; }
            // Title and TitleBak are separate strings; this class never derives one from the
            // other.
            set { _title = value; NotifyPropertyChanged("Title"); }
        }
        
        /// <summary>
        /// 修改操作标题
        /// </summary>
        public virtual string TitleBak
        {
            get { return _titleBak; }
            // The Bak string starts empty from the constructor and only changes through this
            // setter, Copy or SqlSetTitleBak.
            set { _titleBak = value; NotifyPropertyChanged("TitleBak"); }
        }
        
        /// <summary>
        /// 图标图片名
        /// </summary>
        public virtual string PicImg
        {
            get { return _picImg; }
            set { _picImg = value; NotifyPropertyChanged("PicImg"); }
        }
        
        /// <summary>
        /// 修改操作图标图片名
        /// </summary>
        public virtual string PicImgBak
        {
            get { return _picImgBak; }
            set { _picImgBak = value; NotifyPropertyChanged("PicImgBak"); }
        }
        
        /// <summary>
        /// 描述
        /// </summary>
        public virtual string DescText
        {
            get { return _descText; }
            set { _descText = value; NotifyPropertyChanged("DescText"); }
        }
        
        /// <summary>
        /// 修改操作描述
        /// </summary>
        public virtual string DescTextBak
        {
            get { return _descTextBak; }
            set { _descTextBak = value; NotifyPropertyChanged("DescTextBak"); }
        }
        
        /// <summary>
        /// 显示URL，设备和成图通用
        /// </summary>
        public virtual string ShowUrl
        {
            get { return _showUrl; }
            set { _showUrl = value; NotifyPropertyChanged("ShowUrl"); }
        }
        
        /// <summary>
        /// 修改显示操作URL
        /// </summary>
        public virtual string ShowUrlBak
        {
            get { return _showUrlBak; }
            set { _showUrlBak = value; NotifyPropertyChanged("ShowUrlBak"); }
        }
        
        /// <summary>
        /// 目标URL，设备和成图通用
        /// </summary>
        public virtual string TargetUrl
        {
            get { return _targetUrl; }
            set { _targetUrl = value; NotifyPropertyChanged("TargetUrl"); }
        }
        
        /// <summary>
        /// 修改目标操作URL
        /// </summary>
        public virtual string TargetUrlBak
        {
            get { return _targetUrlBak; }
            set { _targetUrlBak = value; NotifyPropertyChanged("TargetUrlBak"); }
        }
        
        /// <summary>
        /// H11
        /// </summary>
        public virtual string H11
        {
            get { return _h11; }
            // H11, SubpathText11 to 13 and TargetUrl1 form the first of three parallel groups; the
            // 2x and 3x groups repeat the same shape, each value paired with a Bak field.
            set { _h11 = value; NotifyPropertyChanged("H11"); }
        }
        
        /// <summary>
        /// 修改操作H11
        /// </summary>
        public virtual string H11Bak
        {
            get { return _h11Bak; }
            set { _h11Bak = value; NotifyPropertyChanged("H11Bak"); }
        }
        
        /// <summary>
        /// 副标题11
        /// </summary>
        public virtual string SubpathText11
        {
            get { return _subpathText11; }
            // Each subtitle notifies under its own name only; a view that shows the whole group
            // must listen for all of the names in the group.
            set { _subpathText11 = value; NotifyPropertyChanged("SubpathText11"); }
        }
        
        /// <summary>
        /// 副标题11Bak
        /// </summary>
        public virtual string SubpathText11Bak
        {
            get { return _subpathText11Bak; }
            set { _subpathText11Bak = value; NotifyPropertyChanged("SubpathText11Bak"); }
        }
        
        /// <summary>
        /// 副标题12
        /// </summary>
        public virtual string SubpathText12
        {
            get { return _subpathText12; }
            set { _subpathText12 = value; NotifyPropertyChanged("SubpathText12"); }
        }
        
        /// <summary>
        /// 副标题12修改操作
        /// </summary>
        public virtual string SubpathText12Bak
        {
            get { return _subpathText12Bak; }
            set { _subpathText12Bak = value; NotifyPropertyChanged("SubpathText12Bak"); }
        }
        
        /// <summary>
        /// 副标题13
        /// </summary>
        public virtual string SubpathText13
        {
            get { return _subpathText13; }
            set { _subpathText13 = value; NotifyPropertyChanged("SubpathText13"); }
        }
        
        /// <summary>
        /// 副标题13修改操作
        /// </summary>
        public virtual string SubpathText13Bak
        {
            get { return _subpathText13Bak; }
            set { _subpathText13Bak = value; NotifyPropertyChanged("SubpathText13Bak"); }
        }
        
        /// <summary>
        /// 目标URL1
        /// </summary>
        public virtual string TargetUrl1
        {
            get { return _targetUrl1; }
            // TargetUrl1 closes the first group; like TargetUrl and ShowUrl it is plain text with
            // no URL validation here.
            set { _targetUrl1 = value; NotifyPropertyChanged("TargetUrl1"); }
        }
        
        /// <summary>
        /// 目标URL1修改操作
        /// </summary>
        public virtual string TargetUrl1Bak
        {
            get { return _targetUrl1Bak; }
            set { _targetUrl1Bak = value; NotifyPropertyChanged("TargetUrl1Bak"); }
        }
        
        /// <summary>
        /// H21
        /// </summary>
        public virtual string H21
        {
            get { return _h21; }
            // Start of the second group, built the same way as H11 and its subtitles.
            set { _h21 = value; NotifyPropertyChanged("H21"); }
        }
        
        /// <summary>
        /// 修改操作H21
        /// </summary>
        public virtual string H21Bak
        {
            get { return _h21Bak; }
            set { _h21Bak = value; NotifyPropertyChanged("H21Bak"); }
        }
        
        /// <summary>
        /// 副标题21
        /// </summary>
        public virtual string SubpathText21
        {
            get { return _subpathText21; }
            set { _subpathText21 = value; NotifyPropertyChanged("SubpathText21"); }
        }
        
        /// <summary>
        /// 副标题21修改操作
        /// </summary>
        public virtual string SubpathText21Bak
        {
            get { return _subpathText21Bak; }
            set { _subpathText21Bak = value; NotifyPropertyChanged("SubpathText21Bak"); }
        }
        
        /// <summary>
        /// 副标题22
        /// </summary>
        public virtual string SubpathText22
        {
            get { return _subpathText22; }
            set { _subpathText22 = value; NotifyPropertyChanged("SubpathText22"); }
        }
        
        /// <summary>
        /// 副标题22修改操作
        /// </summary>
        public virtual string SubpathText22Bak
        {
            get { return _subpathText22Bak; }
            set { _subpathText22Bak = value; NotifyPropertyChanged("SubpathText22Bak"); }
        }
        
        /// <summary>
        /// 副标题23
        /// </summary>
        public virtual string SubpathText23
        {
            get { return _subpathText23; }
            set { _subpathText23 = value; NotifyPropertyChanged("SubpathText23"); }
        }
        
        /// <summary>
        /// 副标题3修改操作
        /// </summary>
        public virtual string SubpathText23Bak
        {
            get { return _subpathText23Bak; }
            set { _subpathText23Bak = value; NotifyPropertyChanged("SubpathText23Bak"); }
        }
        
        /// <summary>
        /// 目标URL2
        /// </summary>
        public virtual string TargetUrl2
        {
            get { return _targetUrl2; }
            // TargetUrl2 closes the second group and has its own TargetUrl2Bak field.
            set { _targetUrl2 = value; NotifyPropertyChanged("TargetUrl2"); }
        }
        
        /// <summary>
        /// 目标URL2修改操作
        /// </summary>
        public virtual string TargetUrl2Bak
        {
            get { return _targetUrl2Bak; }
            set { _targetUrl2Bak = value; NotifyPropertyChanged("TargetUrl2Bak"); }
        }
        
        /// <summary>
        /// H31
        /// </summary>
        public virtual string H31
        {
            get { return _h31; }
            // Start of the third group; its Bak property carries a shorter existing description,
            // but it is built the same way as H11Bak and H21Bak.
            set { _h31 = value; NotifyPropertyChanged("H31"); }
        }
        
        /// <summary>
        /// 修改操作
        /// </summary>
        public virtual string H31Bak
        {
            get { return _h31Bak; }
            set { _h31Bak = value; NotifyPropertyChanged("H31Bak"); }
        }
        
        /// <summary>
        /// 副标题31
        /// </summary>
        public virtual string SubpathText31
        {
            get { return _subpathText31; }
            set { _subpathText31 = value; NotifyPropertyChanged("SubpathText31"); }
        }
        
        /// <summary>
        /// 副标题31修改操作
        /// </summary>
        public virtual string SubpathText31Bak
        {
            get { return _subpathText31Bak; }
            set { _subpathText31Bak = value; NotifyPropertyChanged("SubpathText31Bak"); }
        }
        
        /// <summary>
        /// 副标题32
        /// </summary>
        public virtual string SubpathText32
        {
            get { return _subpathText32; }
            set { _subpathText32 = value; NotifyPropertyChanged("SubpathText32"); }
        }
        
        /// <summary>
        /// 副标题32修改操作
        /// </summary>
        public virtual string SubpathText32Bak
        {
            get { return _subpathText32Bak; }
            set { _subpathText32Bak = value; NotifyPropertyChanged("SubpathText32Bak"); }
        }
        
        /// <summary>
        /// 副标题33
        /// </summary>
        public virtual string SubpathText33
        {
            get { return _subpathText33; }
            set { _subpathText33 = value; NotifyPropertyChanged("SubpathText33"); }
        }
        
        /// <summary>
        /// 副标题33修改操作
        /// </summary>
        public virtual string SubpathText33Bak
        {
            get { return _subpathText33Bak; }
            set { _subpathText33Bak = value; NotifyPropertyChanged("SubpathText33Bak"); }
        }
        
        /// <summary>
        /// 目标URL3
        /// </summary>
        public virtual string TargetUrl3
        {
            get { return _targetUrl3; }
            // TargetUrl3 closes the third and last numbered group.
            set { _targetUrl3 = value; NotifyPropertyChanged("TargetUrl3"); }
        }
        
        /// <summary>
        /// 目标URL3修改操作
        /// </summary>
        public virtual string TargetUrl3Bak
        {
            get { return _targetUrl3Bak; }
            set { _targetUrl3Bak = value; NotifyPropertyChanged("TargetUrl3Bak"); }
        }
        
        /// <summary>
        /// 是否指示暂停热点
        /// </summary>
        public virtual EPause Pause
        {
            get { return _pause; }
            // Pause holds an EPause value; as with the other enums, undefined numeric values are
            // kept as given.
            set { _pause = value; NotifyPropertyChanged("Pause"); }
        }
        
        /// <summary>
        /// Pause Bak
        /// </summary>
        public virtual EPause PauseBak
        {
            get { return _pauseBak; }
            // PauseBak is written only through this setter, Copy or SqlSetPauseBak; it never
            // follows Pause on its own.
            set { _pauseBak = value; NotifyPropertyChanged("PauseBak"); }
        }
        
        /// <summary>
        /// 暂停时间
        /// </summary>
        public virtual long Repeat
        {
            get { return _repeat; }
            // Repeat is a plain long with no unit conversion or range check; 0 is simply the
            // default of a new instance.
            set { _repeat = value; NotifyPropertyChanged("Repeat"); }
        }
        
        /// <summary>
        /// Repeat Bak
        /// </summary>
        public virtual long RepeatBak
        {
            get { return _repeatBak; }
            set { _repeatBak = value; NotifyPropertyChanged("RepeatBak"); }
        }
        
        /// <summary>
        /// 准继原因
        /// </summary>
        public virtual string Reason
        {
            get { return _reason; }
            // Reason has no Bak counterpart, unlike most text fields in this row.
            set { _reason = value; NotifyPropertyChanged("Reason"); }
        }
        #endregion    
        
        /// <summary>
        /// The event stays null until someone subscribes, which is why NotifyPropertyChanged tests
        /// it before raising.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;         
        /// <summary>
        /// Public, so other code can raise a change for any name, including names that are not
        /// properties of this class. By the usual INotifyPropertyChanged convention, an empty or
        /// null name tells listeners that all properties may have changed.
        /// </summary>
        public void NotifyPropertyChanged(String info)
        { 
            // With no subscribers the call does nothing, so objects built and filled by the data
            // layer pay no cost for notifications nobody hears.
            if (PropertyChanged != null)
            {
                // Handlers run synchronously on the calling thread with this object as sender. If
                // a handler throws, the exception reaches the setter's caller; the field has
                // already been written by then, because every setter stores the value before
                // notifying.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }    

        /// <summary>
        /// 设置数值
        /// </summary>
        public virtual void Copy(JW_SeniorHotspotGuide aSource)
        {
            // A null source makes Copy a no-op: no field changes and no notification is raised.
            if (aSource != null) 
            {
                // UUID is copied first, so handlers reacting to this first notification see the
                // new identity while every other property still holds the old row's values. Code
                // that listens during Copy must not assume the object is consistent until the last
                // assignment has run.
                UUID = aSource.UUID; 
                // Every assignment goes through a property setter, so Copy raises 64
                // PropertyChanged notifications, one per field, whether or not the value actually
                // differs.
                ID = aSource.ID; 
                PlanUUID = aSource.PlanUUID; 
                PlanID = aSource.PlanID; 
                GroupUUID = aSource.GroupUUID; 
                GroupID = aSource.GroupID; 
                ConflictsStatus = aSource.ConflictsStatus; 
                RepeatStatus = aSource.RepeatStatus; 
                // The enum is copied as is; no cast through short happens here, so any numeric
                // value the source holds is carried over.
                OnlineStatus = aSource.OnlineStatus; 
                // Strings are immutable in .NET, so sharing the source's string references leaves
                // the two objects fully independent; changing one later cannot alter the other.
                LocalStatus = aSource.LocalStatus; 
                Tag = aSource.Tag; 
                // Bak values are copied next to their main values, so after Copy both the current
                // and Bak sides match the source.
                TagBak = aSource.TagBak; 
                Title = aSource.Title; 
                TitleBak = aSource.TitleBak; 
                PicImg = aSource.PicImg; 
                PicImgBak = aSource.PicImgBak; 
                DescText = aSource.DescText; 
                DescTextBak = aSource.DescTextBak; 
                ShowUrl = aSource.ShowUrl; 
                ShowUrlBak = aSource.ShowUrlBak; 
                TargetUrl = aSource.TargetUrl; 
                TargetUrlBak = aSource.TargetUrlBak; 
                // The three numbered groups are copied in order, group one first, each value
                // followed by its Bak.
                H11 = aSource.H11; 
                H11Bak = aSource.H11Bak; 
                SubpathText11 = aSource.SubpathText11; 
                SubpathText11Bak = aSource.SubpathText11Bak; 
                SubpathText12 = aSource.SubpathText12; 
                SubpathText12Bak = aSource.SubpathText12Bak; 
                SubpathText13 = aSource.SubpathText13; 
                SubpathText13Bak = aSource.SubpathText13Bak; 
                TargetUrl1 = aSource.TargetUrl1; 
                TargetUrl1Bak = aSource.TargetUrl1Bak; 
                H21 = aSource.H21; 
                H21Bak = aSource.H21Bak; 
                SubpathText21 = aSource.SubpathText21; 
                SubpathText21Bak = aSource.SubpathText21Bak; 
                SubpathText22 = aSource.SubpathText22; 
                SubpathText22Bak = aSource.SubpathText22Bak; 
                SubpathText23 = aSource.SubpathText23; 
                SubpathText23Bak = aSource.SubpathText23Bak; 
                TargetUrl2 = aSource.TargetUrl2; 
                TargetUrl2Bak = aSource.TargetUrl2Bak; 
                H31 = aSource.H31; 
                H31Bak = aSource.H31Bak; 
                SubpathText31 = aSource.SubpathText31; 
                SubpathText31Bak = aSource.SubpathText31Bak; 
                SubpathText32 = aSource.SubpathText32; 
                SubpathText32Bak = aSource.SubpathText32Bak; 
                SubpathText33 = aSource.SubpathText33; 
                SubpathText33Bak = aSource.SubpathText33Bak; 
                TargetUrl3 = aSource.TargetUrl3; 
                TargetUrl3Bak = aSource.TargetUrl3Bak; 
                // Pause and PauseBak are copied as enums through their properties, raising two
                // notifications.
                Pause = aSource.Pause; 
                PauseBak = aSource.PauseBak; 
                Repeat = aSource.Repeat; 
                RepeatBak = aSource.RepeatBak; 
                // Reason is copied on its own, since it has no Bak field.
                Reason = aSource.Reason; 
                // The relation strings are copied Bak first, then the main value, in the same
                // order as their properties are declared.
                PhoneLibRelationsBak = aSource.PhoneLibRelationsBak; 
                PhoneLibRelations = aSource.PhoneLibRelations; 
                AppLibRelationsBak = aSource.AppLibRelationsBak; 
                AppLibRelations = aSource.AppLibRelations; 
                ImageLibRelationsBak = aSource.ImageLibRelationsBak; 
                ImageLibRelations = aSource.ImageLibRelations; 
                // The source's timestamp is kept, not refreshed, so after Copy this object reports
                // when the source was last updated. If a handler threw during an earlier
                // assignment, Copy stops there and this line and the ones before it that were not
                // reached keep their old values.
                LastUpdateTime = aSource.LastUpdateTime; 
            }
        }

        #region Sql值设置和获取函数.
        /// <summary>
        /// 设置UUID的Value
        /// </summary>
        public virtual void SqlSetUUID(Object value)
        {
            // The Sql setters write the field directly and raise no PropertyChanged, so filling an
            // object from a data reader does not notify a bound view. Convert.ToInt64 returns 0
            // for null, throws InvalidCastException for DBNull.Value, and parses strings with the
            // current culture, so "42" becomes 42.
            _uuid = Convert.ToInt64(value);
        }
        
        /// <summary>
        /// 设置ID的Value
        /// </summary>
        public virtual void SqlSetID(Object value)
        {
            // For a boxed decimal or double, Convert.ToInt64 rounds to the nearest even integer:
            // 12.5 gives 12 and 13.5 gives 14, rather than truncating.
            _id = Convert.ToInt64(value);
        }
        
        /// <summary>
        /// 设置作业UUID的Value
        /// </summary>
        public virtual void SqlSetPlanUUID(Object value)
        {
            // A string that is not a whole number, such as "4.2" or "abc", makes Convert.ToInt64
            // throw FormatException, leaving the field unchanged.
            _planUUID = Convert.ToInt64(value);
        }
        
        /// <summary>
        /// 设置作业ID的Value
        /// </summary>
        public virtual void SqlSetPlanID(Object value)
        {
            _planID = Convert.ToInt64(value);
        }
        
        /// <summary>
        /// 设置目标库分组UUID的Value
        /// </summary>
        public virtual void SqlSetGroupUUID(Object value)
        {
            // A boxed ulong larger than long.MaxValue makes Convert.ToInt64 throw
            // OverflowException, and the field keeps its previous value.
            _groupUUID = Convert.ToInt64(value);
        }
        
        /// <summary>
        /// 设置目标库分组ID的Value
        /// </summary>
        public virtual void SqlSetGroupID(Object value)
        {
            _groupID = Convert.ToInt64(value);
        }
        
        /// <summary>
        /// 设置冲突状态的Value
        /// </summary>
        public virtual void SqlSetConflictsStatus(Object value)
        {
            // Convert.ToInt32 narrows the column value: a boxed long of 3000000000 exceeds
            // int.MaxValue and throws OverflowException, while a boxed long of 5 becomes 5.
            _conflictsStatus = Convert.ToInt32(value);
        }
        
        /// <summary>
        /// 设置ID重复状态的Value
        /// </summary>
        public virtual void SqlSetRepeatStatus(Object value)
        {
            // Rounding follows the same rule as the long setters: a boxed double 2.5 becomes 2 and
            // 3.5 becomes 4.
            _repeatStatus = Convert.ToInt32(value);
        }
        
        /// <summary>
        /// 设置上线状态的Value
        /// </summary>
        public virtual void SqlSetOnlineStatus(Object value)
        {
            // This is an unboxing cast, not a conversion: only a boxed Int16 gets through. A boxed
            // int of 1 throws InvalidCastException, null throws NullReferenceException and
            // DBNull.Value throws InvalidCastException, so the column must be read as a short.
            _onlineStatus = (EOnlineStatus)(short)value;
        }
        
        /// <summary>
        /// 设置本地编辑状态的Value
        /// </summary>
        public virtual void SqlSetLocalStatus(Object value)
        {
            // Convert.ToString turns both null and DBNull.Value into an empty string, so text
            // fields loaded through SqlSet are never null, unlike values written through the
            // public setters.
            _localStatus = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置热点类型的Value
        /// </summary>
        public virtual void SqlSetTag(Object value)
        {
            // Same unboxing rule as SqlSetOnlineStatus: a boxed short 2 is stored as (ETagType)2,
            // whereas the same number boxed as an int throws InvalidCastException.
            _tag = (ETagType)(short)value;
        }
        
        /// <summary>
        /// 设置Tag Bak的Value
        /// </summary>
        public virtual void SqlSetTagBak(Object value)
        {
            // TagBak is loaded independently of Tag; a failing cast here leaves Tag, if already
            // loaded, untouched.
            _tagBak = (ETagType)(short)value;
        }
        
        /// <summary>
        /// 设置资料标题的Value
        /// </summary>
        public virtual void SqlSetTitle(Object value)
        {
            // Non-string values are turned into text with Convert.ToString, so a number passed
            // here is stored in its current-culture text form.
            _title = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置修改操作标题的Value
        /// </summary>
        public virtual void SqlSetTitleBak(Object value)
        {
            _titleBak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置图标图片名的Value
        /// </summary>
        public virtual void SqlSetPicImg(Object value)
        {
            _picImg = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置修改操作图标图片名的Value
        /// </summary>
        public virtual void SqlSetPicImgBak(Object value)
        {
            _picImgBak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置描述的Value
        /// </summary>
        public virtual void SqlSetDescText(Object value)
        {
            _descText = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置修改操作描述的Value
        /// </summary>
        public virtual void SqlSetDescTextBak(Object value)
        {
            _descTextBak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置显示URL，设备和成图通用的Value
        /// </summary>
        public virtual void SqlSetShowUrl(Object value)
        {
            _showUrl = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置修改显示操作URL的Value
        /// </summary>
        public virtual void SqlSetShowUrlBak(Object value)
        {
            _showUrlBak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置目标URL，设备和成图通用的Value
        /// </summary>
        public virtual void SqlSetTargetUrl(Object value)
        {
            _targetUrl = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置修改目标操作URL的Value
        /// </summary>
        public virtual void SqlSetTargetUrlBak(Object value)
        {
            _targetUrlBak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置H11的Value
        /// </summary>
        public virtual void SqlSetH11(Object value)
        {
            // The numbered group fields load the same way as the other text columns, with null and
            // DBNull.Value both giving an empty string.
            _h11 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置修改操作H11的Value
        /// </summary>
        public virtual void SqlSetH11Bak(Object value)
        {
            _h11Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题11的Value
        /// </summary>
        public virtual void SqlSetSubpathText11(Object value)
        {
            _subpathText11 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题11Bak的Value
        /// </summary>
        public virtual void SqlSetSubpathText11Bak(Object value)
        {
            _subpathText11Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题12的Value
        /// </summary>
        public virtual void SqlSetSubpathText12(Object value)
        {
            _subpathText12 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题12修改操作的Value
        /// </summary>
        public virtual void SqlSetSubpathText12Bak(Object value)
        {
            _subpathText12Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题13的Value
        /// </summary>
        public virtual void SqlSetSubpathText13(Object value)
        {
            _subpathText13 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题13修改操作的Value
        /// </summary>
        public virtual void SqlSetSubpathText13Bak(Object value)
        {
            _subpathText13Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置目标URL1的Value
        /// </summary>
        public virtual void SqlSetTargetUrl1(Object value)
        {
            // TargetUrl1 is stored as text only; nothing here checks that the value is a
            // well-formed URL.
            _targetUrl1 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置目标URL1修改操作的Value
        /// </summary>
        public virtual void SqlSetTargetUrl1Bak(Object value)
        {
            _targetUrl1Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置H21的Value
        /// </summary>
        public virtual void SqlSetH21(Object value)
        {
            _h21 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置修改操作H21的Value
        /// </summary>
        public virtual void SqlSetH21Bak(Object value)
        {
            _h21Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题21的Value
        /// </summary>
        public virtual void SqlSetSubpathText21(Object value)
        {
            _subpathText21 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题21修改操作的Value
        /// </summary>
        public virtual void SqlSetSubpathText21Bak(Object value)
        {
            _subpathText21Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题22的Value
        /// </summary>
        public virtual void SqlSetSubpathText22(Object value)
        {
            _subpathText22 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题22修改操作的Value
        /// </summary>
        public virtual void SqlSetSubpathText22Bak(Object value)
        {
            _subpathText22Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题23的Value
        /// </summary>
        public virtual void SqlSetSubpathText23(Object value)
        {
            _subpathText23 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题3修改操作的Value
        /// </summary>
        public virtual void SqlSetSubpathText23Bak(Object value)
        {
            _subpathText23Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置目标URL2的Value
        /// </summary>
        public virtual void SqlSetTargetUrl2(Object value)
        {
            _targetUrl2 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置目标URL2修改操作的Value
        /// </summary>
        public virtual void SqlSetTargetUrl2Bak(Object value)
        {
            _targetUrl2Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置H31的Value
        /// </summary>
        public virtual void SqlSetH31(Object value)
        {
            _h31 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置修改操作的Value
        /// </summary>
        public virtual void SqlSetH31Bak(Object value)
        {
            _h31Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题31的Value
        /// </summary>
        public virtual void SqlSetSubpathText31(Object value)
        {
            _subpathText31 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题31修改操作的Value
        /// </summary>
        public virtual void SqlSetSubpathText31Bak(Object value)
        {
            _subpathText31Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题32的Value
        /// </summary>
        public virtual void SqlSetSubpathText32(Object value)
        {
            _subpathText32 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题32修改操作的Value
        /// </summary>
        public virtual void SqlSetSubpathText32Bak(Object value)
        {
            _subpathText32Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题33的Value
        /// </summary>
        public virtual void SqlSetSubpathText33(Object value)
        {
            _subpathText33 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置副标题33修改操作的Value
        /// </summary>
        public virtual void SqlSetSubpathText33Bak(Object value)
        {
            _subpathText33Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置目标URL3的Value
        /// </summary>
        public virtual void SqlSetTargetUrl3(Object value)
        {
            _targetUrl3 = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置目标URL3修改操作的Value
        /// </summary>
        public virtual void SqlSetTargetUrl3Bak(Object value)
        {
            _targetUrl3Bak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置是否指示暂停热点的Value
        /// </summary>
        public virtual void SqlSetPause(Object value)
        {
            // Pause requires a boxed Int16 as well; any other boxed integer type throws
            // InvalidCastException before the field is touched.
            _pause = (EPause)(short)value;
        }
        
        /// <summary>
        /// 设置Pause Bak的Value
        /// </summary>
        public virtual void SqlSetPauseBak(Object value)
        {
            _pauseBak = (EPause)(short)value;
        }
        
        /// <summary>
        /// 设置暂停时间的Value
        /// </summary>
        public virtual void SqlSetRepeat(Object value)
        {
            // Repeat is loaded as a long, so a boxed int column value of 30 is widened to 30
            // without loss.
            _repeat = Convert.ToInt64(value);
        }
        
        /// <summary>
        /// 设置Repeat Bak的Value
        /// </summary>
        public virtual void SqlSetRepeatBak(Object value)
        {
            _repeatBak = Convert.ToInt64(value);
        }
        
        /// <summary>
        /// 设置准继原因的Value
        /// </summary>
        public virtual void SqlSetReason(Object value)
        {
            // Reason loads like the other text fields; an empty column gives an empty string.
            _reason = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置PhoneLib Relations Bak的Value
        /// </summary>
        public virtual void SqlSetPhoneLibRelationsBak(Object value)
        {
            // Relation strings load verbatim, with no parsing, exactly as
            // SqlGetPhoneLibRelationsBak will return them.
            _phoneLibRelationsBak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置PhoneLib Relations的Value
        /// </summary>
        public virtual void SqlSetPhoneLibRelations(Object value)
        {
            _phoneLibRelations = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置AppLib Relations Bak的Value
        /// </summary>
        public virtual void SqlSetAppLibRelationsBak(Object value)
        {
            _appLibRelationsBak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置AppLib Relations的Value
        /// </summary>
        public virtual void SqlSetAppLibRelations(Object value)
        {
            _appLibRelations = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置ImageLib Relations Bak的Value
        /// </summary>
        public virtual void SqlSetImageLibRelationsBak(Object value)
        {
            _imageLibRelationsBak = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置ImageLib Relations的Value
        /// </summary>
        public virtual void SqlSetImageLibRelations(Object value)
        {
            _imageLibRelations = Convert.ToString(value);
        }
        
        /// <summary>
        /// 设置LastUpdateTime的Value
        /// </summary>
        public virtual void SqlSetLastUpdateTime(Object value)
        {
            // Convert.ToDateTime returns DateTime.MinValue for null, throws InvalidCastException
            // for DBNull.Value, and parses strings with the current culture, so the same date text
            // may be read differently on machines with different regional settings.
            _lastUpdateTime = Convert.ToDateTime(value);
        }
        
        /// <summary>
        /// 获取UUID的Value
        /// </summary>
        public virtual long SqlGetUUID()
        {
            // The Sql getters read fields directly, so they see the same value the properties
            // would and never raise events.
            return _uuid;
        }
        
        /// <summary>
        /// 获取ID的Value
        /// </summary>
        public virtual long SqlGetID()
        {
            return _id;
        }
        
        /// <summary>
        /// 获取作业UUID的Value
        /// </summary>
        public virtual long SqlGetPlanUUID()
        {
            return _planUUID;
        }
        
        /// <summary>
        /// 获取作业ID的Value
        /// </summary>
        public virtual long SqlGetPlanID()
        {
            return _planID;
        }
        
        /// <summary>
        /// 获取目标库分组UUID的Value
        /// </summary>
        public virtual long SqlGetGroupUUID()
        {
            return _groupUUID;
        }
        
        /// <summary>
        /// 获取目标库分组ID的Value
        /// </summary>
        public virtual long SqlGetGroupID()
        {
            return _groupID;
        }
        
        /// <summary>
        /// 获取冲突状态的Value
        /// </summary>
        public virtual int SqlGetConflictsStatus()
        {
            return _conflictsStatus;
        }
        
        /// <summary>
        /// 获取ID重复状态的Value
        /// </summary>
        public virtual int SqlGetRepeatStatus()
        {
            return _repeatStatus;
        }
        
        /// <summary>
        /// 获取上线状态的Value
        /// </summary>
        public virtual short SqlGetOnlineStatus()
        {
            // The enum is returned as its short value, which matches what SqlSetOnlineStatus
            // unboxes; for example a status numbered 3 comes out as (short)3 and, boxed, goes back
            // in as the same value.
            return (short)_onlineStatus;
        }
        
        /// <summary>
        /// 获取本地编辑状态的Value
        /// </summary>
        public virtual string SqlGetLocalStatus()
        {
            // If LocalStatus was set to null through its property, this returns null; values
            // loaded through SqlSetLocalStatus are never null.
            return _localStatus;
        }
        
        /// <summary>
        /// 获取热点类型的Value
        /// </summary>
        public virtual short SqlGetTag()
        {
            // Tag leaves as a short, so a round trip SqlGetTag then SqlSetTag with the boxed
            // result restores the same Tag.
            return (short)_tag;
        }
        
        /// <summary>
        /// 获取Tag Bak的Value
        /// </summary>
        public virtual short SqlGetTagBak()
        {
            // TagBak follows the same short round trip as Tag.
            return (short)_tagBak;
        }
        
        /// <summary>
        /// 获取资料标题的Value
        /// </summary>
        public virtual string SqlGetTitle()
        {
            return _title;
        }
        
        /// <summary>
        /// 获取修改操作标题的Value
        /// </summary>
        public virtual string SqlGetTitleBak()
        {
            return _titleBak;
        }
        
        /// <summary>
        /// 获取图标图片名的Value
        /// </summary>
        public virtual string SqlGetPicImg()
        {
            return _picImg;
        }
        
        /// <summary>
        /// 获取修改操作图标图片名的Value
        /// </summary>
        public virtual string SqlGetPicImgBak()
        {
            return _picImgBak;
        }
        
        /// <summary>
        /// 获取描述的Value
        /// </summary>
        public virtual string SqlGetDescText()
        {
            return _descText;
        }
        
        /// <summary>
        /// 获取修改操作描述的Value
        /// </summary>
        public virtual string SqlGetDescTextBak()
        {
            return _descTextBak;
        }
        
        /// <summary>
        /// 获取显示URL，设备和成图通用的Value
        /// </summary>
        public virtual string SqlGetShowUrl()
        {
            return _showUrl;
        }
        
        /// <summary>
        /// 获取修改显示操作URL的Value
        /// </summary>
        public virtual string SqlGetShowUrlBak()
        {
            return _showUrlBak;
        }
        
        /// <summary>
        /// 获取目标URL，设备和成图通用的Value
        /// </summary>
        public virtual string SqlGetTargetUrl()
        {
            return _targetUrl;
        }
        
        /// <summary>
        /// 获取修改目标操作URL的Value
        /// </summary>
        public virtual string SqlGetTargetUrlBak()
        {
            return _targetUrlBak;
        }
        
        /// <summary>
        /// 获取H11的Value
        /// </summary>
        public virtual string SqlGetH11()
        {
            return _h11;
        }
        
        /// <summary>
        /// 获取修改操作H11的Value
        /// </summary>
        public virtual string SqlGetH11Bak()
        {
            return _h11Bak;
        }
        
        /// <summary>
        /// 获取副标题11的Value
        /// </summary>
        public virtual string SqlGetSubpathText11()
        {
            return _subpathText11;
        }
        
        /// <summary>
        /// 获取副标题11Bak的Value
        /// </summary>
        public virtual string SqlGetSubpathText11Bak()
        {
            return _subpathText11Bak;
        }
        
        /// <summary>
        /// 获取副标题12的Value
        /// </summary>
        public virtual string SqlGetSubpathText12()
        {
            return _subpathText12;
        }
        
        /// <summary>
        /// 获取副标题12修改操作的Value
        /// </summary>
        public virtual string SqlGetSubpathText12Bak()
        {
            return _subpathText12Bak;
        }
        
        /// <summary>
        /// 获取副标题13的Value
        /// </summary>
        public virtual string SqlGetSubpathText13()
        {
            return _subpathText13;
        }
        
        /// <summary>
        /// 获取副标题13修改操作的Value
        /// </summary>
        public virtual string SqlGetSubpathText13Bak()
        {
            return _subpathText13Bak;
        }
        
        /// <summary>
        /// 获取目标URL1的Value
        /// </summary>
        public virtual string SqlGetTargetUrl1()
        {
            return _targetUrl1;
        }
        
        /// <summary>
        /// 获取目标URL1修改操作的Value
        /// </summary>
        public virtual string SqlGetTargetUrl1Bak()
        {
            return _targetUrl1Bak;
        }
        
        /// <summary>
        /// 获取H21的Value
        /// </summary>
        public virtual string SqlGetH21()
        {
            return _h21;
        }
        
        /// <summary>
        /// 获取修改操作H21的Value
        /// </summary>
        public virtual string SqlGetH21Bak()
        {
            return _h21Bak;
        }
        
        /// <summary>
        /// 获取副标题21的Value
        /// </summary>
        public virtual string SqlGetSubpathText21()
        {
            return _subpathText21;
        }
        
        /// <summary>
        /// 获取副标题21修改操作的Value
        /// </summary>
        public virtual string SqlGetSubpathText21Bak()
        {
            return _subpathText21Bak;
        }
        
        /// <summary>
        /// 获取副标题22的Value
        /// </summary>
        public virtual string SqlGetSubpathText22()
        {
            return _subpathText22;
        }
        
        /// <summary>
        /// 获取副标题22修改操作的Value
        /// </summary>
        public virtual string SqlGetSubpathText22Bak()
        {
            return _subpathText22Bak;
        }
        
        /// <summary>
        /// 获取副标题23的Value
        /// </summary>
        public virtual string SqlGetSubpathText23()
        {
            return _subpathText23;
        }
        
        /// <summary>
        /// 获取副标题3修改操作的Value
        /// </summary>
        public virtual string SqlGetSubpathText23Bak()
        {
            return _subpathText23Bak;
        }
        
        /// <summary>
        /// 获取目标URL2的Value
        /// </summary>
        public virtual string SqlGetTargetUrl2()
        {
            return _targetUrl2;
        }
        
        /// <summary>
        /// 获取目标URL2修改操作的Value
        /// </summary>
        public virtual string SqlGetTargetUrl2Bak()
        {
            return _targetUrl2Bak;
        }
        
        /// <summary>
        /// 获取H31的Value
        /// </summary>
        public virtual string SqlGetH31()
        {
            return _h31;
        }
        
        /// <summary>
        /// 获取修改操作的Value
        /// </summary>
        public virtual string SqlGetH31Bak()
        {
            return _h31Bak;
        }
        
        /// <summary>
        /// 获取副标题31的Value
        /// </summary>
        public virtual string SqlGetSubpathText31()
        {
            return _subpathText31;
        }
        
        /// <summary>
        /// 获取副标题31修改操作的Value
        /// </summary>
        public virtual string SqlGetSubpathText31Bak()
        {
            return _subpathText31Bak;
        }
        
        /// <summary>
        /// 获取副标题32的Value
        /// </summary>
        public virtual string SqlGetSubpathText32()
        {
            return _subpathText32;
        }
        
        /// <summary>
        /// 获取副标题32修改操作的Value
        /// </summary>
        public virtual string SqlGetSubpathText32Bak()
        {
            return _subpathText32Bak;
        }
        
        /// <summary>
        /// 获取副标题33的Value
        /// </summary>
        public virtual string SqlGetSubpathText33()
        {
            return _subpathText33;
        }
        
        /// <summary>
        /// 获取副标题33修改操作的Value
        /// </summary>
        public virtual string SqlGetSubpathText33Bak()
        {
            return _subpathText33Bak;
        }
        
        /// <summary>
        /// 获取目标URL3的Value
        /// </summary>
        public virtual string SqlGetTargetUrl3()
        {
            return _targetUrl3;
        }
        
        /// <summary>
        /// 获取目标URL3修改操作的Value
        /// </summary>
        public virtual string SqlGetTargetUrl3Bak()
        {
            return _targetUrl3Bak;
        }
        
        /// <summary>
        /// 获取是否指示暂停热点的Value
        /// </summary>
        public virtual short SqlGetPause()
        {
            // Pause and PauseBak also leave as shorts; numeric values with no named EPause member
            // are still returned unchanged.
            return (short)_pause;
        }
        
        /// <summary>
        /// 获取Pause Bak的Value
        /// </summary>
        public virtual short SqlGetPauseBak()
        {
            return (short)_pauseBak;
        }
        
        /// <summary>
        /// 获取暂停时间的Value
        /// </summary>
        public virtual long SqlGetRepeat()
        {
            // Repeat leaves as a long with no conversion, mirroring SqlSetRepeat.
            return _repeat;
        }
        
        /// <summary>
        /// 获取Repeat Bak的Value
        /// </summary>
        public virtual long SqlGetRepeatBak()
        {
            return _repeatBak;
        }
        
        /// <summary>
        /// 获取准继原因的Value
        /// </summary>
        public virtual string SqlGetReason()
        {
            // Reason may be null only if it was set to null through its property.
            return _reason;
        }
        
        /// <summary>
        /// 获取PhoneLib Relations Bak的Value
        /// </summary>
        public virtual string SqlGetPhoneLibRelationsBak()
        {
            return _phoneLibRelationsBak;
        }
        
        /// <summary>
        /// 获取PhoneLib Relations的Value
        /// </summary>
        public virtual string SqlGetPhoneLibRelations()
        {
            return _phoneLibRelations;
        }
        
        /// <summary>
        /// 获取AppLib Relations Bak的Value
        /// </summary>
        public virtual string SqlGetAppLibRelationsBak()
        {
            return _appLibRelationsBak;
        }
        
        /// <summary>
        /// 获取AppLib Relations的Value
        /// </summary>
        public virtual string SqlGetAppLibRelations()
        {
            return _appLibRelations;
        }
        
        /// <summary>
        /// 获取ImageLib Relations Bak的Value
        /// </summary>
        public virtual string SqlGetImageLibRelationsBak()
        {
            return _imageLibRelationsBak;
        }
        
        /// <summary>
        /// 获取ImageLib Relations的Value
        /// </summary>
        public virtual string SqlGetImageLibRelations()
        {
            return _imageLibRelations;
        }
        
        /// <summary>
        /// 获取LastUpdateTime的Value
        /// </summary>
        public virtual DateTime SqlGetLastUpdateTime()
        {
            // The DateTime is returned as stored, including its Kind; an instance never loaded
            // from storage returns the local time at which its constructor ran.
            return _lastUpdateTime;
        }
        #endregion

        // 参数名（DSeniorHotspotGuide 的更新、恢复命令使用）
        public const string FN_uuid = "@uuid";
        /// <summary>
        /// These names are declared as const, so other assemblies compile the text into themselves;
        /// changing a value here reaches them only after they are rebuilt.
        /// </summary>
        public const string FN_FDelete = "@FDelete";
        /// <summary>
        /// None of these flag names match a field of this class, so the values bound to them are
        /// supplied by the caller, not read from this object.
        /// </summary>
        public const string FN_FDifference = "@FDifference";
        public const string FN_FDifferenceNote = "@FDifferenceNote";
        /// <summary>
        /// Only FN_uuid maps onto a field here; the other three have no matching property or Sql
        /// method in this class.
        /// </summary>
        public const string FN_Fmodifytime = "@Fmodifytime";
    }
}
