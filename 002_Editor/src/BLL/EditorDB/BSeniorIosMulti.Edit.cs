/*
 * Holds three static helpers for MSeniorIosMulti records: one fills default values on a record
 * about to be added, one copies a caller-chosen set of named properties from one instance onto
 * another, and one snapshots the current values into their matching "Bak" properties. Each helper
 * changes the object it is given in place and returns nothing. Each ignores null input, and any
 * exception is logged through App.Logging and swallowed, so callers get no failure signal. The Bak
 * properties pair with current ones: UpdateBak refreshes them from the current values, and Edit
 * can write either side when asked by name.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.DalInterface;
using Editor.Domain.EditorDB;
using System;
using System.Data;
using Editor.BLL.Factory;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMulti
    {
        /// <summary>
        /// 根据默认值设置
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource">修改源</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorIosMulti aSource)
        {
            // Any exception thrown while assigning defaults is caught below, so assignments made
            // before the failure stay on the object.
            try
            {
                // A null record is skipped silently rather than raising, so a caller cannot tell a
                // skipped call from a completed one.
                if (aSource != null)
                {
                    //UUID 唯一标识
                    aSource.UUID= GuidFactory.GetGuid(aKey);
                   														//ID 系统标识
aSource.ID= 0;
														//PlanUUID 方案唯一标识
														//PlanID 方案标识
														//GroupUUID 媒体组唯一标识
														//GroupID 媒体组标识
														//ConflictsStatus 冲突状态   0 正常（CConflictsState__0） 1 rcl重复名称（CConflictsState__1）  2 rcl重复网址（CConflictsState__2） 3 rcl复制产生（CConflictsState__3） 4 rcl修改冲突（CConflictsState__4） 5 rcl删除丢失（CConflictsState__5） 10 data修改冲突（CConflictsState__10） 11 data创建冲突（CConflictsState__11）
aSource.ConflictsStatus= 0;
														//RepeatStatus 重复状态   0 正常（CRepeatState__0） 1 同名同域名重复（CRepeatState__1） 2 同名重复（CRepeatState__2） 3 同域名重复（CRepeatState__3）
aSource.RepeatStatus= 0;
														//OnlineStatus 在线状态   517 操作（EOnlineStatus_Enum_517） 593 在线（EOnlineStatus_Enum_593） 605 离线（EOnlineStatus_Enum_605）
aSource.OnlineStatus= EOnlineStatus.None;
														//LocalStatus 本地状态  反向关联
aSource.LocalStatus=string. Empty;
														//Tag 当前数据标记类型   0 全部（TagType_0） 1 正常（TagType_1） 202 错误（TagType_202） 206 重复（TagType_206） 219 强制（TagType_219） 620 修改冲突（TagType_620） 625 数据冲突（TagType_625） 1301 未投放（TagType_1301）
aSource.Tag= ETagType.Add;
															//TagBak 备份上次标记
aSource.TagBak= ETagType.Add;
															//Title名称
														//TitleBak 名称备份
														//ShowUrl 展示网址
														//ShowUrlBak 展示网址备份
														//TargetUrl 点击打开地址
														//TargetUrlBak 点击打开地址备份
														//Appname1H1 App名称1-文字
														//Appname1H1Bak App名称1-文字备份
														//Pic1Img App图片1-图片
														//Pic1ImgBak App图片1-图片备份
														//IosdownloadUrl1 下载链接1-链接
														//IosdownloadUrl1Bak 下载链接1-链接备份
														//Appname2H1 App名称2-文字
														//Appname2H1Bak App名称2-文字备份
														//Pic2Img App图片2-图片
														//Pic2ImgBak App图片2-图片备份
														//IosdownloadUrl2 下载链接2-链接
														//IosdownloadUrl2Bak 下载链接2-链接备份
														//Appname3H1 App名称3-文字
														//Appname3H1Bak App名称3-文字备份
														//Pic3Img App图片3-图片
														//Pic3ImgBak App图片3-图片备份
														//IosdownloadUrl3 下载链接3-链接
														//IosdownloadUrl3Bak 下载链接3-链接备份
														//Pause 暂停
														//PauseBak 暂停备份
														//Repeat 重复
														//RepeatBak 重复备份
														//Reason 原因
aSource.Reason=string.Empty;
														//PhoneLibRelationsBak 手机库关联备份
														//PhoneLibRelations 手机库关联
														//AppLibRelationsBak 应用库关联备份
														//AppLibRelations 应用库关联
														//ImageLibRelationsBak 图片库关联备份
														//ImageLibRelations 图片库关联
														//LastUpdateTime 数据最后更新时间
aSource.LastUpdateTime= System.DateTime.Now;
					}
            }
            catch (System.Exception ex)
            {
                // The exception is only logged; it is not rethrown, so the caller continues with a
                // possibly partly initialized record.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so it still shows by name in logged
        /// stack traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorIosMulti aSource, MSeniorIosMulti aValue, params string[] aValueColumns)
        {
            // As in the other helpers, a failure partway through the loop leaves every property
            // assigned before it changed, and the exception is logged and swallowed.
            try
            {
                // Both records must be non-null; otherwise the method does nothing, even when
                // column names are given.
                if (aSource != null && aValue != null)
                {
                    // Columns are handled in the order given. An empty array changes nothing. A
                    // repeated name assigns the same value twice with the same result. A null
                    // array makes foreach throw, and the catch below logs it.
                    foreach (string field in aValueColumns)
                    {
                        // Matching is exact, ordinal and case-sensitive on property names. A name
                        // with no case, such as "title" or a misspelling, is skipped with no
                        // error. For example, Edit(a, b, "Title", "Pause", "Foo") sets a.Title and
                        // a.Pause from b and ignores "Foo". Adding a property to MSeniorIosMulti
                        // needs a new case here, or Edit will never copy it.
                        switch (field)
                        {
                            // UUID and ID can be overwritten like any other column, so a caller
                            // that lists them changes the record's identity, not just its content.
                            case "UUID":
                                aSource.UUID = aValue.UUID;
                                break;
                            case "ID":
                                aSource.ID = aValue.ID;
                                break;
                            case "PlanUUID":
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case "PlanID":
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case "GroupUUID":
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case "GroupID":
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case "ConflictsStatus":
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case "RepeatStatus":
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case "OnlineStatus":
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case "LocalStatus":
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            // Tag and TagBak are separate columns. Listing only "Tag" leaves the
                            // backup as it was, which keeps a difference from the last snapshot
                            // that UpdateBak would otherwise erase.
                            case "Tag":
                                aSource.Tag = aValue.Tag;
                                break;
                            case "TagBak":
                                aSource.TagBak = aValue.TagBak;
                                break;
                            case "Title":
                                aSource.Title = aValue.Title;
                                break;
                            case "TitleBak":
                                aSource.TitleBak = aValue.TitleBak;
                                break;
                            case "ShowUrl":
                                aSource.ShowUrl = aValue.ShowUrl;
                                break;
                            case "ShowUrlBak":
                                aSource.ShowUrlBak = aValue.ShowUrlBak;
                                break;
                            case "TargetUrl":
                                aSource.TargetUrl = aValue.TargetUrl;
                                break;
                            case "TargetUrlBak":
                                aSource.TargetUrlBak = aValue.TargetUrlBak;
                                break;
                            case "Appname1H1":
                                aSource.Appname1H1 = aValue.Appname1H1;
                                break;
                            case "Appname1H1Bak":
                                aSource.Appname1H1Bak = aValue.Appname1H1Bak;
                                break;
                            case "Pic1Img":
                                aSource.Pic1Img = aValue.Pic1Img;
                                break;
                            case "Pic1ImgBak":
                                aSource.Pic1ImgBak = aValue.Pic1ImgBak;
                                break;
                            case "IosdownloadUrl1":
                                aSource.IosdownloadUrl1 = aValue.IosdownloadUrl1;
                                break;
                            case "IosdownloadUrl1Bak":
                                aSource.IosdownloadUrl1Bak = aValue.IosdownloadUrl1Bak;
                                break;
                            case "Appname2H1":
                                aSource.Appname2H1 = aValue.Appname2H1;
                                break;
                            case "Appname2H1Bak":
                                aSource.Appname2H1Bak = aValue.Appname2H1Bak;
                                break;
                            case "Pic2Img":
                                aSource.Pic2Img = aValue.Pic2Img;
                                break;
                            case "Pic2ImgBak":
                                aSource.Pic2ImgBak = aValue.Pic2ImgBak;
                                break;
                            case "IosdownloadUrl2":
                                aSource.IosdownloadUrl2 = aValue.IosdownloadUrl2;
                                break;
                            case "IosdownloadUrl2Bak":
                                aSource.IosdownloadUrl2Bak = aValue.IosdownloadUrl2Bak;
                                break;
                            case "Appname3H1":
                                aSource.Appname3H1 = aValue.Appname3H1;
                                break;
                            case "Appname3H1Bak":
                                aSource.Appname3H1Bak = aValue.Appname3H1Bak;
                                break;
                            case "Pic3Img":
                                aSource.Pic3Img = aValue.Pic3Img;
                                break;
                            case "Pic3ImgBak":
                                aSource.Pic3ImgBak = aValue.Pic3ImgBak;
                                break;
                            case "IosdownloadUrl3":
                                aSource.IosdownloadUrl3 = aValue.IosdownloadUrl3;
                                break;
                            case "IosdownloadUrl3Bak":
                                aSource.IosdownloadUrl3Bak = aValue.IosdownloadUrl3Bak;
                                break;
                            case "Pause":
                                aSource.Pause = aValue.Pause;
                                break;
                            case "PauseBak":
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case "Repeat":
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case "RepeatBak":
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            case "Reason":
                                aSource.Reason = aValue.Reason;
                                break;
                            case "PhoneLibRelationsBak":
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case "PhoneLibRelations":
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case "AppLibRelationsBak":
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case "AppLibRelations":
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case "ImageLibRelationsBak":
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case "ImageLibRelations":
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // LastUpdateTime is copied only when listed. Edit never stamps the
                            // time itself, so a caller that wants a fresh timestamp must set it or
                            // list it.
                            case "LastUpdateTime":
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Logging and swallowing here means an Edit that stopped partway cannot be told
                // apart from one that finished.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so it still shows by name in logged
        /// stack traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorIosMulti aSource)
        {
            // Any exception while copying is logged below and not rethrown, so some Bak properties
            // may already hold new values while later ones still hold old ones.
            try
            {
                // A null record is ignored without error.
                if (aSource != null)
                {
                    // Each assignment reads the current property and writes its Bak partner, so
                    // after this call the two sides match until the next change. UUID, ID, the
                    // plan and group keys, the three status properties, Reason and LastUpdateTime
                    // have no Bak partner and are left untouched.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.Appname1H1Bak = aSource.Appname1H1;
                    aSource.Pic1ImgBak = aSource.Pic1Img;
                    aSource.IosdownloadUrl1Bak = aSource.IosdownloadUrl1;
                    aSource.Appname2H1Bak = aSource.Appname2H1;
                    aSource.Pic2ImgBak = aSource.Pic2Img;
                    aSource.IosdownloadUrl2Bak = aSource.IosdownloadUrl2;
                    aSource.Appname3H1Bak = aSource.Appname3H1;
                    aSource.Pic3ImgBak = aSource.Pic3Img;
                    aSource.IosdownloadUrl3Bak = aSource.IosdownloadUrl3;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    // The three relation properties are assigned, not rebuilt. If they are
                    // reference types, the Bak side refers to the same object as the current side,
                    // so changing that object in place would show up in both.
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (System.Exception ex)
            {
                // As in the other helpers, the exception is logged and not rethrown, and the
                // caller gets no sign that the snapshot was incomplete.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
