/*
 * Fills an MSeniorTagAbstract from the row a DbDataReader is positioned on. It reads each column's
 * raw value with the reader's name indexer and passes it to the model's matching SqlSet setter.
 * With no column list it reads a fixed set of 44 columns. With a list it reads only the named
 * columns and picks the setter by name. The caller must have advanced the reader onto a row first,
 * and any exception is logged and swallowed, so a failure can leave the model partly filled.
 */
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.EditorDB;
using System;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using System.Web;
using Privonex.MainSDK.V2;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagAbstract
    {
        /// <summary>
        /// The attribute stops the JIT from inlining this method, so it keeps its own frame in
        /// stack traces such as the ones the catch block logs. The method returns nothing and
        /// reports no failure to the caller; success can only be judged by inspecting the model
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorTagAbstract aTargetModel, params SqlColumn[] aColumns)
        {
            // One try wraps both the full and the column-list paths, so the first throwing read or
            // setter ends the whole copy. Setters that already ran keep their values.
            try
            {
                // A null target makes the method return without touching the reader at all. No log
                // entry is written for this case.
                if (aTargetModel == null)
                {
                    return;
                }
                // Because aColumns is a params array, a call like ReaderToModel(reader, model)
                // passes an empty array rather than null. That call takes this full-mapping
                // branch, as does an explicit null.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Values go to the setters exactly as the reader returns them, including
                    // DBNull.Value for SQL NULL, so any conversion or null handling lives in each
                    // SqlSet method. If the result set has no column with one of these names, the
                    // indexer throws and the remaining setters are skipped.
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
                    aTargetModel.SqlSetTag1H1(aReader["Tag1H1"]);
                    aTargetModel.SqlSetTag1H1Bak(aReader["Tag1H1Bak"]);
                    aTargetModel.SqlSetText1(aReader["Text1"]);
                    aTargetModel.SqlSetText1Bak(aReader["Text1Bak"]);
                    aTargetModel.SqlSetTargetUrl1(aReader["TargetUrl1"]);
                    aTargetModel.SqlSetTargetUrl1Bak(aReader["TargetUrl1Bak"]);
                    aTargetModel.SqlSetTag2H1(aReader["Tag2H1"]);
                    aTargetModel.SqlSetTag2H1Bak(aReader["Tag2H1Bak"]);
                    aTargetModel.SqlSetText2(aReader["Text2"]);
                    aTargetModel.SqlSetText2Bak(aReader["Text2Bak"]);
                    aTargetModel.SqlSetTargetUrl2(aReader["TargetUrl2"]);
                    aTargetModel.SqlSetTargetUrl2Bak(aReader["TargetUrl2Bak"]);
                    // Pause and Repeat follow the same value-then-Bak pairing as the text and URL
                    // columns above. Each current value is set before its backup.
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                    aTargetModel.SqlSetReason(aReader["Reason"]);
                    // For the three Relations pairs the Bak setter runs before its partner, the
                    // reverse of the pairs above. This only matters if a setter reads another
                    // field. In the column-list branch the order comes from aColumns instead.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
                    aTargetModel.SqlSetAppLibRelations(aReader["AppLibRelations"]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
                    aTargetModel.SqlSetImageLibRelations(aReader["ImageLibRelations"]);
                    // A query feeding this branch must therefore select every one of these 44
                    // columns. Selecting only some of them ends the copy at the first missing
                    // name.
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    // Columns are applied in the caller's order. A name listed twice is read and
                    // set twice, and the later call wins.
                    foreach (SqlColumn item in aColumns)
                    {
                        object value = null;
                        // The value is fetched before the switch runs, so even a name the switch
                        // does not handle must exist in the result set or the indexer throws.
                        value = aReader[item.ColumnName];
                        // Matching uses ordinary case-sensitive string comparison with no default
                        // branch. A name such as "uuid" is read from the reader but then ignored.
                        // Model fields whose columns are not listed keep whatever values they
                        // already had.
                        switch (item.ColumnName)
                        {
                            // Example: with aColumns holding ID and Title, the loop reads ID and
                            // calls SqlSetID, then reads Title and calls SqlSetTitle. The other 42
                            // fields are left unchanged, which lets a narrow SELECT refresh part
                            // of an existing model.
                            case "UUID":
                                aTargetModel.SqlSetUUID(value);
                                break;
                            case "ID":
                                aTargetModel.SqlSetID(value);
                                break;
                            case "PlanUUID":
                                aTargetModel.SqlSetPlanUUID(value);
                                break;
                            case "PlanID":
                                aTargetModel.SqlSetPlanID(value);
                                break;
                            case "GroupUUID":
                                aTargetModel.SqlSetGroupUUID(value);
                                break;
                            case "GroupID":
                                aTargetModel.SqlSetGroupID(value);
                                break;
                            case "ConflictsStatus":
                                aTargetModel.SqlSetConflictsStatus(value);
                                break;
                            case "RepeatStatus":
                                aTargetModel.SqlSetRepeatStatus(value);
                                break;
                            case "OnlineStatus":
                                aTargetModel.SqlSetOnlineStatus(value);
                                break;
                            case "LocalStatus":
                                aTargetModel.SqlSetLocalStatus(value);
                                break;
                            case "Tag":
                                aTargetModel.SqlSetTag(value);
                                break;
                            case "TagBak":
                                aTargetModel.SqlSetTagBak(value);
                                break;
                            case "Title":
                                aTargetModel.SqlSetTitle(value);
                                break;
                            case "TitleBak":
                                aTargetModel.SqlSetTitleBak(value);
                                break;
                            case "DescText":
                                aTargetModel.SqlSetDescText(value);
                                break;
                            case "DescTextBak":
                                aTargetModel.SqlSetDescTextBak(value);
                                break;
                            case "ShowUrl":
                                aTargetModel.SqlSetShowUrl(value);
                                break;
                            case "ShowUrlBak":
                                aTargetModel.SqlSetShowUrlBak(value);
                                break;
                            case "TargetUrl":
                                aTargetModel.SqlSetTargetUrl(value);
                                break;
                            case "TargetUrlBak":
                                aTargetModel.SqlSetTargetUrlBak(value);
                                break;
                            case "Tag1H1":
                                aTargetModel.SqlSetTag1H1(value);
                                break;
                            case "Tag1H1Bak":
                                aTargetModel.SqlSetTag1H1Bak(value);
                                break;
                            case "Text1":
                                aTargetModel.SqlSetText1(value);
                                break;
                            case "Text1Bak":
                                aTargetModel.SqlSetText1Bak(value);
                                break;
                            case "TargetUrl1":
                                aTargetModel.SqlSetTargetUrl1(value);
                                break;
                            case "TargetUrl1Bak":
                                aTargetModel.SqlSetTargetUrl1Bak(value);
                                break;
                            case "Tag2H1":
                                aTargetModel.SqlSetTag2H1(value);
                                break;
                            case "Tag2H1Bak":
                                aTargetModel.SqlSetTag2H1Bak(value);
                                break;
                            case "Text2":
                                aTargetModel.SqlSetText2(value);
                                break;
                            case "Text2Bak":
                                aTargetModel.SqlSetText2Bak(value);
                                break;
                            case "TargetUrl2":
                                aTargetModel.SqlSetTargetUrl2(value);
                                break;
                            case "TargetUrl2Bak":
                                aTargetModel.SqlSetTargetUrl2Bak(value);
                                break;
                            case "Pause":
                                aTargetModel.SqlSetPause(value);
                                break;
                            case "PauseBak":
                                aTargetModel.SqlSetPauseBak(value);
                                break;
                            case "Repeat":
                                aTargetModel.SqlSetRepeat(value);
                                break;
                            case "RepeatBak":
                                aTargetModel.SqlSetRepeatBak(value);
                                break;
                            // Reason is set on its own; unlike most fields here, it has no Bak
                            // column handled alongside it.
                            case "Reason":
                                aTargetModel.SqlSetReason(value);
                                break;
                            case "PhoneLibRelationsBak":
                                aTargetModel.SqlSetPhoneLibRelationsBak(value);
                                break;
                            case "PhoneLibRelations":
                                aTargetModel.SqlSetPhoneLibRelations(value);
                                break;
                            case "AppLibRelationsBak":
                                aTargetModel.SqlSetAppLibRelationsBak(value);
                                break;
                            case "AppLibRelations":
                                aTargetModel.SqlSetAppLibRelations(value);
                                break;
                            case "ImageLibRelationsBak":
                                aTargetModel.SqlSetImageLibRelationsBak(value);
                                break;
                            case "ImageLibRelations":
                                aTargetModel.SqlSetImageLibRelations(value);
                                break;
                            // LastUpdateTime is the final case. Any column name outside the 44
                            // handled cases falls out of the switch without effect.
                            case "LastUpdateTime":
                                aTargetModel.SqlSetLastUpdateTime(value);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged through the shared logger and is not rethrown.
                // Callers continue with a model that may hold a mix of new and old values.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
