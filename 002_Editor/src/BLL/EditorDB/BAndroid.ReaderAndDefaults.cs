/*
 * Copies one data row from a DbDataReader into an MAndroid model through its SqlSet methods, and
 * fills a new MAndroid with starting values. ReaderToModel reads either its full fixed column list
 * or only the columns the caller names. The caller must have already positioned the reader on a
 * row, and the method neither advances nor closes it. SetAddDefaultBase assigns a UUID and resets
 * the status, tag, reason, time and package fields. Both methods catch and log every exception, so
 * a failure part way through leaves the model partly updated and the caller gets no signal.
 */
namespace Editor.BLL.EditorDB
{
    using System;
    using System.Data.Common;
    using System.Runtime.CompilerServices;
    using Editor.BLL.Factory;
    using Editor.Domain.EditorDB;
    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;
    using Editor.Domain.SQL.Model;

    public partial class BAndroid
    {
        #region SqlConn -Reader

        /// <summary>
        /// 外部 conn中 流数据更新Model
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MAndroid aTargetModel, params SqlColumn[] aColumns)
        {
            // Any exception from the reader or a setter stops the copy at that point. Setters that
            // already ran keep their values, and the handler below only logs the error.
            try
            {
                // A null target returns before the reader is touched. A null reader is not checked
                // here: the first index throws, and the handler below catches it.
                if (aTargetModel == null) return;

                // With no column list, every name below is read, so the query's result set must
                // contain all of them. A query that selects only UUID and ID has to pass those two
                // SqlColumns so that only they are read.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // The reader is indexed with the same names used in the switch below, so
                    // renaming a column here means changing both places together.
                    aTargetModel.SqlSetUUID(aReader["UUID"]);
                    aTargetModel.SqlSetID(aReader["ID"]);
                    // Each value goes to its setter exactly as the reader returns it, with
                    // DBNull.Value for a database NULL. Any conversion is left to the SqlSet
                    // methods.
                    aTargetModel.SqlSetPlanUUID(aReader["PlanUUID"]);
                    aTargetModel.SqlSetPlanID(aReader["PlanID"]);
                    aTargetModel.SqlSetGroupUUID(aReader["GroupUUID"]);
                    aTargetModel.SqlSetGroupID(aReader["GroupID"]);
                    aTargetModel.SqlSetConflictsStatus(aReader["ConflictsStatus"]);
                    aTargetModel.SqlSetRepeatStatus(aReader["RepeatStatus"]);
                    aTargetModel.SqlSetOnlineStatus(aReader["OnlineStatus"]);
                    aTargetModel.SqlSetLocalStatus(aReader["LocalStatus"]);
                    aTargetModel.SqlSetTag(aReader["Tag"]);
                    aTargetModel.SqlSetTagBak(aReader["TagBak"]);
                    aTargetModel.SqlSetAppnameH1(aReader["AppnameH1"]);
                    aTargetModel.SqlSetAppnameH1Bak(aReader["AppnameH1Bak"]);
                    aTargetModel.SqlSetPicImg(aReader["PicImg"]);
                    aTargetModel.SqlSetPicImgBak(aReader["PicImgBak"]);
                    aTargetModel.SqlSetAndroiddownloadUrl(aReader["AndroiddownloadUrl"]);
                    aTargetModel.SqlSetAndroiddownloadUrlBak(aReader["AndroiddownloadUrlBak"]);
                    aTargetModel.SqlSetAndroiddetailUrl(aReader["AndroiddetailUrl"]);
                    aTargetModel.SqlSetAndroiddetailUrlBak(aReader["AndroiddetailUrlBak"]);
                    // 审计反馈记录-暂存 2024年07月09日 15:18:33
                    aTargetModel.SqlSetPackageNameH1(aReader["PackageNameH1"]);
                    aTargetModel.SqlSetPackageNameH1Bak(aReader["PackageNameH1Bak"]);
                    aTargetModel.SqlSetPackageVersionH1(aReader["PackageVersionH1"]);
                    aTargetModel.SqlSetPackageVersionH1Bak(aReader["PackageVersionH1Bak"]);
                    // ---end---
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                    aTargetModel.SqlSetImageLibRelations(aReader["ImageLibRelations"]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
                    aTargetModel.SqlSetAppLibRelations(aReader["AppLibRelations"]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
                    aTargetModel.SqlSetReason(aReader["Reason"]);
                    // LastUpdateTime is read from the row like any other column. SetAddDefaultBase
                    // stamps it only on a new object.
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    // Columns are applied in the order given. A repeated column sets the same
                    // field twice from the same row, so the result is unchanged.
                    foreach (SqlColumn sqlColumn in aColumns)
                    {
                        object value = null;
                        // The reader is indexed with the caller's name before the switch runs, so
                        // an unknown name can throw here even though no case would use it.
                        value = aReader[sqlColumn.ColumnName];

                        // Each case ends with continue, which moves to the next column. Because
                        // nothing follows the switch inside the loop, it acts the same as break.
                        switch (sqlColumn.ColumnName)
                        {
                            // A case only matches when the name is identical character for
                            // character. A name with no case is skipped, but it has already been
                            // read from the reader above.
                            case "UUID": aTargetModel.SqlSetUUID(value); continue;
                            case "ID": aTargetModel.SqlSetID(value); continue;
                            case "PlanUUID": aTargetModel.SqlSetPlanUUID(value); continue;
                            case "PlanID": aTargetModel.SqlSetPlanID(value); continue;
                            case "GroupUUID": aTargetModel.SqlSetGroupUUID(value); continue;
                            case "GroupID": aTargetModel.SqlSetGroupID(value); continue;
                            case "ConflictsStatus": aTargetModel.SqlSetConflictsStatus(value); continue;
                            case "RepeatStatus": aTargetModel.SqlSetRepeatStatus(value); continue;
                            case "OnlineStatus": aTargetModel.SqlSetOnlineStatus(value); continue;
                            case "LocalStatus": aTargetModel.SqlSetLocalStatus(value); continue;
                            case "Tag": aTargetModel.SqlSetTag(value); continue;
                            case "TagBak": aTargetModel.SqlSetTagBak(value); continue;
                            case "AppnameH1": aTargetModel.SqlSetAppnameH1(value); continue;
                            case "AppnameH1Bak": aTargetModel.SqlSetAppnameH1Bak(value); continue;
                            case "PicImg": aTargetModel.SqlSetPicImg(value); continue;
                            case "PicImgBak": aTargetModel.SqlSetPicImgBak(value); continue;
                            case "AndroiddownloadUrl": aTargetModel.SqlSetAndroiddownloadUrl(value); continue;
                            case "AndroiddownloadUrlBak": aTargetModel.SqlSetAndroiddownloadUrlBak(value); continue;
                            case "AndroiddetailUrl": aTargetModel.SqlSetAndroiddetailUrl(value); continue;
                            case "AndroiddetailUrlBak": aTargetModel.SqlSetAndroiddetailUrlBak(value); continue;
                            // 审计反馈记录-暂存 2024年07月09日 15:18:33
                            case "PackageNameH1": aTargetModel.SqlSetPackageNameH1(value); continue;
                            case "PackageNameH1Bak": aTargetModel.SqlSetPackageNameH1Bak(value); continue;
                            case "PackageVersionH1": aTargetModel.SqlSetPackageVersionH1(value); continue;
                            case "PackageVersionH1Bak": aTargetModel.SqlSetPackageVersionH1Bak(value); continue;
                            // ---end---
                            case "Pause": aTargetModel.SqlSetPause(value); continue;
                            case "PauseBak": aTargetModel.SqlSetPauseBak(value); continue;
                            case "Repeat": aTargetModel.SqlSetRepeat(value); continue;
                            case "RepeatBak": aTargetModel.SqlSetRepeatBak(value); continue;
                            case "ImageLibRelations": aTargetModel.SqlSetImageLibRelations(value); continue;
                            case "ImageLibRelationsBak": aTargetModel.SqlSetImageLibRelationsBak(value); continue;
                            case "AppLibRelations": aTargetModel.SqlSetAppLibRelations(value); continue;
                            case "AppLibRelationsBak": aTargetModel.SqlSetAppLibRelationsBak(value); continue;
                            case "PhoneLibRelations": aTargetModel.SqlSetPhoneLibRelations(value); continue;
                            case "PhoneLibRelationsBak": aTargetModel.SqlSetPhoneLibRelationsBak(value); continue;
                            case "Reason": aTargetModel.SqlSetReason(value); continue;
                            case "LastUpdateTime": aTargetModel.SqlSetLastUpdateTime(value); continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The logger is the only record of the failure, and the method returns normally.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region RAW-创建基础对象

        /// <summary> 2025年08月13日 15:48:37
        /// 创建默认的基础对象
        /// </summary>
        /// <param name="aKey">参数对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MAndroid aSource)
        {
            // The same catch-and-log pattern applies, so an exception from GuidFactory leaves the
            // model unchanged apart from any earlier assignments.
            try
            {
                // A null model returns without calling GuidFactory.
                if (aSource == null) return;

                // aKey is used only here, to produce the UUID. No other line in this method reads
                // it.
                aSource.UUID = GuidFactory.GetGuid(aKey);
                aSource.ID = 0;
                // These two statuses are stored as int, so their enum defaults are cast.
                // OnlineStatus and the tags take enum values directly.
                aSource.ConflictsStatus = (int)EConflictsStatus.Default;
                aSource.RepeatStatus = (int)ERepeatStatus.Default;
                aSource.OnlineStatus = EOnlineStatus.None;
                // LocalStatus is a string and starts empty, not null.
                aSource.LocalStatus = string.Empty;
                aSource.Tag = ETagType.Default;
                aSource.TagBak = ETagType.Default;

                #region 字段

                // Only the fields assigned in this method are reset. The app name, image, URLs,
                // Pause, Repeat, the relation fields and the plan and group keys are not touched,
                // so they keep whatever the model already holds.
                aSource.Reason = string.Empty;
                // DateTime.Now gives local time, taken at the moment this default object is built.
                aSource.LastUpdateTime = DateTime.Now;
                // 审计反馈记录-暂存 2024年07月09日 15:18:33
                aSource.PackageNameH1 = string.Empty;
                // Each package field and its Bak copy start empty, so the two match until one of
                // them is changed.
                aSource.PackageNameH1Bak = string.Empty;
                aSource.PackageVersionH1 = string.Empty;
                aSource.PackageVersionH1Bak = string.Empty;


                #endregion
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the caller may go on with a model that is
                // only partly defaulted.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion
    }
}
