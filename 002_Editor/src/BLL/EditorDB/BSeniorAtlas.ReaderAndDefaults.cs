/*
 * Fills MSeniorAtlas models from database reader rows, and resets a model to its starting values
 * before it is added. ReaderToModel copies either every known column or only the requested columns
 * into the model. It passes each raw reader value, as an object, to the model's matching SqlSet
 * method. SetAddDefaultBase gives the model a new UUID from GuidFactory for the given database
 * key, zeroes the ID and counters, marks both tag fields as Add, enables both pause fields and
 * stamps the current time. Both methods catch and log every exception instead of rethrowing, so a
 * caller can get back a partly filled model without any sign of failure.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.DalSQLite;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAtlas
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorAtlas aTargetModel, params SqlColumn[] aColumns)
        {
            // The try covers the whole body. If a column is missing or a setter throws, filling
            // stops at that point and the error is logged. The method then returns normally, and
            // the fields set before the failure keep their new values. The reader must already be
            // on a row, because every value is read from the current row only.
            try
            {
                
                // A null model is skipped silently. The reader itself is not checked: a null
                // reader causes a NullReferenceException on the first read, which the catch below
                // logs.
                if (aTargetModel == null)
                {
                    return;
                }
                
                // A null array, from passing null explicitly, and an empty array, from passing no
                // columns, both mean "read everything". In that case all 38 named columns are
                // read. The query behind the reader must therefore select every one of them, or
                // the name lookup throws partway through the list.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetUUID(aReader["UUID"]);
                    aTargetModel.SqlSetID(aReader["ID"]);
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
                    aTargetModel.SqlSetTitle(aReader["Title"]);
                    aTargetModel.SqlSetTitleBak(aReader["TitleBak"]);
                    aTargetModel.SqlSetDescText(aReader["DescText"]);
                    aTargetModel.SqlSetDescTextBak(aReader["DescTextBak"]);
                    aTargetModel.SqlSetShowUrl(aReader["ShowUrl"]);
                    aTargetModel.SqlSetShowUrlBak(aReader["ShowUrlBak"]);
                    aTargetModel.SqlSetTargetUrl(aReader["TargetUrl"]);
                    aTargetModel.SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
                    aTargetModel.SqlSetPicImg1(aReader["PicImg1"]);
                    aTargetModel.SqlSetPicImg1Bak(aReader["PicImg1Bak"]);
                    aTargetModel.SqlSetPicImg2(aReader["PicImg2"]);
                    aTargetModel.SqlSetPicImg2Bak(aReader["PicImg2Bak"]);
                    aTargetModel.SqlSetPicImg3(aReader["PicImg3"]);
                    aTargetModel.SqlSetPicImg3Bak(aReader["PicImg3Bak"]);
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                    aTargetModel.SqlSetReason(aReader["Reason"]);
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
                    aTargetModel.SqlSetAppLibRelations(aReader["AppLibRelations"]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
                    aTargetModel.SqlSetImageLibRelations(aReader["ImageLibRelations"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    // Each requested column is read by name before the switch runs. A column
                    // missing from the result set therefore throws even if the switch has no case
                    // for it. A column that exists but matches no case is read and then discarded.
                    // A name listed twice sets the same field twice with the same value.
                    foreach (SqlColumn lItem in aColumns)
                    {
                        object lTempValue = null;
                        
                        lTempValue = aReader[lItem.ColumnName];
                        
                        // Names are matched exactly and case-sensitively by the string switch. For
                        // example, a column passed as "uuid" matches no case, so the model is left
                        // unchanged for it.
                        switch (lItem.ColumnName)
                        {
                            case "UUID": 
                                 aTargetModel.SqlSetUUID(lTempValue);
                                 break;
                            case "ID": 
                                 aTargetModel.SqlSetID(lTempValue);
                                 break;
                            case "PlanUUID": 
                                 aTargetModel.SqlSetPlanUUID(lTempValue);
                                 break;
                            case "PlanID": 
                                 aTargetModel.SqlSetPlanID(lTempValue);
                                 break;
                            case "GroupUUID": 
                                 aTargetModel.SqlSetGroupUUID(lTempValue);
                                 break;
                            case "GroupID": 
                                 aTargetModel.SqlSetGroupID(lTempValue);
                                 break;
                            case "ConflictsStatus": 
                                 aTargetModel.SqlSetConflictsStatus(lTempValue);
                                 break;
                            case "RepeatStatus": 
                                 aTargetModel.SqlSetRepeatStatus(lTempValue);
                                 break;
                            case "OnlineStatus": 
                                 aTargetModel.SqlSetOnlineStatus(lTempValue);
                                 break;
                            case "LocalStatus": 
                                 aTargetModel.SqlSetLocalStatus(lTempValue);
                                 break;
                            case "Tag": 
                                 aTargetModel.SqlSetTag(lTempValue);
                                 break;
                            case "TagBak": 
                                 aTargetModel.SqlSetTagBak(lTempValue);
                                 break;
                            case "Title": 
                                 aTargetModel.SqlSetTitle(lTempValue);
                                 break;
                            case "TitleBak": 
                                 aTargetModel.SqlSetTitleBak(lTempValue);
                                 break;
                            case "DescText": 
                                 aTargetModel.SqlSetDescText(lTempValue);
                                 break;
                            case "DescTextBak": 
                                 aTargetModel.SqlSetDescTextBak(lTempValue);
                                 break;
                            case "ShowUrl": 
                                 aTargetModel.SqlSetShowUrl(lTempValue);
                                 break;
                            case "ShowUrlBak": 
                                 aTargetModel.SqlSetShowUrlBak(lTempValue);
                                 break;
                            case "TargetUrl": 
                                 aTargetModel.SqlSetTargetUrl(lTempValue);
                                 break;
                            case "TargetUrlBak": 
                                 aTargetModel.SqlSetTargetUrlBak(lTempValue);
                                 break;
                            case "PicImg1": 
                                 aTargetModel.SqlSetPicImg1(lTempValue);
                                 break;
                            case "PicImg1Bak": 
                                 aTargetModel.SqlSetPicImg1Bak(lTempValue);
                                 break;
                            case "PicImg2": 
                                 aTargetModel.SqlSetPicImg2(lTempValue);
                                 break;
                            case "PicImg2Bak": 
                                 aTargetModel.SqlSetPicImg2Bak(lTempValue);
                                 break;
                            case "PicImg3": 
                                 aTargetModel.SqlSetPicImg3(lTempValue);
                                 break;
                            case "PicImg3Bak": 
                                 aTargetModel.SqlSetPicImg3Bak(lTempValue);
                                 break;
                            case "Pause": 
                                 aTargetModel.SqlSetPause(lTempValue);
                                 break;
                            case "PauseBak": 
                                 aTargetModel.SqlSetPauseBak(lTempValue);
                                 break;
                            case "Repeat": 
                                 aTargetModel.SqlSetRepeat(lTempValue);
                                 break;
                            case "RepeatBak": 
                                 aTargetModel.SqlSetRepeatBak(lTempValue);
                                 break;
                            case "Reason": 
                                 aTargetModel.SqlSetReason(lTempValue);
                                 break;
                            case "PhoneLibRelationsBak": 
                                 aTargetModel.SqlSetPhoneLibRelationsBak(lTempValue);
                                 break;
                            case "PhoneLibRelations": 
                                 aTargetModel.SqlSetPhoneLibRelations(lTempValue);
                                 break;
                            case "AppLibRelationsBak": 
                                 aTargetModel.SqlSetAppLibRelationsBak(lTempValue);
                                 break;
                            case "AppLibRelations": 
                                 aTargetModel.SqlSetAppLibRelations(lTempValue);
                                 break;
                            case "ImageLibRelationsBak": 
                                 aTargetModel.SqlSetImageLibRelationsBak(lTempValue);
                                 break;
                            case "ImageLibRelations": 
                                 aTargetModel.SqlSetImageLibRelations(lTempValue);
                                 break;
                            case "LastUpdateTime": 
                                 aTargetModel.SqlSetLastUpdateTime(lTempValue);
                                 break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors from either branch only go to the application logger. The caller cannot
                // tell a full fill from one that stopped early.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }
        
        /// <summary>
        /// 设置实体类一些默认值
        /// </summary>
        /// <param name="aKey">库Key</param>
        /// <param name="aSource">实体</param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey ,MSeniorAtlas aSource)
        {
            // Only the fields assigned below are changed. Plan and group links, title,
            // description, URLs, images, repeat values and library relations keep whatever the
            // caller already put there. Call this when preparing a new record; the content fields
            // can be filled before or after the call.
            try
            {
                // A null model is ignored, and no UUID is generated for it.
                if (aSource == null)
                {
                    return;
                }
                
                // Every call replaces any existing UUID with a new value from GuidFactory for
                // aKey. Calling this on a model that is already stored would give it a different
                // identity from its stored row.
                aSource.UUID = GuidFactory.GetGuid(aKey);
                // ID is reset to 0 here and is not given any other value in this method.
                aSource.ID = 0;
            
                // Both status counters start at 0. Online status starts at None, and the local
                // status text starts empty rather than null, so later code that reads it as a
                // string gets a value.
                aSource.ConflictsStatus = 0;
                aSource.RepeatStatus = 0;
                aSource.OnlineStatus = EOnlineStatus.None;
                aSource.LocalStatus = string.Empty;
                // Tag and its backup copy are both set to Add, so the current and backup values
                // agree on a fresh record. Other code can compare the two to see whether the tag
                // has changed since creation.
                aSource.Tag = ETagType.Add;
                aSource.TagBak = ETagType.Add;
                
                // Pause and its backup both start at enable, following the same current/backup
                // pairing as the tag fields.
                aSource.Pause = EPause.enable;
                aSource.PauseBak = EPause.enable;

                // Reason starts as an empty string rather than null.
                aSource.Reason = string.Empty;
                // DateTime.Now is local machine time, not UTC. Times written here are therefore
                // compared against local time by any code that reads LastUpdateTime.
                aSource.LastUpdateTime = DateTime.Now;
            }
            catch (Exception e)
            {
                // As in ReaderToModel, a failure is only logged. Any fields assigned before the
                // exception keep their new values.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }
    }
}
