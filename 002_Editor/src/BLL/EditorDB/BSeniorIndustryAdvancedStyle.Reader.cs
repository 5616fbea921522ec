/*
 * Copies one row of a DbDataReader into an MSeniorIndustryAdvancedStyle model, and stamps a model
 * with the default bookkeeping values for a new record. ReaderToModel takes each column value by
 * the name of the matching JW_SeniorIndustryAdvancedStyle property and passes the raw object to
 * the model's SqlSet* method for that field, so any conversion happens inside those setters. It
 * reads either every known column or only the columns the caller lists. SetAddDefaultBase gives
 * the model a fresh UUID and resets its ID, status, tag, pause and reason fields. Both methods
 * catch every exception and log it instead of rethrowing, so callers get no error signal.
 */
using Editor.Domain.EditorDB;
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIndustryAdvancedStyle
    {
        #region ==========转化==========
        /// <summary>
        /// The reader must already be positioned on a row, because every value comes from the
        /// current row through the reader's name indexer. NoInlining keeps this method as its own
        /// frame, so the stack traces it logs show where a failure happened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorIndustryAdvancedStyle aTargetModel, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // Because the try wraps the whole body, a failure partway through leaves the model
            // partly filled. Fields assigned before the failing column keep their new values, and
            // later fields keep whatever they held before.
            try
            {
                // A null target is a silent no-op, checked before the reader is touched. A null
                // aReader is not checked here; it fails on the first column read, and the catch
                // logs that failure.
                if (aTargetModel == null)
                {
                    return;
                }
                // 如果数据集字段为空，代表是默认的全部字段
                if (aColumns == null || aColumns.Length == 0)
                {
                    // A null or empty column list means the full set. The reader must then return
                    // every one of these columns, because a name the reader lacks makes the
                    // indexer throw and the remaining setters are skipped. For example, a query
                    // without PicImgBak fills every field up to PicImg and leaves TelPhone and
                    // everything after it untouched.
                    aTargetModel.SqlSetUUID(aReader[nameof(JW_SeniorIndustryAdvancedStyle.UUID)]);
                    aTargetModel.SqlSetID(aReader[nameof(JW_SeniorIndustryAdvancedStyle.ID)]);
                    aTargetModel.SqlSetPlanUUID(aReader[nameof(JW_SeniorIndustryAdvancedStyle.PlanUUID)]);
                    aTargetModel.SqlSetPlanID(aReader[nameof(JW_SeniorIndustryAdvancedStyle.PlanID)]);
                    aTargetModel.SqlSetGroupUUID(aReader[nameof(JW_SeniorIndustryAdvancedStyle.GroupUUID)]);
                    aTargetModel.SqlSetGroupID(aReader[nameof(JW_SeniorIndustryAdvancedStyle.GroupID)]);
                    aTargetModel.SqlSetConflictsStatus(aReader[nameof(JW_SeniorIndustryAdvancedStyle.ConflictsStatus)]);
                    aTargetModel.SqlSetRepeatStatus(aReader[nameof(JW_SeniorIndustryAdvancedStyle.RepeatStatus)]);
                    aTargetModel.SqlSetOnlineStatus( aReader[nameof(JW_SeniorIndustryAdvancedStyle.OnlineStatus)]);
                    aTargetModel.SqlSetLocalStatus( aReader[nameof(JW_SeniorIndustryAdvancedStyle.LocalStatus)]);
                    aTargetModel.SqlSetTag(aReader[nameof(JW_SeniorIndustryAdvancedStyle.Tag)]);
                    aTargetModel.SqlSetTagBak(aReader[nameof(JW_SeniorIndustryAdvancedStyle.TagBak)]);
                    aTargetModel.SqlSetPause(aReader[nameof(JW_SeniorIndustryAdvancedStyle.Pause)]);
                    aTargetModel.SqlSetPauseBak( aReader[nameof(JW_SeniorIndustryAdvancedStyle.PauseBak)]);
                    aTargetModel.SqlSetRepeat(aReader[nameof(JW_SeniorIndustryAdvancedStyle.Repeat)]);
                    aTargetModel.SqlSetReapeatBak(aReader[nameof(JW_SeniorIndustryAdvancedStyle.ReapeatBak)]);
                    aTargetModel.SqlSetTitle(aReader[nameof(JW_SeniorIndustryAdvancedStyle.Title)]);
                    aTargetModel.SqlSetTitleBak(aReader[nameof(JW_SeniorIndustryAdvancedStyle.TitleBak)]);
                    aTargetModel.SqlSetShowUrl(aReader[nameof(JW_SeniorIndustryAdvancedStyle.ShowUrl)]);
                    aTargetModel.SqlSetShowUrlBak(aReader[nameof(JW_SeniorIndustryAdvancedStyle.ShowUrlBak)]);
                    aTargetModel.SqlSetVisitUrl(aReader[nameof(JW_SeniorIndustryAdvancedStyle.VisitUrl)]);
                    aTargetModel.SqlSetVisitUrlBak( aReader[nameof(JW_SeniorIndustryAdvancedStyle.VisitUrlBak)]);
                    aTargetModel.SqlSetDesc(aReader[nameof(JW_SeniorIndustryAdvancedStyle.Desc)]);
                    aTargetModel.SqlSetDescBak(aReader[nameof(JW_SeniorIndustryAdvancedStyle.DescBak)]);
                    aTargetModel.SqlSetPicImg(aReader[nameof(JW_SeniorIndustryAdvancedStyle.PicImg)]);
                    aTargetModel.SqlSetPicImgBak(aReader[nameof(JW_SeniorIndustryAdvancedStyle.PicImgBak)]);
                    aTargetModel.SqlSetTelPhone(aReader[nameof(JW_SeniorIndustryAdvancedStyle.TelPhone)]);
                    aTargetModel.SqlSetTelPhoneBak(aReader[nameof(JW_SeniorIndustryAdvancedStyle.TelPhoneBak)]);
                    aTargetModel.SqlSetReason( aReader[nameof(JW_SeniorIndustryAdvancedStyle.Reason)]);
                    aTargetModel.SqlSetPhoneLibRelations( aReader[nameof(JW_SeniorIndustryAdvancedStyle.PhoneLibRelations)]);
                    aTargetModel.SqlSetPhoneLibRelationsBak( aReader[nameof(JW_SeniorIndustryAdvancedStyle.PhoneLibRelationsBak)]);
                    aTargetModel.SqlSetImageLibRelations( aReader[nameof(JW_SeniorIndustryAdvancedStyle.ImageLibRelations)]);
                    aTargetModel.SqlSetImageLibRelationsBak( aReader[nameof(JW_SeniorIndustryAdvancedStyle.ImageLibRelationsBak)]);
                    // LastUpdateTime is read last, so a failure on any earlier column also leaves
                    // this field unchanged.
                    aTargetModel.SqlSetLastUpdateTime(aReader[nameof(JW_SeniorIndustryAdvancedStyle.LastUpdateTime)]);
                }
                // 读取数据集中的字段（根据字段数组）
                else
                {
                    // The fields are assigned in the order of aColumns. If a column appears twice,
                    // it is read and set twice with the same value.
                    foreach (var item in aColumns)
                    {
                        object aValue = null;
                        // The value is read before the switch looks at the name. A listed column
                        // that the reader does not return therefore throws even if no case would
                        // use it, and the rest of the list is abandoned.
                        aValue = aReader[item.ColumnName];
                        // Each case compares the name with exact, case-sensitive string equality
                        // against the property name. A column such as "title" or "Extra" is still
                        // read from the reader, but it matches no case and is discarded without
                        // touching the model.
                        switch (item.ColumnName)
                        {
                            case nameof(JW_SeniorIndustryAdvancedStyle.UUID):
                                aTargetModel.SqlSetUUID(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.ID):
                                aTargetModel.SqlSetID(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.PlanUUID):
                                aTargetModel.SqlSetPlanUUID(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.PlanID):
                                aTargetModel.SqlSetPlanID(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.GroupUUID):
                                aTargetModel.SqlSetGroupUUID(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.GroupID):
                                aTargetModel.SqlSetGroupID(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.ConflictsStatus):
                                aTargetModel.SqlSetConflictsStatus(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.RepeatStatus):
                                aTargetModel.SqlSetRepeatStatus(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.OnlineStatus):
                                aTargetModel.SqlSetOnlineStatus(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.LocalStatus):
                                aTargetModel.SqlSetLocalStatus(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.Tag):
                                aTargetModel.SqlSetTag(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.TagBak):
                                aTargetModel.SqlSetTagBak(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.Pause):
                                aTargetModel.SqlSetPause(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.PauseBak):
                                aTargetModel.SqlSetPauseBak(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.Repeat):
                                aTargetModel.SqlSetRepeat(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.ReapeatBak):
                                aTargetModel.SqlSetReapeatBak(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.Title):
                                aTargetModel.SqlSetTitle(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.TitleBak):
                                aTargetModel.SqlSetTitleBak(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.ShowUrl):
                                aTargetModel.SqlSetShowUrl(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.ShowUrlBak):
                                aTargetModel.SqlSetShowUrlBak(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.VisitUrl):
                                aTargetModel.SqlSetVisitUrl(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.VisitUrlBak):
                                aTargetModel.SqlSetVisitUrlBak(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.Desc):
                                aTargetModel.SqlSetDesc(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.DescBak):
                                aTargetModel.SqlSetDescBak(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.PicImg):
                                aTargetModel.SqlSetPicImg(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.PicImgBak):
                                aTargetModel.SqlSetPicImgBak(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.TelPhone):
                                aTargetModel.SqlSetTelPhone(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.TelPhoneBak):
                                aTargetModel.SqlSetTelPhoneBak(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.Reason):
                                aTargetModel.SqlSetReason(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.PhoneLibRelations):
                                aTargetModel.SqlSetPhoneLibRelations(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.PhoneLibRelationsBak):
                                aTargetModel.SqlSetPhoneLibRelationsBak(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.ImageLibRelations):
                                aTargetModel.SqlSetImageLibRelations(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.ImageLibRelationsBak):
                                aTargetModel.SqlSetImageLibRelationsBak(aValue);
                                break;

                            case nameof(JW_SeniorIndustryAdvancedStyle.LastUpdateTime):
                                aTargetModel.SqlSetLastUpdateTime(aValue);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller cannot tell a complete load
                // from a partial one. The caller should not assume every requested field was set.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region ==========通用方法==========
        // 设置为插入前的默认有效的基础数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(Domain.Common.DBKey aKey, Domain.EditorDB.MSeniorIndustryAdvancedStyle aSource)
        {
            // Any exception from the GUID factory or a property setter is logged here and not
            // rethrown.
            try
            {
                // A null model is ignored, so no fields are reset and no exception is raised.
                if (aSource != null)
                {
                    // The UUID is set first, from a GUID generated for aKey. If that call throws,
                    // none of the later defaults are applied.
                    aSource.UUID = BLL.Factory.GuidFactory.GetGuid(aKey);
                    // ID goes back to 0, as do the two status counters below it. Any ID copied
                    // from an existing row is cleared, so it is not reused when the record is
                    // inserted.
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    // LocalStatus is set to an empty string rather than null, and Reason is
                    // handled the same way further down.
                    aSource.OnlineStatus = Domain.CommEnum.EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    // Tag and its Bak twin both start at Add, and Pause and its Bak twin both
                    // start at enable. Each pair therefore begins with equal values. Fields not
                    // listed here, including ReapeatBak and every content field such as Title,
                    // ShowUrl, Desc and the library relations, keep whatever the caller put in
                    // them.
                    aSource.Tag = Domain.CommEnum.ETagType.Add;
                    aSource.TagBak = Domain.CommEnum.ETagType.Add;
                    aSource.Pause = Domain.CommEnum.EPause.enable;
                    aSource.PauseBak = Domain.CommEnum.EPause.enable;
                    aSource.Repeat = 0;
                    aSource.Reason = string.Empty;
                    // DateTime.Now records local time, not UTC, so this timestamp depends on the
                    // machine's time zone.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // The failure is only logged, so the model may come back with some defaults
                // applied and others not.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
