/*
 * Prepares and changes MSeniorBanner records in place for the editor's add, edit and backup steps.
 * SetAddDefaultBase stamps a new record with a generated UUID, a zero ID, cleared statuses and the
 * Add tag. Edit copies only the named properties from a value object onto the target. UpdateBak
 * copies each editable field into its Bak twin, so the Bak fields hold the last accepted state.
 * All three return nothing, do nothing on a null object, and log any exception instead of throwing
 * it, so callers cannot tell a failed call from a successful one.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;

namespace Editor.BLL.EditorDB {
    public partial class BSeniorBanner {
        // ================================================================================
        #region Edit

        /// <summary>
        /// 默认赋值
        /// </summary>
        /// <param name="aKey">JSON用户KEY</param>
        /// <param name="aSource">源对象</param>
        public static void SetAddDefaultBase(DBKey aKey, MSeniorBanner aSource) {
            // Any exception is caught and logged below; fields assigned before the failure keep
            // their new values, so the object can be left partly initialized.
            try {
                if (aSource != null) {
                    // The UUID comes from GuidFactory keyed by the caller's DBKey; link fields
                    // such as PlanUUID, PlanID, GroupUUID and GroupID are left as the caller set
                    // them.
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    // ID is reset to 0 for every new record, whatever value the object held
                    // before.
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    // OnlineStatus starts at None and ConflictsStatus and RepeatStatus at 0;
                    // LocalStatus and Reason become empty strings, not null.
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    // Tag and TagBak are both set to Add, so a later UpdateBak, which copies Tag
                    // into TagBak, leaves the pair unchanged until Tag itself is edited.
                    aSource.Tag = ETagType.Add;
                    aSource.TagBak = ETagType.Add;
                    aSource.Reason = string.Empty;
                    // DateTime.Now gives local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            } catch (Exception ex) {
                // The exception is logged and swallowed; nothing is rethrown to the caller.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="aSource">源对象</param>
        /// <param name="aValue">值对象</param>
        /// <param name="aValueColumns">更新属性</param>
        public static void Edit(MSeniorBanner aSource, MSeniorBanner aValue,
            params string[] aValueColumns) {
            try {
                // Both objects must be non-null; if either is null the call does nothing. aSource
                // is changed in place and aValue is only read.
                if (aSource != null && aValue != null) {
                    // Names are matched exactly and case-sensitively against the property names. A
                    // name with no matching case is skipped silently, a duplicate copies the same
                    // value again, and an empty list changes nothing. A null aValueColumns makes
                    // the foreach throw, and the catch logs it. Example: Edit(src, val, "Title",
                    // "TitleBak") copies exactly those two properties and leaves every other field
                    // of src as it was.
                    foreach (var item in aValueColumns) {
                        // nameof yields the plain property name, e.g.
                        // nameof(JW_SeniorBanner.Title) is "Title", so the strings callers pass
                        // must be JW_SeniorBanner property names even though both objects are
                        // MSeniorBanner.
                        switch (item) {
                            // Each property and its Bak twin have separate cases, so updating a
                            // field together with its backup needs both names in the list.
                            case nameof(JW_SeniorBanner.UUID):
                                aSource.UUID = aValue.UUID;
                                break;
                            case nameof(JW_SeniorBanner.ID):
                                aSource.ID = aValue.ID;
                                break;
                            case nameof(JW_SeniorBanner.PlanUUID):
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case nameof(JW_SeniorBanner.PlanID):
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case nameof(JW_SeniorBanner.GroupUUID):
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case nameof(JW_SeniorBanner.GroupID):
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case nameof(JW_SeniorBanner.ConflictsStatus):
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case nameof(JW_SeniorBanner.RepeatStatus):
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case nameof(JW_SeniorBanner.OnlineStatus):
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case nameof(JW_SeniorBanner.LocalStatus):
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            case nameof(JW_SeniorBanner.Tag):
                                aSource.Tag = aValue.Tag;
                                break;
                            case nameof(JW_SeniorBanner.TagBak):
                                aSource.TagBak = aValue.TagBak;
                                break;
                            case nameof(JW_SeniorBanner.Title):
                                aSource.Title = aValue.Title;
                                break;
                            case nameof(JW_SeniorBanner.TitleBak):
                                aSource.TitleBak = aValue.TitleBak;
                                break;
                            case nameof(JW_SeniorBanner.ShowUrl):
                                aSource.ShowUrl = aValue.ShowUrl;
                                break;
                            case nameof(JW_SeniorBanner.ShowUrlBak):
                                aSource.ShowUrlBak = aValue.ShowUrlBak;
                                break;
                            case nameof(JW_SeniorBanner.TargetUrl):
                                aSource.TargetUrl = aValue.TargetUrl;
                                break;
                            case nameof(JW_SeniorBanner.TargetUrlBak):
                                aSource.TargetUrlBak = aValue.TargetUrlBak;
                                break;
                            case nameof(JW_SeniorBanner.PicImg):
                                aSource.PicImg = aValue.PicImg;
                                break;
                            case nameof(JW_SeniorBanner.PicImgBak):
                                aSource.PicImgBak = aValue.PicImgBak;
                                break;
                            case nameof(JW_SeniorBanner.DescText):
                                aSource.DescText = aValue.DescText;
                                break;
                            case nameof(JW_SeniorBanner.DescTextBak):
                                aSource.DescTextBak = aValue.DescTextBak;
                                break;
                            case nameof(JW_SeniorBanner.SubpathH11):
                                aSource.SubpathH11 = aValue.SubpathH11;
                                break;
                            case nameof(JW_SeniorBanner.SubpathH11Bak):
                                aSource.SubpathH11Bak = aValue.SubpathH11Bak;
                                break;
                            case nameof(JW_SeniorBanner.SubpathUrl1):
                                aSource.SubpathUrl1 = aValue.SubpathUrl1;
                                break;
                            case nameof(JW_SeniorBanner.SubpathUrl1Bak):
                                aSource.SubpathUrl1Bak = aValue.SubpathUrl1Bak;
                                break;
                            case nameof(JW_SeniorBanner.SubpathH12):
                                aSource.SubpathH12 = aValue.SubpathH12;
                                break;
                            case nameof(JW_SeniorBanner.SubpathH12Bak):
                                aSource.SubpathH12Bak = aValue.SubpathH12Bak;
                                break;
                            case nameof(JW_SeniorBanner.SubpathUrl2):
                                aSource.SubpathUrl2 = aValue.SubpathUrl2;
                                break;
                            case nameof(JW_SeniorBanner.SubpathUrl2Bak):
                                aSource.SubpathUrl2Bak = aValue.SubpathUrl2Bak;
                                break;
                            case nameof(JW_SeniorBanner.SubpathH13):
                                aSource.SubpathH13 = aValue.SubpathH13;
                                break;
                            case nameof(JW_SeniorBanner.SubpathH13Bak):
                                aSource.SubpathH13Bak = aValue.SubpathH13Bak;
                                break;
                            case nameof(JW_SeniorBanner.SubpathUrl3):
                                aSource.SubpathUrl3 = aValue.SubpathUrl3;
                                break;
                            case nameof(JW_SeniorBanner.SubpathUrl3Bak):
                                aSource.SubpathUrl3Bak = aValue.SubpathUrl3Bak;
                                break;
                            case nameof(JW_SeniorBanner.Pause):
                                aSource.Pause = aValue.Pause;
                                break;
                            case nameof(JW_SeniorBanner.PauseBak):
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case nameof(JW_SeniorBanner.Repeat):
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case nameof(JW_SeniorBanner.RepeatBak):
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            case nameof(JW_SeniorBanner.Reason):
                                aSource.Reason = aValue.Reason;
                                break;
                            // For the three relations pairs the Bak case comes first; case order
                            // has no effect here because each name matches exactly one case.
                            case nameof(JW_SeniorBanner.PhoneLibRelationsBak):
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case nameof(JW_SeniorBanner.PhoneLibRelations):
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case nameof(JW_SeniorBanner.AppLibRelationsBak):
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case nameof(JW_SeniorBanner.AppLibRelations):
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case nameof(JW_SeniorBanner.ImageLibRelationsBak):
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case nameof(JW_SeniorBanner.ImageLibRelations):
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // LastUpdateTime changes only when it is named; Edit never stamps the
                            // current time by itself.
                            case nameof(JW_SeniorBanner.LastUpdateTime):
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }

                    }

                }
            } catch (Exception ex) {
                // Properties copied before the exception keep their new values; the rest stay as
                // they were.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新_Bak属性
        /// </summary>
        /// <param name="aSource">源对象</param>
        public static void UpdateBak(MSeniorBanner aSource) {
            try {
                // Call this once the live fields hold the state to keep as the baseline; a null
                // object is ignored.
                if (aSource != null) {
                    // Each assignment overwrites the previous backup with the live value. UUID, ID
                    // and link fields, the status fields, Reason and LastUpdateTime are not
                    // touched here.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.PicImgBak = aSource.PicImg;
                    aSource.DescTextBak = aSource.DescText;
                    aSource.SubpathH11Bak = aSource.SubpathH11;
                    aSource.SubpathUrl1Bak = aSource.SubpathUrl1;
                    aSource.SubpathH12Bak = aSource.SubpathH12;
                    aSource.SubpathUrl2Bak = aSource.SubpathUrl2;
                    aSource.SubpathH13Bak = aSource.SubpathH13;
                    aSource.SubpathUrl3Bak = aSource.SubpathUrl3;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            } catch (Exception ex) {
                // Logged and swallowed as in the other methods; Bak fields assigned before the
                // exception stay updated.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


        #endregion
    }
}
