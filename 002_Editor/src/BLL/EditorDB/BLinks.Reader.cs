/*
 * Copies one row of a query result into an MLinks object by passing each column value, read by
 * name from a DbDataReader, to the matching SqlSet method on the model. With no column list,
 * ReaderToModel reads a fixed set of columns in a fixed order. With a list, it reads only the
 * listed names and routes each one through a switch to its setter. The caller must create the
 * model and position the reader on a row first. Any exception is logged and swallowed, so a caller
 * cannot tell a full copy from a partial one.
 */
using System;
using Editor.Domain.SQL.Model;
using System.Data.SQLite;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {
        /// <summary>
        /// ReaderToModel
        /// 为实体指定相应的SqlReader查询出的值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader
        , MLinks aTargetModel, params SqlColumn[] aColumns)
        {
            // Everything runs under one try block, so the first failing read or setter stops the
            // copy at that point. Fields set before it keep their new values, the rest keep
            // whatever the model held, and only a log entry records the failure.
            try
            {
                // A null model ends the call before the reader is touched, so the reader's state
                // is left as it was and nothing is logged.
                if (aTargetModel == null)
                {
                    return;
                }
                // A null params array and an empty one are treated alike: both mean the whole row.
                // Calling ReaderToModel(reader, model) with no columns arrives here with an empty
                // array.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Each lookup by name needs that column in the result set. If the query
                    // selected, say, only UUID and ID, the PlanUUID read throws and the catch logs
                    // it; the model ends with UUID and ID set and nothing else changed. The raw
                    // object goes to the setter unchanged, so a database NULL reaches it as
                    // DBNull.Value.
                    aTargetModel.SqlSetUUID(aReader["UUID"]);
                    aTargetModel.SqlSetID(aReader["ID"]);
                    aTargetModel.SqlSetPlanUUID(aReader["PlanUUID"]);
                    aTargetModel.SqlSetPlanID(aReader["PlanID"]);
                    aTargetModel.SqlSetGroupUUID(aReader["GroupUUID"]);
                    aTargetModel.SqlSetGroupID(aReader["GroupID"]);
                    // The status, Tag, Pause and Repeat values are passed on as plain objects, so
                    // any conversion to the model's field types happens inside the setters. A
                    // conversion failure there lands in the same catch as a failed read.
                    aTargetModel.SqlSetConflictsStatus(aReader["ConflictsStatus"]);
                    aTargetModel.SqlSetRepeatStatus(aReader["RepeatStatus"]);
                    aTargetModel.SqlSetOnlineStatus(aReader["OnlineStatus"]);
                    aTargetModel.SqlSetLocalStatus(aReader["LocalStatus"]);
                    aTargetModel.SqlSetTag(aReader["Tag"]);
                    aTargetModel.SqlSetTagBak(aReader["TagBak"]);
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                    // Each numbered group from 1 to 10 is read as six columns in the same pattern:
                    // Dece, Text and Url, each followed by its Bak column. Adding a group means
                    // adding six reads here and six matching cases in the switch below.
                    aTargetModel.SqlSetDece1(aReader["Dece1"]);
                    aTargetModel.SqlSetDece1Bak(aReader["Dece1Bak"]);
                    aTargetModel.SqlSetText1(aReader["Text1"]);
                    aTargetModel.SqlSetText1Bak(aReader["Text1Bak"]);
                    aTargetModel.SqlSetUrl1(aReader["Url1"]);
                    aTargetModel.SqlSetUrl1Bak(aReader["Url1Bak"]);
                    aTargetModel.SqlSetDece2(aReader["Dece2"]);
                    aTargetModel.SqlSetDece2Bak(aReader["Dece2Bak"]);
                    aTargetModel.SqlSetText2(aReader["Text2"]);
                    aTargetModel.SqlSetText2Bak(aReader["Text2Bak"]);
                    aTargetModel.SqlSetUrl2(aReader["Url2"]);
                    aTargetModel.SqlSetUrl2Bak(aReader["Url2Bak"]);
                    aTargetModel.SqlSetDece3(aReader["Dece3"]);
                    aTargetModel.SqlSetDece3Bak(aReader["Dece3Bak"]);
                    aTargetModel.SqlSetText3(aReader["Text3"]);
                    aTargetModel.SqlSetText3Bak(aReader["Text3Bak"]);
                    aTargetModel.SqlSetUrl3(aReader["Url3"]);
                    aTargetModel.SqlSetUrl3Bak(aReader["Url3Bak"]);
                    aTargetModel.SqlSetDece4(aReader["Dece4"]);
                    aTargetModel.SqlSetDece4Bak(aReader["Dece4Bak"]);
                    aTargetModel.SqlSetText4(aReader["Text4"]);
                    aTargetModel.SqlSetText4Bak(aReader["Text4Bak"]);
                    aTargetModel.SqlSetUrl4(aReader["Url4"]);
                    aTargetModel.SqlSetUrl4Bak(aReader["Url4Bak"]);
                    aTargetModel.SqlSetDece5(aReader["Dece5"]);
                    aTargetModel.SqlSetDece5Bak(aReader["Dece5Bak"]);
                    aTargetModel.SqlSetText5(aReader["Text5"]);
                    aTargetModel.SqlSetText5Bak(aReader["Text5Bak"]);
                    aTargetModel.SqlSetUrl5(aReader["Url5"]);
                    aTargetModel.SqlSetUrl5Bak(aReader["Url5Bak"]);
                    aTargetModel.SqlSetDece6(aReader["Dece6"]);
                    aTargetModel.SqlSetDece6Bak(aReader["Dece6Bak"]);
                    aTargetModel.SqlSetText6(aReader["Text6"]);
                    aTargetModel.SqlSetText6Bak(aReader["Text6Bak"]);
                    aTargetModel.SqlSetUrl6(aReader["Url6"]);
                    aTargetModel.SqlSetUrl6Bak(aReader["Url6Bak"]);
                    aTargetModel.SqlSetDece7(aReader["Dece7"]);
                    aTargetModel.SqlSetDece7Bak(aReader["Dece7Bak"]);
                    aTargetModel.SqlSetText7(aReader["Text7"]);
                    aTargetModel.SqlSetText7Bak(aReader["Text7Bak"]);
                    aTargetModel.SqlSetUrl7(aReader["Url7"]);
                    aTargetModel.SqlSetUrl7Bak(aReader["Url7Bak"]);
                    aTargetModel.SqlSetDece8(aReader["Dece8"]);
                    aTargetModel.SqlSetDece8Bak(aReader["Dece8Bak"]);
                    aTargetModel.SqlSetText8(aReader["Text8"]);
                    aTargetModel.SqlSetText8Bak(aReader["Text8Bak"]);
                    aTargetModel.SqlSetUrl8(aReader["Url8"]);
                    aTargetModel.SqlSetUrl8Bak(aReader["Url8Bak"]);
                    aTargetModel.SqlSetDece9(aReader["Dece9"]);
                    aTargetModel.SqlSetDece9Bak(aReader["Dece9Bak"]);
                    aTargetModel.SqlSetText9(aReader["Text9"]);
                    aTargetModel.SqlSetText9Bak(aReader["Text9Bak"]);
                    aTargetModel.SqlSetUrl9(aReader["Url9"]);
                    aTargetModel.SqlSetUrl9Bak(aReader["Url9Bak"]);
                    aTargetModel.SqlSetDece10(aReader["Dece10"]);
                    aTargetModel.SqlSetDece10Bak(aReader["Dece10Bak"]);
                    aTargetModel.SqlSetText10(aReader["Text10"]);
                    aTargetModel.SqlSetText10Bak(aReader["Text10Bak"]);
                    aTargetModel.SqlSetUrl10(aReader["Url10"]);
                    aTargetModel.SqlSetUrl10Bak(aReader["Url10Bak"]);
                    // Cause and LastUpdateTime come last, so a result set missing either one still
                    // fills every field read above before the exception stops the copy.
                    aTargetModel.SqlSetCause(aReader["Cause"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    // Columns are applied in the order given. A name listed twice calls its setter
                    // twice with the same value.
                    foreach (SqlColumn sc in aColumns)
                    {
                        // The value is fetched before the switch decides anything, so every listed
                        // name must exist in the reader even when no case handles it. A name the
                        // reader lacks throws here and ends the loop, leaving the later columns in
                        // the list unapplied.
                        object value = null;
                        value = aReader[sc.ColumnName];
                        // The case labels compare names exactly, including letter case. A column
                        // passed as "uuid" finds no case even if the reader accepted the lookup,
                        // and its value is dropped.
                        switch (sc.ColumnName)
                        {
                            // These cases call the same setters as the full branch, so a column
                            // read through either path leaves the model in the same state.
                            case "UUID": aTargetModel.SqlSetUUID(value); break;
                            case "ID": aTargetModel.SqlSetID(value); break;
                            case "PlanUUID": aTargetModel.SqlSetPlanUUID(value); break;
                            case "PlanID": aTargetModel.SqlSetPlanID(value); break;
                            case "GroupUUID": aTargetModel.SqlSetGroupUUID(value); break;
                            case "GroupID": aTargetModel.SqlSetGroupID(value); break;
                            case "ConflictsStatus": aTargetModel.SqlSetConflictsStatus(value); break;
                            case "RepeatStatus": aTargetModel.SqlSetRepeatStatus(value); break;
                            case "OnlineStatus": aTargetModel.SqlSetOnlineStatus(value); break;
                            case "LocalStatus": aTargetModel.SqlSetLocalStatus(value); break;
                            case "Tag": aTargetModel.SqlSetTag(value); break;
                            case "TagBak": aTargetModel.SqlSetTagBak(value); break;
                            case "Pause": aTargetModel.SqlSetPause(value); break;
                            case "PauseBak": aTargetModel.SqlSetPauseBak(value); break;
                            case "Repeat": aTargetModel.SqlSetRepeat(value); break;
                            case "RepeatBak": aTargetModel.SqlSetRepeatBak(value); break;
                            case "Dece1": aTargetModel.SqlSetDece1(value); break;
                            case "Dece1Bak": aTargetModel.SqlSetDece1Bak(value); break;
                            case "Text1": aTargetModel.SqlSetText1(value); break;
                            case "Text1Bak": aTargetModel.SqlSetText1Bak(value); break;
                            case "Url1": aTargetModel.SqlSetUrl1(value); break;
                            case "Url1Bak": aTargetModel.SqlSetUrl1Bak(value); break;
                            case "Dece2": aTargetModel.SqlSetDece2(value); break;
                            case "Dece2Bak": aTargetModel.SqlSetDece2Bak(value); break;
                            case "Text2": aTargetModel.SqlSetText2(value); break;
                            case "Text2Bak": aTargetModel.SqlSetText2Bak(value); break;
                            case "Url2": aTargetModel.SqlSetUrl2(value); break;
                            case "Url2Bak": aTargetModel.SqlSetUrl2Bak(value); break;
                            case "Dece3": aTargetModel.SqlSetDece3(value); break;
                            case "Dece3Bak": aTargetModel.SqlSetDece3Bak(value); break;
                            case "Text3": aTargetModel.SqlSetText3(value); break;
                            case "Text3Bak": aTargetModel.SqlSetText3Bak(value); break;
                            case "Url3": aTargetModel.SqlSetUrl3(value); break;
                            case "Url3Bak": aTargetModel.SqlSetUrl3Bak(value); break;
                            case "Dece4": aTargetModel.SqlSetDece4(value); break;
                            case "Dece4Bak": aTargetModel.SqlSetDece4Bak(value); break;
                            case "Text4": aTargetModel.SqlSetText4(value); break;
                            case "Text4Bak": aTargetModel.SqlSetText4Bak(value); break;
                            case "Url4": aTargetModel.SqlSetUrl4(value); break;
                            case "Url4Bak": aTargetModel.SqlSetUrl4Bak(value); break;
                            case "Dece5": aTargetModel.SqlSetDece5(value); break;
                            case "Dece5Bak": aTargetModel.SqlSetDece5Bak(value); break;
                            case "Text5": aTargetModel.SqlSetText5(value); break;
                            case "Text5Bak": aTargetModel.SqlSetText5Bak(value); break;
                            case "Url5": aTargetModel.SqlSetUrl5(value); break;
                            case "Url5Bak": aTargetModel.SqlSetUrl5Bak(value); break;
                            case "Dece6": aTargetModel.SqlSetDece6(value); break;
                            case "Dece6Bak": aTargetModel.SqlSetDece6Bak(value); break;
                            case "Text6": aTargetModel.SqlSetText6(value); break;
                            case "Text6Bak": aTargetModel.SqlSetText6Bak(value); break;
                            case "Url6": aTargetModel.SqlSetUrl6(value); break;
                            case "Url6Bak": aTargetModel.SqlSetUrl6Bak(value); break;
                            case "Dece7": aTargetModel.SqlSetDece7(value); break;
                            case "Dece7Bak": aTargetModel.SqlSetDece7Bak(value); break;
                            case "Text7": aTargetModel.SqlSetText7(value); break;
                            case "Text7Bak": aTargetModel.SqlSetText7Bak(value); break;
                            case "Url7": aTargetModel.SqlSetUrl7(value); break;
                            case "Url7Bak": aTargetModel.SqlSetUrl7Bak(value); break;
                            case "Dece8": aTargetModel.SqlSetDece8(value); break;
                            case "Dece8Bak": aTargetModel.SqlSetDece8Bak(value); break;
                            case "Text8": aTargetModel.SqlSetText8(value); break;
                            case "Text8Bak": aTargetModel.SqlSetText8Bak(value); break;
                            case "Url8": aTargetModel.SqlSetUrl8(value); break;
                            case "Url8Bak": aTargetModel.SqlSetUrl8Bak(value); break;
                            case "Dece9": aTargetModel.SqlSetDece9(value); break;
                            case "Dece9Bak": aTargetModel.SqlSetDece9Bak(value); break;
                            case "Text9": aTargetModel.SqlSetText9(value); break;
                            case "Text9Bak": aTargetModel.SqlSetText9Bak(value); break;
                            case "Url9": aTargetModel.SqlSetUrl9(value); break;
                            case "Url9Bak": aTargetModel.SqlSetUrl9Bak(value); break;
                            case "Dece10": aTargetModel.SqlSetDece10(value); break;
                            case "Dece10Bak": aTargetModel.SqlSetDece10Bak(value); break;
                            case "Text10": aTargetModel.SqlSetText10(value); break;
                            case "Text10Bak": aTargetModel.SqlSetText10Bak(value); break;
                            case "Url10": aTargetModel.SqlSetUrl10(value); break;
                            case "Url10Bak": aTargetModel.SqlSetUrl10Bak(value); break;
                            case "Cause": aTargetModel.SqlSetCause(value); break;
                            case "LastUpdateTime": aTargetModel.SqlSetLastUpdateTime(value); break;
                            // Names with no case are skipped without error. A caller can therefore
                            // pass a wider column list than this model has setters for, as long as
                            // the reader holds every name.
                            default: break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, and the method returns normally with the model
                // possibly partly filled. Callers that need a complete row must check the fields
                // themselves.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
