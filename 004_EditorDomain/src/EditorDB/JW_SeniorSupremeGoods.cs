using System;
using System.Collections.Generic;
using System.ComponentModel;
using Privonex.MainSDK.V2;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
	/// <summary>
	/// 实体模型
	/// </summary>
	public class JW_SeniorSupremeGoods : INotifyPropertyChanged
	{
        /// <summary>
        /// 触发事件：属性变化通知
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 触发事件：属性变化通知
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event is null. This check lets setters and Copy run on an
            // instance nobody listens to without a NullReferenceException.
            if (PropertyChanged != null)
            {
                // Each setter passes a string literal equal to its own property name. Binding
                // clients of INotifyPropertyChanged match on that name, so renaming a property
                // without also changing its literal silently stops its updates. Setters notify on
                // every assignment, even when the new value equals the old one.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// 复制属性
        /// </summary>
        public virtual void Copy(JW_SeniorSupremeGoods aSource)
        {
            // A null source leaves this instance untouched, raises nothing and throws nothing.
            // Strings end up shared by reference with the source, which is harmless because
            // strings are immutable. A member added to the class must also be added below, or Copy
            // leaves it at its old value.
            if (aSource != null)
            {
                // Copy goes through the public setters, not the backing fields. So one call raises
                // a PropertyChanged for every member, about sixty in all, and runs any overrides
                // of the virtual setters. UUID is copied as well, so afterwards both instances
                // carry the same primary key value.
                this.UUID = aSource.UUID;                                                  //*唯一标识*
                this.ID = aSource.ID;                                                      //编号
                this.PlanUUID = aSource.PlanUUID;                                          //方案唯一标识
                this.PlanID = aSource.PlanID;                                              //方案编号
                this.GroupUUID = aSource.GroupUUID;                                        //分组标识
                this.GroupID = aSource.GroupID;                                            //分组编号
                this.ConflictsStatus = aSource.ConflictsStatus;                            //冲突状态
                this.RepeatStatus = aSource.RepeatStatus;                                  //重复状态
                this.OnlineStatus = aSource.OnlineStatus;                                  //在线状态
                this.LocalStatus = aSource.LocalStatus;                                    //本地状态
                this.Tag = aSource.Tag;                                                    //*标记*
                this.TagBak = aSource.TagBak;                                              //标记修改前
                this.Title = aSource.Title;                                                //主标题
                this.TitleBak = aSource.TitleBak;                                          //主标题修改前
                this.DescText = aSource.DescText;                                          //描述文字
                this.DescTextBak = aSource.DescTextBak;                                    //描述文字修改前
                this.ShowUrl = aSource.ShowUrl;                                            //展示链接
                this.ShowUrlBak = aSource.ShowUrlBak;                                      //展示链接修改前
                this.TargetUrl = aSource.TargetUrl;                                        //落地链接
                this.TargetUrlBak = aSource.TargetUrlBak;                                  //落地链接修改前
                this.PicTitle1 = aSource.PicTitle1;                                        //区域1-小标题
                this.PicTitle1Bak = aSource.PicTitle1Bak;                                  //区域1-小标题修改前
                this.PicTitle2 = aSource.PicTitle2;                                        //区域2-小标题
                this.PicTitle2Bak = aSource.PicTitle2Bak;                                  //区域2-小标题修改前
                this.PicTitle3 = aSource.PicTitle3;                                        //区域3-小标题
                this.PicTitle3Bak = aSource.PicTitle3Bak;                                  //区域3-小标题修改前
                this.ProTitle1 = aSource.ProTitle1;                                        //区域4-商品1标题
                this.ProTitle1Bak = aSource.ProTitle1Bak;                                  //区域4-商品1标题修改前
                this.ProPrice1 = aSource.ProPrice1;                                        //区域4-商品1价格
                this.ProPrice1Bak = aSource.ProPrice1Bak;                                  //区域4-商品1价格修改前
                this.ProUrl1 = aSource.ProUrl1;                                            //区域4-链接
                this.ProUrl1Bak = aSource.ProUrl1Bak;                                      //区域4-链接修改前
                this.ProTitle2 = aSource.ProTitle2;                                        //区域5-商品2标题
                this.ProTitle2Bak = aSource.ProTitle2Bak;                                  //区域5-商品2标题修改前
                this.ProPrice2 = aSource.ProPrice2;                                        //区域5-商品2价格
                this.ProPrice2Bak = aSource.ProPrice2Bak;                                  //区域5-商品2价格修改前
                this.ProUrl2 = aSource.ProUrl2;                                            //区域5-链接
                this.ProUrl2Bak = aSource.ProUrl2Bak;                                      //区域5-链接修改前
                this.CheckMore = aSource.CheckMore;                                        //查看更多
                this.CheckMoreBak = aSource.CheckMoreBak;                                  //查看更多修改前
                this.PicImg1 = aSource.PicImg1;                                            //图片2
                this.PicImg1Bak = aSource.PicImg1Bak;                                      //图片2修改前
                this.PicImg2 = aSource.PicImg2;                                            //图片3
                this.PicImg2Bak = aSource.PicImg2Bak;                                      //图片3修改前
                this.PicImg3 = aSource.PicImg3;                                            //图片4
                this.PicImg3Bak = aSource.PicImg3Bak;                                      //图片4修改前
                this.PicImg4 = aSource.PicImg4;                                            //图片5
                this.PicImg4Bak = aSource.PicImg4Bak;                                      //图片5修改前
                this.Pause = aSource.Pause;                                                //暂停播放
                this.PauseBak = aSource.PauseBak;                                          //暂停播放修改前
                this.Repeat = aSource.Repeat;                                              //重复
                this.RepeatBak = aSource.RepeatBak;                                        //重复修改前
                this.Reason = aSource.Reason;                                              //自动停播原因
                // For the three library-relation pairs, the Bak value is assigned before the
                // current one, the reverse of every other pair above. A listener that reacts to
                // each notification therefore sees these Bak members change first.
                this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;                  //素材关联手机原始数据
                this.PhoneLibRelations = aSource.PhoneLibRelations;                        //素材关联手机文件列表，含有*亿级需注意
                this.AppLibRelationsBak = aSource.AppLibRelationsBak;                      //素材关联应用原始数据
                this.AppLibRelations = aSource.AppLibRelations;                            //素材关联应用文件列表，含有*亿级需注意
                this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;                  //素材关联图片库原始数据
                this.ImageLibRelations = aSource.ImageLibRelations;                        //素材关联图片库文件列表，含有*亿级需注意
                // LastUpdateTime is copied from the source, not set to the current time. It is
                // also the last assignment, so a listener on LastUpdateTime sees every other
                // member already copied when its notification arrives.
                this.LastUpdateTime = aSource.LastUpdateTime;                              //最后更新时间
            }
        }

		#region ///////////////////////////////////////// Table
		
		/// <summary>
		/// 表名
		/// </summary>
        public static readonly string TableName = "JW_SeniorSupremeGoods";                 //表名
        /// <summary>
        /// The key is UUID, not ID. The string must match both the column name and the property
        /// name. The list is static, so one instance is shared by every JW_SeniorSupremeGoods.
        /// </summary>
        public static readonly List<string> Primarykey = new List<string> { "UUID" };      //唯一标识

		/// <summary>
		/// 唯一标识
		/// 实体中唯一标识
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual Int64 UUID { get { return uuidField; } set { uuidField = value; NotifyPropertyChanged("UUID"); } }
        /// <summary>
        /// The SqlSet methods write this field and every other backing field directly, so loading a
        /// row raises no PropertyChanged at all. Only the public setters and Copy notify.
        /// SqlSetUUID uses Convert.ToInt64, which turns null into 0 but throws on DBNull. Because 0
        /// is also the starting value, a UUID of 0 cannot tell "not loaded" apart from "loaded as
        /// null".
        /// </summary>
        private Int64 uuidField = new Int64();                                             //*唯一标识*
        
		/// <summary>
		/// 编号
		/// 
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual Int64 ID { get { return idField; } set { idField = value; NotifyPropertyChanged("ID"); } }
        /// <summary>
        /// ID is stored and copied like UUID, but it is not part of Primarykey, so two rows may
        /// hold the same ID as far as this class is concerned.
        /// </summary>
        private Int64 idField = new Int64();                                               //编号
        
		/// <summary>
		/// 方案唯一标识
		/// 方案表_素材方案.唯一标识
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual Int64 PlanUUID { get { return issueRecordUUIDField; } set { issueRecordUUIDField = value; NotifyPropertyChanged("PlanUUID"); } }
        /// <summary>
        /// The backing field name differs from the property name. PlanUUID, Copy, SqlSetPlanUUID
        /// and SqlGetPlanUUID all read and write this one field, so a rename must keep them
        /// together.
        /// </summary>
        private Int64 issueRecordUUIDField = new Int64();                                  //方案唯一标识
        
		/// <summary>
		/// 方案编号
		/// 方案表_素材方案.编号
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual Int64 PlanID { get { return issueRecordIDField; } set { issueRecordIDField = value; NotifyPropertyChanged("PlanID"); } }
        /// <summary>
        /// PlanID is kept in issueRecordIDField, the same mismatch of names as PlanUUID. Its SQL
        /// accessors use this field too.
        /// </summary>
        private Int64 issueRecordIDField = new Int64();                                    //方案编号
        
		/// <summary>
		/// 分组标识
		/// 方案表_素材组.唯一标识
		/// </summary>
        public virtual Int64 GroupUUID { get { return materialGroupUUIDField; } set { materialGroupUUIDField = value; NotifyPropertyChanged("GroupUUID"); } }
        /// <summary>
        /// GroupUUID is kept in materialGroupUUIDField. Unlike the members above it carries no
        /// NeedInsert remark, and its SQL accessors use this same field.
        /// </summary>
        private Int64 materialGroupUUIDField = new Int64();                                //分组标识
        
		/// <summary>
		/// 分组编号
		/// 方案表_素材组.编号
		/// </summary>
        public virtual Int64 GroupID { get { return materialGroupIDField; } set { materialGroupIDField = value; NotifyPropertyChanged("GroupID"); } }
        /// <summary>
        /// GroupID is kept in materialGroupIDField and, like GroupUUID, has no NeedInsert remark.
        /// </summary>
        private Int64 materialGroupIDField = new Int64();                                  //分组编号
        
		/// <summary>
		/// 冲突状态
		/// -1:禁止 0:正常 1:警告 2:报警
		/// </summary>
        public virtual Int32 ConflictsStatus { get { return conflictsStatusField; } set { conflictsStatusField = value; NotifyPropertyChanged("ConflictsStatus"); } }
        /// <summary>
        /// This is a plain Int32 starting at 0, which the comment above maps to normal. Nothing in
        /// this class limits the value to -1..2, and SqlSetConflictsStatus throws on DBNull but
        /// turns null into 0.
        /// </summary>
        private Int32 conflictsStatusField = new Int32();                                  //冲突状态
        
		/// <summary>
		/// 重复状态
		/// -1:禁止 0:正常 1:警告 2:报警
		/// </summary>
        public virtual Int32 RepeatStatus { get { return repeatStatusField; } set { repeatStatusField = value; NotifyPropertyChanged("RepeatStatus"); } }
        /// <summary>
        /// RepeatStatus has the same range comment, starting value and conversion rules as
        /// ConflictsStatus, and it is equally unchecked.
        /// </summary>
        private Int32 repeatStatusField = new Int32();                                     //重复状态
        
		/// <summary>
		/// 在线状态
		/// </summary>
        public virtual EOnlineStatus OnlineStatus { get { return onlineStatusField; } set { onlineStatusField = value; NotifyPropertyChanged("OnlineStatus"); } }
        /// <summary>
        /// SqlSetOnlineStatus unboxes its argument as short, so the value must arrive boxed as
        /// exactly Int16. An Int32, a byte, null or DBNull throws instead of converting.
        /// SqlGetOnlineStatus casts back to Int16, so every EOnlineStatus value that gets stored
        /// must fit in -32768..32767.
        /// </summary>
        private EOnlineStatus onlineStatusField = EOnlineStatus.None;                      //在线状态
        
		/// <summary>
		/// 本地状态
		/// </summary>
        public virtual string LocalStatus { get { return localStatusField; } set { localStatusField = value; NotifyPropertyChanged("LocalStatus"); } }
        /// <summary>
        /// LocalStatus is free text with no listed values and no length limit. Loading converts
        /// null and DBNull to string.Empty.
        /// </summary>
        private string localStatusField = string.Empty;                                    //本地状态
        
		/// <summary>
		/// 标记
		/// K:标题内容; J:描述内容; I:展示链接; H:落地链接; G:文件1; F:文件2; E:文件3; D:文件4; C:手机; B:应用; A:游戏音舞主播
		/// </summary>
        public virtual ETagType Tag { get { return tagField; } set { tagField = value; NotifyPropertyChanged("Tag"); } }
        /// <summary>
        /// With no initializer, Tag starts as the ETagType value 0. As with OnlineStatus, SqlSetTag
        /// unboxes its argument as short and throws unless it arrives boxed as Int16. SqlGetTag
        /// writes the value back as Int16, so the enum values must fit that range.
        /// </summary>
        private ETagType tagField;                                                         //*标记*
        
		/// <summary>
		/// 标记修改前
		/// 标记
		/// 同标记
		/// </summary>
        public virtual ETagType TagBak { get { return tagBakField; } set { tagBakField = value; NotifyPropertyChanged("TagBak"); } }
        /// <summary>
        /// SqlSetTagBak follows the same rule as Tag: only a boxed Int16 is accepted, and anything
        /// else, including null or DBNull, throws.
        /// </summary>
        private ETagType tagBakField;                                                      //标记修改前
        
		/// <summary>
		/// 主标题
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string Title { get { return titleField; } set { titleField = value; NotifyPropertyChanged("Title"); } }
        /// <summary>
        /// Strings start as string.Empty. SqlSetTitle uses Convert.ToString, which returns
        /// string.Empty for both null and DBNull, so a loaded row never leaves null here. The
        /// public setter, however, accepts null. Neither the setter nor the SQL accessors check the
        /// 128-character limit. The same holds for every string member below with its own limit.
        /// </summary>
        private string titleField = string.Empty;                                          //主标题
        
		/// <summary>
		/// 主标题修改前
		/// 主标题
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string TitleBak { get { return titleBakField; } set { titleBakField = value; NotifyPropertyChanged("TitleBak"); } }
        /// <summary>
        /// The Bak member holds the value from before editing. Setting Title does not touch
        /// TitleBak, so the two stay apart until a caller sets both. Every Bak pair below works the
        /// same way.
        /// </summary>
        private string titleBakField = string.Empty;                                       //主标题修改前
        
		/// <summary>
		/// 描述文字
		/// 长文本
		/// </summary>
		/// <remarks>
		/// DDL StrMax=256
		/// </remarks>
        public virtual string DescText { get { return descTextField; } set { descTextField = value; NotifyPropertyChanged("DescText"); } }
        private string descTextField = string.Empty;                                       //描述文字
        
		/// <summary>
		/// 描述文字修改前
		/// 描述文字
		/// </summary>
		/// <remarks>
		/// DDL StrMax=256
		/// </remarks>
        public virtual string DescTextBak { get { return descTextBakField; } set { descTextBakField = value; NotifyPropertyChanged("DescTextBak"); } }
        private string descTextBakField = string.Empty;                                    //描述文字修改前
        
		/// <summary>
		/// 展示链接
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string ShowUrl { get { return showUrlField; } set { showUrlField = value; NotifyPropertyChanged("ShowUrl"); } }
        private string showUrlField = string.Empty;                                        //展示链接
        
		/// <summary>
		/// 展示链接修改前
		/// 展示链接
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string ShowUrlBak { get { return showUrlBakField; } set { showUrlBakField = value; NotifyPropertyChanged("ShowUrlBak"); } }
        private string showUrlBakField = string.Empty;                                     //展示链接修改前
        
		/// <summary>
		/// 落地链接
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string TargetUrl { get { return targetUrlField; } set { targetUrlField = value; NotifyPropertyChanged("TargetUrl"); } }
        private string targetUrlField = string.Empty;                                      //落地链接
        
		/// <summary>
		/// 落地链接修改前
		/// 落地链接
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string TargetUrlBak { get { return targetUrlBakField; } set { targetUrlBakField = value; NotifyPropertyChanged("TargetUrlBak"); } }
        private string targetUrlBakField = string.Empty;                                   //落地链接修改前
        
		/// <summary>
		/// 区域1-小标题
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string PicTitle1 { get { return picTitle1Field; } set { picTitle1Field = value; NotifyPropertyChanged("PicTitle1"); } }
        private string picTitle1Field = string.Empty;                                      //区域1-小标题
        
		/// <summary>
		/// 区域1-小标题修改前
		/// 区域1-小标题
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string PicTitle1Bak { get { return picTitle1BakField; } set { picTitle1BakField = value; NotifyPropertyChanged("PicTitle1Bak"); } }
        private string picTitle1BakField = string.Empty;                                   //区域1-小标题修改前
        
		/// <summary>
		/// 区域2-小标题
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string PicTitle2 { get { return picTitle2Field; } set { picTitle2Field = value; NotifyPropertyChanged("PicTitle2"); } }
        private string picTitle2Field = string.Empty;                                      //区域2-小标题
        
		/// <summary>
		/// 区域2-小标题修改前
		/// 区域2-小标题
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string PicTitle2Bak { get { return picTitle2BakField; } set { picTitle2BakField = value; NotifyPropertyChanged("PicTitle2Bak"); } }
        private string picTitle2BakField = string.Empty;                                   //区域2-小标题修改前
        
		/// <summary>
		/// 区域3-小标题
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string PicTitle3 { get { return picTitle3Field; } set { picTitle3Field = value; NotifyPropertyChanged("PicTitle3"); } }
        private string picTitle3Field = string.Empty;                                      //区域3-小标题
        
		/// <summary>
		/// 区域3-小标题修改前
		/// 区域3-小标题
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string PicTitle3Bak { get { return picTitle3BakField; } set { picTitle3BakField = value; NotifyPropertyChanged("PicTitle3Bak"); } }
        private string picTitle3BakField = string.Empty;                                   //区域3-小标题修改前
        
		/// <summary>
		/// 区域4-商品1标题
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProTitle1 { get { return proTitle1Field; } set { proTitle1Field = value; NotifyPropertyChanged("ProTitle1"); } }
        private string proTitle1Field = string.Empty;                                      //区域4-商品1标题
        
		/// <summary>
		/// 区域4-商品1标题修改前
		/// 区域4-商品1标题
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProTitle1Bak { get { return proTitle1BakField; } set { proTitle1BakField = value; NotifyPropertyChanged("ProTitle1Bak"); } }
        private string proTitle1BakField = string.Empty;                                   //区域4-商品1标题修改前
        
		/// <summary>
		/// 区域4-商品1价格
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProPrice1 { get { return proPrice1Field; } set { proPrice1Field = value; NotifyPropertyChanged("ProPrice1"); } }
        private string proPrice1Field = string.Empty;                                      //区域4-商品1价格
        
		/// <summary>
		/// 区域4-商品1价格修改前
		/// 区域4-商品1价格
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProPrice1Bak { get { return proPrice1BakField; } set { proPrice1BakField = value; NotifyPropertyChanged("ProPrice1Bak"); } }
        private string proPrice1BakField = string.Empty;                                   //区域4-商品1价格修改前
        
		/// <summary>
		/// 区域4-链接
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProUrl1 { get { return proUrl1Field; } set { proUrl1Field = value; NotifyPropertyChanged("ProUrl1"); } }
        private string proUrl1Field = string.Empty;                                        //区域4-链接
        
		/// <summary>
		/// 区域4-链接修改前
		/// 区域4-链接
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProUrl1Bak { get { return proUrl1BakField; } set { proUrl1BakField = value; NotifyPropertyChanged("ProUrl1Bak"); } }
        private string proUrl1BakField = string.Empty;                                     //区域4-链接修改前
        
		/// <summary>
		/// 区域5-商品2标题
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProTitle2 { get { return proTitle2Field; } set { proTitle2Field = value; NotifyPropertyChanged("ProTitle2"); } }
        private string proTitle2Field = string.Empty;                                      //区域5-商品2标题
        
		/// <summary>
		/// 区域5-商品2标题修改前
		/// 区域5-商品2标题
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProTitle2Bak { get { return proTitle2BakField; } set { proTitle2BakField = value; NotifyPropertyChanged("ProTitle2Bak"); } }
        private string proTitle2BakField = string.Empty;                                   //区域5-商品2标题修改前
        
		/// <summary>
		/// 区域5-商品2价格
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProPrice2 { get { return proPrice2Field; } set { proPrice2Field = value; NotifyPropertyChanged("ProPrice2"); } }
        private string proPrice2Field = string.Empty;                                      //区域5-商品2价格
        
		/// <summary>
		/// 区域5-商品2价格修改前
		/// 区域5-商品2价格
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProPrice2Bak { get { return proPrice2BakField; } set { proPrice2BakField = value; NotifyPropertyChanged("ProPrice2Bak"); } }
        private string proPrice2BakField = string.Empty;                                   //区域5-商品2价格修改前
        
		/// <summary>
		/// 区域5-链接
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProUrl2 { get { return proUrl2Field; } set { proUrl2Field = value; NotifyPropertyChanged("ProUrl2"); } }
        private string proUrl2Field = string.Empty;                                        //区域5-链接
        
		/// <summary>
		/// 区域5-链接修改前
		/// 区域5-链接
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string ProUrl2Bak { get { return proUrl2BakField; } set { proUrl2BakField = value; NotifyPropertyChanged("ProUrl2Bak"); } }
        private string proUrl2BakField = string.Empty;                                     //区域5-链接修改前
        
		/// <summary>
		/// 查看更多
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string CheckMore { get { return checkMoreField; } set { checkMoreField = value; NotifyPropertyChanged("CheckMore"); } }
        private string checkMoreField = string.Empty;                                      //查看更多
        
		/// <summary>
		/// 查看更多修改前
		/// 查看更多
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string CheckMoreBak { get { return checkMoreBakField; } set { checkMoreBakField = value; NotifyPropertyChanged("CheckMoreBak"); } }
        private string checkMoreBakField = string.Empty;                                   //查看更多修改前
        
		/// <summary>
		/// 图片2
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string PicImg1 { get { return picImg1Field; } set { picImg1Field = value; NotifyPropertyChanged("PicImg1"); } }
        private string picImg1Field = string.Empty;                                        //图片2
        
		/// <summary>
		/// 图片2修改前
		/// 图片2
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string PicImg1Bak { get { return picImg1BakField; } set { picImg1BakField = value; NotifyPropertyChanged("PicImg1Bak"); } }
        private string picImg1BakField = string.Empty;                                     //图片2修改前
        
		/// <summary>
		/// 图片3
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string PicImg2 { get { return picImg2Field; } set { picImg2Field = value; NotifyPropertyChanged("PicImg2"); } }
        private string picImg2Field = string.Empty;                                        //图片3
        
		/// <summary>
		/// 图片3修改前
		/// 图片3
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string PicImg2Bak { get { return picImg2BakField; } set { picImg2BakField = value; NotifyPropertyChanged("PicImg2Bak"); } }
        private string picImg2BakField = string.Empty;                                     //图片3修改前
        
		/// <summary>
		/// 图片4
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string PicImg3 { get { return picImg3Field; } set { picImg3Field = value; NotifyPropertyChanged("PicImg3"); } }
        private string picImg3Field = string.Empty;                                        //图片4
        
		/// <summary>
		/// 图片4修改前
		/// 图片4
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string PicImg3Bak { get { return picImg3BakField; } set { picImg3BakField = value; NotifyPropertyChanged("PicImg3Bak"); } }
        private string picImg3BakField = string.Empty;                                     //图片4修改前
        
		/// <summary>
		/// 图片5
		/// 
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string PicImg4 { get { return picImg4Field; } set { picImg4Field = value; NotifyPropertyChanged("PicImg4"); } }
        private string picImg4Field = string.Empty;                                        //图片5
        
		/// <summary>
		/// 图片5修改前
		/// 图片5
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string PicImg4Bak { get { return picImg4BakField; } set { picImg4BakField = value; NotifyPropertyChanged("PicImg4Bak"); } }
        private string picImg4BakField = string.Empty;                                     //图片5修改前
        
		/// <summary>
		/// 暂停播放
		/// </summary>
        public virtual EPause Pause { get { return pauseField; } set { pauseField = value; NotifyPropertyChanged("Pause"); } }
        /// <summary>
        /// Pause starts as the EPause value 0. SqlSetPause unboxes its argument as short, so the
        /// column must be read back as Int16, and any other boxed type throws. SqlGetPause returns
        /// the value as Int16.
        /// </summary>
        private EPause pauseField;                                                         //暂停播放
        
		/// <summary>
		/// 暂停播放修改前
		/// 暂停播放
		/// </summary>
        public virtual EPause PauseBak { get { return pauseBakField; } set { pauseBakField = value; NotifyPropertyChanged("PauseBak"); } }
        /// <summary>
        /// PauseBak follows the same Int16 unboxing rule as Pause, in both SqlSetPauseBak and
        /// SqlGetPauseBak.
        /// </summary>
        private EPause pauseBakField;                                                      //暂停播放修改前
        
		/// <summary>
		/// 重复
		///           数值，和编辑中的数值一致,如1,2,3等          
		///           当暂停播放为True时,为1,为false时，平台要求投放的次数
		///  
		/// </summary>
		/// <remarks>
		/// DDL ValueMax=9999999999
		/// </remarks>
        public virtual Int64 Repeat { get { return repeatField; } set { repeatField = value; NotifyPropertyChanged("Repeat"); } }
        /// <summary>
        /// The limit 9999999999 is above Int32.MaxValue (2147483647), so Repeat and RepeatBak must
        /// stay Int64, and narrowing them would overflow. Neither the setter nor SqlSetRepeat
        /// checks the upper limit or rejects negative values. The link to Pause described above is
        /// not enforced here, because setting Pause leaves Repeat unchanged.
        /// </summary>
        private Int64 repeatField = new Int64();                                           //重复
        
		/// <summary>
		/// 重复修改前
		/// 重复
		///          编辑修改前的数值，和变更中的数值，记录投放过程中的数值变化           
		/// 
		/// </summary>
		/// <remarks>
		/// DDL ValueMax=9999999999
		/// </remarks>
        public virtual Int64 RepeatBak { get { return repeatBakField; } set { repeatBakField = value; NotifyPropertyChanged("RepeatBak"); } }
        /// <summary>
        /// RepeatBak follows the same Int64 range and conversion rules as Repeat. SqlSetRepeatBak
        /// uses Convert.ToInt64, which throws on DBNull and turns null into 0.
        /// </summary>
        private Int64 repeatBakField = new Int64();                                        //重复修改前
        
		/// <summary>
		/// 自动停播原因
		/// </summary>
        public virtual string Reason { get { return reasonField; } set { reasonField = value; NotifyPropertyChanged("Reason"); } }
        /// <summary>
        /// Unlike the other strings, Reason has no length limit listed. Loading converts null and
        /// DBNull to string.Empty.
        /// </summary>
        private string reasonField = string.Empty;                                         //自动停播原因
        
		/// <summary>
		/// 素材关联手机原始数据
		/// 表格数据Json化,多个表格数据对应筛选方式去重后的原始数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string PhoneLibRelationsBak { get { return phoneLibRelationsBakField; } set { phoneLibRelationsBakField = value; NotifyPropertyChanged("PhoneLibRelationsBak"); } }
        /// <summary>
        /// The JSON text is stored as given. Nothing in this class parses it, checks that it is
        /// valid JSON, or checks the 1024-character limit.
        /// </summary>
        private string phoneLibRelationsBakField = string.Empty;                           //素材关联手机原始数据
        
		/// <summary>
		/// 素材关联手机文件列表，含有*亿级需注意
		/// 表格数据Json化,多个表格数据对应分配方式，用户筛选的数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string PhoneLibRelations { get { return phoneLibRelationsField; } set { phoneLibRelationsField = value; NotifyPropertyChanged("PhoneLibRelations"); } }
        /// <summary>
        /// PhoneLibRelations gets no JSON or length check here either, and loading turns null and
        /// DBNull into string.Empty.
        /// </summary>
        private string phoneLibRelationsField = string.Empty;                              //素材关联手机文件列表，含有*亿级需注意
        
		/// <summary>
		/// 素材关联应用原始数据
		/// 表格数据Json化,多个表格数据对应筛选方式去重后的原始数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string AppLibRelationsBak { get { return appLibRelationsBakField; } set { appLibRelationsBakField = value; NotifyPropertyChanged("AppLibRelationsBak"); } }
        private string appLibRelationsBakField = string.Empty;                             //素材关联应用原始数据
        
		/// <summary>
		/// 素材关联应用文件列表，含有*亿级需注意
		/// 表格数据Json化,多个表格数据对应分配方式，用户筛选的数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string AppLibRelations { get { return appLibRelationsField; } set { appLibRelationsField = value; NotifyPropertyChanged("AppLibRelations"); } }
        private string appLibRelationsField = string.Empty;                                //素材关联应用文件列表，含有*亿级需注意
        
		/// <summary>
		/// 素材关联图片库原始数据
		/// 表格数据Json化,多个表格数据对应筛选方式去重后的原始数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string ImageLibRelationsBak { get { return imageLibRelationsBakField; } set { imageLibRelationsBakField = value; NotifyPropertyChanged("ImageLibRelationsBak"); } }
        private string imageLibRelationsBakField = string.Empty;                           //素材关联图片库原始数据
        
		/// <summary>
		/// 素材关联图片库文件列表，含有*亿级需注意
		/// 表格数据Json化,多个表格数据对应分配方式，用户筛选的数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string ImageLibRelations { get { return imageLibRelationsField; } set { imageLibRelationsField = value; NotifyPropertyChanged("ImageLibRelations"); } }
        private string imageLibRelationsField = string.Empty;                              //素材关联图片库文件列表，含有*亿级需注意
        
		/// <summary>
		/// 最后更新时间
		/// </summary>
        public virtual DateTime LastUpdateTime { get { return lastUpdateTimeField; } set { lastUpdateTimeField = value; NotifyPropertyChanged("LastUpdateTime"); } }
        /// <summary>
        /// The default is local time at construction (DateTime.Now), not UTC, so a new instance
        /// that is never loaded or copied keeps the moment it was created. SqlSetLastUpdateTime
        /// replaces the value using Convert.ToDateTime, which throws on DBNull and turns null into
        /// DateTime.MinValue.
        /// </summary>
        private DateTime lastUpdateTimeField = DateTime.Now;                               //最后更新时间
        
		#endregion

		#region ///////////////////////////////////////// SQL
		
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual void SqlSetUUID(object value) { uuidField = Convert.ToInt64(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual void SqlSetID(object value) { idField = Convert.ToInt64(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual void SqlSetPlanUUID(object value) { issueRecordUUIDField = Convert.ToInt64(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual void SqlSetPlanID(object value) { issueRecordIDField = Convert.ToInt64(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetGroupUUID(object value) { materialGroupUUIDField = Convert.ToInt64(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetGroupID(object value) { materialGroupIDField = Convert.ToInt64(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetConflictsStatus(object value) { conflictsStatusField = Convert.ToInt32(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetRepeatStatus(object value) { repeatStatusField = Convert.ToInt32(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetOnlineStatus(object value) { onlineStatusField = (EOnlineStatus)(short)value; }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetLocalStatus(object value) { localStatusField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetTag(object value) { tagField = (ETagType)(short)value; }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetTagBak(object value) { tagBakField = (ETagType)(short)value; }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetTitle(object value) { titleField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetTitleBak(object value) { titleBakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=256
		/// </remarks>
        public virtual void SqlSetDescText(object value) { descTextField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=256
		/// </remarks>
        public virtual void SqlSetDescTextBak(object value) { descTextBakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetShowUrl(object value) { showUrlField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetShowUrlBak(object value) { showUrlBakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetTargetUrl(object value) { targetUrlField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetTargetUrlBak(object value) { targetUrlBakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetPicTitle1(object value) { picTitle1Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetPicTitle1Bak(object value) { picTitle1BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetPicTitle2(object value) { picTitle2Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetPicTitle2Bak(object value) { picTitle2BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetPicTitle3(object value) { picTitle3Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetPicTitle3Bak(object value) { picTitle3BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProTitle1(object value) { proTitle1Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProTitle1Bak(object value) { proTitle1BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProPrice1(object value) { proPrice1Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProPrice1Bak(object value) { proPrice1BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProUrl1(object value) { proUrl1Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProUrl1Bak(object value) { proUrl1BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProTitle2(object value) { proTitle2Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProTitle2Bak(object value) { proTitle2BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProPrice2(object value) { proPrice2Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProPrice2Bak(object value) { proPrice2BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProUrl2(object value) { proUrl2Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual void SqlSetProUrl2Bak(object value) { proUrl2BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetCheckMore(object value) { checkMoreField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetCheckMoreBak(object value) { checkMoreBakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetPicImg1(object value) { picImg1Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetPicImg1Bak(object value) { picImg1BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetPicImg2(object value) { picImg2Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetPicImg2Bak(object value) { picImg2BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetPicImg3(object value) { picImg3Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetPicImg3Bak(object value) { picImg3BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetPicImg4(object value) { picImg4Field = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual void SqlSetPicImg4Bak(object value) { picImg4BakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetPause(object value) { pauseField = (EPause)(short)value; }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetPauseBak(object value) { pauseBakField = (EPause)(short)value; }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL ValueMax=9999999999
		/// </remarks>
        public virtual void SqlSetRepeat(object value) { repeatField = Convert.ToInt64(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL ValueMax=9999999999
		/// </remarks>
        public virtual void SqlSetRepeatBak(object value) { repeatBakField = Convert.ToInt64(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetReason(object value) { reasonField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual void SqlSetPhoneLibRelationsBak(object value) { phoneLibRelationsBakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual void SqlSetPhoneLibRelations(object value) { phoneLibRelationsField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual void SqlSetAppLibRelationsBak(object value) { appLibRelationsBakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual void SqlSetAppLibRelations(object value) { appLibRelationsField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual void SqlSetImageLibRelationsBak(object value) { imageLibRelationsBakField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual void SqlSetImageLibRelations(object value) { imageLibRelationsField = Convert.ToString(value); }
        
		/// <summary>
		/// 获取数据
		/// </summary>
        public virtual void SqlSetLastUpdateTime(object value) { lastUpdateTimeField = Convert.ToDateTime(value); }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual Int64 SqlGetUUID() { return uuidField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual Int64 SqlGetID() { return idField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual Int64 SqlGetPlanUUID() { return issueRecordUUIDField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL NeedInsert=Y
		/// </remarks>
        public virtual Int64 SqlGetPlanID() { return issueRecordIDField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual Int64 SqlGetGroupUUID() { return materialGroupUUIDField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual Int64 SqlGetGroupID() { return materialGroupIDField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual Int32 SqlGetConflictsStatus() { return conflictsStatusField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual Int32 SqlGetRepeatStatus() { return repeatStatusField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual Int16 SqlGetOnlineStatus() { return (Int16)onlineStatusField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual string SqlGetLocalStatus() { return localStatusField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual Int16 SqlGetTag() { return (Int16)tagField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual Int16 SqlGetTagBak() { return (Int16)tagBakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetTitle() { return titleField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetTitleBak() { return titleBakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=256
		/// </remarks>
        public virtual string SqlGetDescText() { return descTextField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=256
		/// </remarks>
        public virtual string SqlGetDescTextBak() { return descTextBakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetShowUrl() { return showUrlField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetShowUrlBak() { return showUrlBakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetTargetUrl() { return targetUrlField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetTargetUrlBak() { return targetUrlBakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetPicTitle1() { return picTitle1Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetPicTitle1Bak() { return picTitle1BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetPicTitle2() { return picTitle2Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetPicTitle2Bak() { return picTitle2BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetPicTitle3() { return picTitle3Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetPicTitle3Bak() { return picTitle3BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProTitle1() { return proTitle1Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProTitle1Bak() { return proTitle1BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProPrice1() { return proPrice1Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProPrice1Bak() { return proPrice1BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProUrl1() { return proUrl1Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProUrl1Bak() { return proUrl1BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProTitle2() { return proTitle2Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProTitle2Bak() { return proTitle2BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProPrice2() { return proPrice2Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProPrice2Bak() { return proPrice2BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProUrl2() { return proUrl2Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=128
		/// </remarks>
        public virtual string SqlGetProUrl2Bak() { return proUrl2BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetCheckMore() { return checkMoreField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetCheckMoreBak() { return checkMoreBakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetPicImg1() { return picImg1Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetPicImg1Bak() { return picImg1BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetPicImg2() { return picImg2Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetPicImg2Bak() { return picImg2BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetPicImg3() { return picImg3Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetPicImg3Bak() { return picImg3BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetPicImg4() { return picImg4Field; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=512
		/// </remarks>
        public virtual string SqlGetPicImg4Bak() { return picImg4BakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual Int16 SqlGetPause() { return (Int16)pauseField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual Int16 SqlGetPauseBak() { return (Int16)pauseBakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL ValueMax=9999999999
		/// </remarks>
        public virtual Int64 SqlGetRepeat() { return repeatField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL ValueMax=9999999999
		/// </remarks>
        public virtual Int64 SqlGetRepeatBak() { return repeatBakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual string SqlGetReason() { return reasonField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string SqlGetPhoneLibRelationsBak() { return phoneLibRelationsBakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string SqlGetPhoneLibRelations() { return phoneLibRelationsField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string SqlGetAppLibRelationsBak() { return appLibRelationsBakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string SqlGetAppLibRelations() { return appLibRelationsField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string SqlGetImageLibRelationsBak() { return imageLibRelationsBakField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <remarks>
		/// DDL StrMax=1024
		/// </remarks>
        public virtual string SqlGetImageLibRelations() { return imageLibRelationsField; }
        
		/// <summary>
		/// 设置数据
		/// </summary>
        public virtual DateTime SqlGetLastUpdateTime() { return lastUpdateTimeField; }
        
        #endregion
    }
}
