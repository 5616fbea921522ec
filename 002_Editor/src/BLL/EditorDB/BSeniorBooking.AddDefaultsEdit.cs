/*
 * Prepares and updates MSeniorBooking records through two static helpers. SetAddDefaultBase stamps
 * a record with its starting state: a UUID from GuidFactory for the given DBKey, zeroed ID and
 * status counters, an empty local status and reason, Add tags and the current time. Edit copies
 * only the named properties from one instance onto another, so a caller can apply a chosen subset
 * of fields. The two helpers share no state beyond the objects passed in. Both do nothing when
 * given null objects, and both log any exception instead of rethrowing it, so a caller never
 * learns that a call failed.
 */
namespace Editor.BLL.EditorDB
{
    #region 

    using System;
    using Editor.Domain.EditorDB;
    using Editor.Domain.Common;
    using Editor.BLL.EditorDB;
    using System.ComponentModel;
    using Editor.Domain.CommEnum;
    using System.Windows.Controls.Primitives;
    using Editor.BLL.Factory;
    using System.IO.IsolatedStorage;
    using System.Runtime.CompilerServices;

    #endregion 

    /// <summary>
    /// 高级预订(JW_SeniorBooking)数据表 操作类
    /// </summary>
    public partial class BSeniorBooking
    {
        #region 设置默认值
        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="aKey">数据库键</param>
        /// <param name="aSource">高级预订(JW_SeniorBooking)对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorBooking aSource)
        {
            // Any exception, such as one from GuidFactory, is logged and swallowed here, and
            // assignments made before the throw are kept. A failed call can therefore leave the
            // record only partly reset.
            try
            {
                // A null record is a silent no-op and nothing is logged.
                if (aSource != null)
                {
                    // This is the only step that uses aKey, passing it to GuidFactory.GetGuid to
                    // obtain the UUID.
                    aSource.UUID = GuidFactory.GetGuid(aKey);

                    // The ID is forced to 0 even if the caller already set one, so this method
                    // overwrites these fields rather than filling in only the missing ones.
                    aSource.ID = 0;

                    // Both status counters start at 0 whatever the incoming object held.
                    aSource.ConflictsStatus = 0;

                    aSource.RepeatStatus = 0;
                          
                    // OnlineStatus is set to the enum's None member.
                    aSource.OnlineStatus = EOnlineStatus.None;

                    // LocalStatus is set to an empty string rather than left null, so later string
                    // checks on it need no null test.
                    aSource.LocalStatus = string.Empty;

                    // Tag and TagBak both start as added, so before any edit the current and
                    // backup tags always agree for a new record.
                    aSource.Tag = ETagType.Add;
                                                  
                    aSource.TagBak = ETagType.Add;

                    // Reason is cleared to an empty string in the same way as LocalStatus.
                    aSource.Reason = string.Empty;
                    
                    // The timestamp is local time from DateTime.Now, not UTC. Fields not assigned
                    // in this block, such as PlanUUID, Title or the relation properties, keep
                    // whatever values the caller gave them.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception exc) 
            {
                // The error goes to the application logger, and control then returns normally to
                // the caller.
                App.Logging.LogContext.GetLogger().Print.Error(exc);
            }
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="aSource">源高级预订(JW_SeniorBooking)</param>
        /// <param name="aValue">目标高级预订(JW_SeniorBooking)</param>
        /// <param name="aValueColumns">需要编辑的列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorBooking aSource, MSeniorBooking aValue, params string[] aValueColumns)
        {
            // As in SetAddDefaultBase, failures are logged here, and properties copied before an
            // exception stay copied.
            try
            {
                // If either object is null, nothing is copied and nothing is logged.
                if (aSource != null && 
                    aValue != null)
                {
                    // Names are handled in the order given, and a repeated name just copies the
                    // same value again. An empty list copies nothing. Passing a null array
                    // explicitly makes foreach throw, which the catch below logs. For example,
                    // Edit(a, b, "Title", "TitleBak") copies exactly those two properties from b
                    // onto a.
                    foreach (string c in aValueColumns)
                    {
                        // Matching is exact and case-sensitive against the nameof constants, so
                        // "title" matches no case and is ignored.
                        switch (c)
                        {                            
                            // Identity fields can be copied too, so listing UUID or ID makes
                            // aSource take on aValue's identity.
                            case nameof(MSeniorBooking.UUID):
                                aSource.UUID = aValue.UUID;
                                break;
                            case nameof(MSeniorBooking.ID):
                                aSource.ID = aValue.ID;
                                break;
                            case nameof(MSeniorBooking.PlanUUID):
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case nameof(MSeniorBooking.PlanID):
                                aSource.PlanID = aValue.PlanID;
                                break;                            
                            case nameof(MSeniorBooking.GroupUUID):
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case nameof(MSeniorBooking.GroupID):
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case nameof(MSeniorBooking.ConflictsStatus):
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case nameof(MSeniorBooking.RepeatStatus):
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case nameof(MSeniorBooking.OnlineStatus):
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case nameof(MSeniorBooking.LocalStatus):
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            // Tag and TagBak are copied independently. Listing only Tag leaves
                            // TagBak unchanged, so after such an edit the two may differ.
                            case nameof(MSeniorBooking.Tag):
                                aSource.Tag = aValue.Tag;
                                break;
                            case nameof(MSeniorBooking.TagBak):
                                aSource.TagBak = aValue.TagBak;
                                break;
                            // Each content field has a Bak counterpart, and each side is copied
                            // only when its own name is listed. Listing Title alone does not touch
                            // TitleBak.
                            case nameof(MSeniorBooking.Title):
                                aSource.Title = aValue.Title;
                                break;
                            case nameof(MSeniorBooking.TitleBak):
                                aSource.TitleBak = aValue.TitleBak;
                                break;
                            case nameof(MSeniorBooking.ShowUrl):
                                aSource.ShowUrl = aValue.ShowUrl;
                                break;
                            case nameof(MSeniorBooking.ShowUrlBak):
                                aSource.ShowUrlBak = aValue.ShowUrlBak;
                                break;
                            case nameof(MSeniorBooking.TargetUrl):
                                aSource.TargetUrl = aValue.TargetUrl;
                                break;
                            case nameof(MSeniorBooking.TargetUrlBak):
                                aSource.TargetUrlBak = aValue.TargetUrlBak;
                                break;
                            case nameof(MSeniorBooking.PicImg):
                                aSource.PicImg = aValue.PicImg;
                                break;
                            case nameof(MSeniorBooking.PicImgBak):
                                aSource.PicImgBak = aValue.PicImgBak;
                                break;
                            case nameof(MSeniorBooking.DescText):
                                aSource.DescText = aValue.DescText;
                                break;
                            case nameof(MSeniorBooking.DescTextBak):
                                aSource.DescTextBak = aValue.DescTextBak;
                                break;
                            // The Subpath fields come in three numbered groups, each with a
                            // heading, price and URL plus their Bak copies. A group is copied only
                            // field by field as listed.
                            case nameof(MSeniorBooking.SubpathH11):
                                aSource.SubpathH11 = aValue.SubpathH11;
                                break;
                            case nameof(MSeniorBooking.SubpathH11Bak):
                                aSource.SubpathH11Bak = aValue.SubpathH11Bak;
                                break;
                            case nameof(MSeniorBooking.SubpathPrice1):
                                aSource.SubpathPrice1 = aValue.SubpathPrice1;
                                break;
                            case nameof(MSeniorBooking.SubpathPrice1Bak):
                                aSource.SubpathPrice1Bak = aValue.SubpathPrice1Bak;
                                break;
                            case nameof(MSeniorBooking.SubpathUrl1):
                                aSource.SubpathUrl1 = aValue.SubpathUrl1;
                                break;
                            case nameof(MSeniorBooking.SubpathUrl1Bak):
                                aSource.SubpathUrl1Bak = aValue.SubpathUrl1Bak;
                                break;
                            case nameof(MSeniorBooking.SubpathH12):
                                aSource.SubpathH12 = aValue.SubpathH12;
                                break;
                            case nameof(MSeniorBooking.SubpathH12Bak):
                                aSource.SubpathH12Bak = aValue.SubpathH12Bak;
                                break;
                            case nameof(MSeniorBooking.SubpathPrice2):
                                aSource.SubpathPrice2 = aValue.SubpathPrice2;
                                break;
                            case nameof(MSeniorBooking.SubpathPrice2Bak):
                                aSource.SubpathPrice2Bak = aValue.SubpathPrice2Bak;
                                break;
                            case nameof(MSeniorBooking.SubpathUrl2):
                                aSource.SubpathUrl2 = aValue.SubpathUrl2;
                                break;
                            case nameof(MSeniorBooking.SubpathUrl2Bak):
                                aSource.SubpathUrl2Bak = aValue.SubpathUrl2Bak;
                                break;
                            case nameof(MSeniorBooking.SubpathH13):
                                aSource.SubpathH13 = aValue.SubpathH13;
                                break;
                            case nameof(MSeniorBooking.SubpathH13Bak):
                                aSource.SubpathH13Bak = aValue.SubpathH13Bak;
                                break;
                            case nameof(MSeniorBooking.SubpathPrice3):
                                aSource.SubpathPrice3 = aValue.SubpathPrice3;
                                break;
                            case nameof(MSeniorBooking.SubpathPrice3Bak):
                                aSource.SubpathPrice3Bak = aValue.SubpathPrice3Bak;
                                break;
                            case nameof(MSeniorBooking.SubpathUrl3):
                                aSource.SubpathUrl3 = aValue.SubpathUrl3;
                                break;
                            case nameof(MSeniorBooking.SubpathUrl3Bak):
                                aSource.SubpathUrl3Bak = aValue.SubpathUrl3Bak;
                                break;
                            // Pause and Repeat, with their Bak versions, follow the same one-name,
                            // one-property rule.
                            case nameof(MSeniorBooking.Pause):
                                aSource.Pause = aValue.Pause;
                                break;
                            case nameof(MSeniorBooking.PauseBak):
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case nameof(MSeniorBooking.Repeat):
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case nameof(MSeniorBooking.RepeatBak):
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            case nameof(MSeniorBooking.Reason):
                                aSource.Reason = aValue.Reason;
                                break;
                            // These are plain assignments. If the relation properties are
                            // reference types, both objects afterwards refer to the same instance,
                            // and a later change through one is visible through the other.
                            case nameof(MSeniorBooking.PhoneLibRelationsBak):
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case nameof(MSeniorBooking.PhoneLibRelations):
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case nameof(MSeniorBooking.AppLibRelationsBak):
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case nameof(MSeniorBooking.AppLibRelations):
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case nameof(MSeniorBooking.ImageLibRelationsBak):
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case nameof(MSeniorBooking.ImageLibRelations):
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // LastUpdateTime is not refreshed by an edit. It changes only when it
                            // is listed, and then it takes aValue's time rather than the current
                            // time.
                            case nameof(MSeniorBooking.LastUpdateTime):
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;                            
                            // Unknown names are ignored without any log entry. A misspelled name,
                            // or a property with no case here, is silently not copied.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Logged and swallowed, so a caller cannot tell a failed edit from a successful
                // one.
                App.Logging.LogContext.GetLogger().Print.Error(exc);
            }
        }
        #endregion
    }
}
