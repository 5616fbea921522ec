/*
 * Copies the values of one database row from a DbDataReader into an MLists model, handing each
 * column's raw object to the model's matching SqlSet method. If no column list is given, a fixed
 * set of named columns is read in one pass. If a column list is given, only those columns are
 * read, and each is routed to its setter through a switch on the column name. Any exception is
 * logged and swallowed, so the caller never sees a failure and may get a model that is only partly
 * filled.
 */
using Editor.Domain.EditorDB;
using System;

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
        /// <summary>
        /// Reads only the row the reader is currently positioned on, so the caller must advance the
        /// reader before each call and call this once per row. aColumns lets a query that selects a
        /// subset of columns fill only those fields; the other fields of the model are left as they
        /// were. The method returns nothing and does not report failure: a caller cannot tell a
        /// fully loaded model from one where reading stopped partway. The raw reader value is
        /// passed on unconverted, so any DBNull or type handling is up to the SqlSet methods.
        /// </summary>
        public static void ReaderToModel(System.Data.Common.DbDataReader aReader, MLists aTargetModel, params Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // Everything below, including the reader lookups, runs inside this try. A missing
            // column, a closed reader or a null aReader therefore ends the method early through
            // the logging catch. In that case every setter called before the failing one has
            // already changed the model, and the later ones have not.
            try
            {
                // A null target is checked before the reader is touched. No column is read and
                // nothing is logged, so passing a null model is a silent no-op rather than an
                // error.
                if (aTargetModel == null) { return; }
                // A null params array and an empty one take the same path. Calling
                // ReaderToModel(reader, model) with no columns passes an empty array, so the
                // common call fills every field. The column-list path is used only when at least
                // one SqlColumn is supplied.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // The full path looks up every column by name. The result set must therefore
                    // contain all of these columns. If one is missing, the indexer throws at that
                    // line and the fields after it are not set. A query that selects fewer columns
                    // has to pass them in aColumns instead.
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
                    // Each field and its "_Bak" column are read separately and go to separate
                    // setters. So a result set that has a field but not its "_Bak" partner stops
                    // the full path at the "_Bak" lookup.
                    aTargetModel.SqlSetTagBak(aReader["Tag_Bak"]);
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["Pause_Bak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["Repeat_Bak"]);
                    aTargetModel.SqlSetTitle1(aReader["Title1"]);
                    aTargetModel.SqlSetTitle1Bak(aReader["Title1_Bak"]);
                    aTargetModel.SqlSetDescription1(aReader["Description1"]);
                    aTargetModel.SqlSetDescription1Bak(aReader["Description1_Bak"]);
                    aTargetModel.SqlSetText1(aReader["Text1"]);
                    aTargetModel.SqlSetText1Bak(aReader["Text1_Bak"]);
                    aTargetModel.SqlSetUrl1(aReader["Url1"]);
                    aTargetModel.SqlSetUrl1Bak(aReader["Url1_Bak"]);
                    aTargetModel.SqlSetClickTitle1(aReader["ClickTitle1"]);
                    aTargetModel.SqlSetClickTitle1Bak(aReader["ClickTitle1_Bak"]);
                    // The numbered groups 1 to 6 repeat the same pattern of Title, Description,
                    // Text, Url and ClickTitle, each with its "_Bak" column. Adding a group or a
                    // field means adding a line here and a matching case in the switch below, or
                    // the two paths will fill different fields.
                    aTargetModel.SqlSetTitle2(aReader["Title2"]);
                    aTargetModel.SqlSetTitle2Bak(aReader["Title2_Bak"]);
                    aTargetModel.SqlSetDescription2(aReader["Description2"]);
                    aTargetModel.SqlSetDescription2Bak(aReader["Description2_Bak"]);
                    aTargetModel.SqlSetText2(aReader["Text2"]);
                    aTargetModel.SqlSetText2Bak(aReader["Text2_Bak"]);
                    aTargetModel.SqlSetUrl2(aReader["Url2"]);
                    aTargetModel.SqlSetUrl2Bak(aReader["Url2_Bak"]);
                    aTargetModel.SqlSetClickTitle2(aReader["ClickTitle2"]);
                    aTargetModel.SqlSetClickTitle2Bak(aReader["ClickTitle2_Bak"]);
                    aTargetModel.SqlSetTitle3(aReader["Title3"]);
                    aTargetModel.SqlSetTitle3Bak(aReader["Title3_Bak"]);
                    aTargetModel.SqlSetDescription3(aReader["Description3"]);
                    aTargetModel.SqlSetDescription3Bak(aReader["Description3_Bak"]);
                    aTargetModel.SqlSetText3(aReader["Text3"]);
                    aTargetModel.SqlSetText3Bak(aReader["Text3_Bak"]);
                    aTargetModel.SqlSetUrl3(aReader["Url3"]);
                    aTargetModel.SqlSetUrl3Bak(aReader["Url3_Bak"]);
                    aTargetModel.SqlSetClickTitle3(aReader["ClickTitle3"]);
                    aTargetModel.SqlSetClickTitle3Bak(aReader["ClickTitle3_Bak"]);
                    aTargetModel.SqlSetTitle4(aReader["Title4"]);
                    aTargetModel.SqlSetTitle4Bak(aReader["Title4_Bak"]);
                    aTargetModel.SqlSetDescription4(aReader["Description4"]);
                    aTargetModel.SqlSetDescription4Bak(aReader["Description4_Bak"]);
                    aTargetModel.SqlSetText4(aReader["Text4"]);
                    aTargetModel.SqlSetText4Bak(aReader["Text4_Bak"]);
                    aTargetModel.SqlSetUrl4(aReader["Url4"]);
                    aTargetModel.SqlSetUrl4Bak(aReader["Url4_Bak"]);
                    aTargetModel.SqlSetClickTitle4(aReader["ClickTitle4"]);
                    aTargetModel.SqlSetClickTitle4Bak(aReader["ClickTitle4_Bak"]);
                    aTargetModel.SqlSetTitle5(aReader["Title5"]);
                    aTargetModel.SqlSetTitle5Bak(aReader["Title5_Bak"]);
                    aTargetModel.SqlSetDescription5(aReader["Description5"]);
                    aTargetModel.SqlSetDescription5Bak(aReader["Description5_Bak"]);
                    aTargetModel.SqlSetText5(aReader["Text5"]);
                    aTargetModel.SqlSetText5Bak(aReader["Text5_Bak"]);
                    aTargetModel.SqlSetUrl5(aReader["Url5"]);
                    aTargetModel.SqlSetUrl5Bak(aReader["Url5_Bak"]);
                    aTargetModel.SqlSetClickTitle5(aReader["ClickTitle5"]);
                    aTargetModel.SqlSetClickTitle5Bak(aReader["ClickTitle5_Bak"]);
                    aTargetModel.SqlSetTitle6(aReader["Title6"]);
                    aTargetModel.SqlSetTitle6Bak(aReader["Title6_Bak"]);
                    aTargetModel.SqlSetDescription6(aReader["Description6"]);
                    aTargetModel.SqlSetDescription6Bak(aReader["Description6_Bak"]);
                    aTargetModel.SqlSetText6(aReader["Text6"]);
                    aTargetModel.SqlSetText6Bak(aReader["Text6_Bak"]);
                    aTargetModel.SqlSetUrl6(aReader["Url6"]);
                    aTargetModel.SqlSetUrl6Bak(aReader["Url6_Bak"]);
                    aTargetModel.SqlSetClickTitle6(aReader["ClickTitle6"]);
                    aTargetModel.SqlSetClickTitle6Bak(aReader["ClickTitle6_Bak"]);
                    aTargetModel.SqlSetCause(aReader["Cause"]);
                    // This is the last lookup of the full path. Reaching this line without an
                    // exception means every field listed above was set from the current row.
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    // Columns are handled in the order given, and nothing removes duplicates. If
                    // "Title1" appears twice, the reader is read twice and SqlSetTitle1 is called
                    // twice with the same value. Example: columns "Tag" then "Title1" read
                    // reader["Tag"] and call SqlSetTag, then read reader["Title1"] and call
                    // SqlSetTitle1. No other field of the model is touched.
                    foreach (var item in aColumns)
                    {
                        // The initial null is always overwritten by the next line before use,
                        // because the reader lookup either returns a value or throws into the
                        // catch.
                        object dValue = null;
                        // The lookup happens before the switch. So a column name that the reader
                        // does not have throws here even when the switch would not have used it. A
                        // column the reader does have but the switch does not list is read and
                        // then dropped. A null item in aColumns throws here when ColumnName is
                        // accessed, and is logged like any other failure.
                        dValue = aReader[item.ColumnName];
                        // The switch on a string compares the names exactly and case-sensitively.
                        // "title1" or "TITLE1" matches no case, so the value is read and silently
                        // discarded even though the reader may have found the column by a
                        // case-insensitive lookup. There is no default branch, so unknown names
                        // are ignored rather than reported.
                        switch (item.ColumnName)
                        {
                            // Each case forwards the value to exactly one setter and then breaks.
                            // Keep these case labels identical to the names used on the full path
                            // above, so both paths map the same column to the same field.
                            case "UUID":
                                aTargetModel.SqlSetUUID(dValue);
                                break;
                            case "ID":
                                aTargetModel.SqlSetID(dValue);
                                break;
                            case "PlanUUID":
                                aTargetModel.SqlSetPlanUUID(dValue);
                                break;
                            case "PlanID":
                                aTargetModel.SqlSetPlanID(dValue);
                                break;
                            case "GroupUUID":
                                aTargetModel.SqlSetGroupUUID(dValue);
                                break;
                            case "GroupID":
                                aTargetModel.SqlSetGroupID(dValue);
                                break;
                            case "ConflictsStatus":
                                aTargetModel.SqlSetConflictsStatus(dValue);
                                break;
                            case "RepeatStatus":
                                aTargetModel.SqlSetRepeatStatus(dValue);
                                break;
                            case "OnlineStatus":
                                aTargetModel.SqlSetOnlineStatus(dValue);
                                break;
                            case "LocalStatus":
                                aTargetModel.SqlSetLocalStatus(dValue);
                                break;
                            case "Tag":
                                aTargetModel.SqlSetTag(dValue);
                                break;
                            // The "_Bak" labels use the underscore spelling of the column name,
                            // while the setter names drop the underscore. The string in the case
                            // label is what has to match the result set, not the method name.
                            case "Tag_Bak":
                                aTargetModel.SqlSetTagBak(dValue);
                                break;
                            case "Pause":
                                aTargetModel.SqlSetPause(dValue);
                                break;
                            case "Pause_Bak":
                                aTargetModel.SqlSetPauseBak(dValue);
                                break;
                            case "Repeat":
                                aTargetModel.SqlSetRepeat(dValue);
                                break;
                            case "Repeat_Bak":
                                aTargetModel.SqlSetRepeatBak(dValue);
                                break;
                            case "Title1":
                                aTargetModel.SqlSetTitle1(dValue);
                                break;
                            case "Title1_Bak":
                                aTargetModel.SqlSetTitle1Bak(dValue);
                                break;
                            case "Description1":
                                aTargetModel.SqlSetDescription1(dValue);
                                break;
                            case "Description1_Bak":
                                aTargetModel.SqlSetDescription1Bak(dValue);
                                break;
                            case "Text1":
                                aTargetModel.SqlSetText1(dValue);
                                break;
                            case "Text1_Bak":
                                aTargetModel.SqlSetText1Bak(dValue);
                                break;
                            case "Url1":
                                aTargetModel.SqlSetUrl1(dValue);
                                break;
                            case "Url1_Bak":
                                aTargetModel.SqlSetUrl1Bak(dValue);
                                break;
                            case "ClickTitle1":
                                aTargetModel.SqlSetClickTitle1(dValue);
                                break;
                            case "ClickTitle1_Bak":
                                aTargetModel.SqlSetClickTitle1Bak(dValue);
                                break;
                            case "Title2":
                                aTargetModel.SqlSetTitle2(dValue);
                                break;
                            case "Title2_Bak":
                                aTargetModel.SqlSetTitle2Bak(dValue);
                                break;
                            case "Description2":
                                aTargetModel.SqlSetDescription2(dValue);
                                break;
                            case "Description2_Bak":
                                aTargetModel.SqlSetDescription2Bak(dValue);
                                break;
                            case "Text2":
                                aTargetModel.SqlSetText2(dValue);
                                break;
                            case "Text2_Bak":
                                aTargetModel.SqlSetText2Bak(dValue);
                                break;
                            case "Url2":
                                aTargetModel.SqlSetUrl2(dValue);
                                break;
                            case "Url2_Bak":
                                aTargetModel.SqlSetUrl2Bak(dValue);
                                break;
                            case "ClickTitle2":
                                aTargetModel.SqlSetClickTitle2(dValue);
                                break;
                            case "ClickTitle2_Bak":
                                aTargetModel.SqlSetClickTitle2Bak(dValue);
                                break;
                            case "Title3":
                                aTargetModel.SqlSetTitle3(dValue);
                                break;
                            case "Title3_Bak":
                                aTargetModel.SqlSetTitle3Bak(dValue);
                                break;
                            case "Description3":
                                aTargetModel.SqlSetDescription3(dValue);
                                break;
                            case "Description3_Bak":
                                aTargetModel.SqlSetDescription3Bak(dValue);
                                break;
                            case "Text3":
                                aTargetModel.SqlSetText3(dValue);
                                break;
                            case "Text3_Bak":
                                aTargetModel.SqlSetText3Bak(dValue);
                                break;
                            case "Url3":
                                aTargetModel.SqlSetUrl3(dValue);
                                break;
                            case "Url3_Bak":
                                aTargetModel.SqlSetUrl3Bak(dValue);
                                break;
                            case "ClickTitle3":
                                aTargetModel.SqlSetClickTitle3(dValue);
                                break;
                            case "ClickTitle3_Bak":
                                aTargetModel.SqlSetClickTitle3Bak(dValue);
                                break;
                            case "Title4":
                                aTargetModel.SqlSetTitle4(dValue);
                                break;
                            case "Title4_Bak":
                                aTargetModel.SqlSetTitle4Bak(dValue);
                                break;
                            case "Description4":
                                aTargetModel.SqlSetDescription4(dValue);
                                break;
                            case "Description4_Bak":
                                aTargetModel.SqlSetDescription4Bak(dValue);
                                break;
                            case "Text4":
                                aTargetModel.SqlSetText4(dValue);
                                break;
                            case "Text4_Bak":
                                aTargetModel.SqlSetText4Bak(dValue);
                                break;
                            case "Url4":
                                aTargetModel.SqlSetUrl4(dValue);
                                break;
                            case "Url4_Bak":
                                aTargetModel.SqlSetUrl4Bak(dValue);
                                break;
                            case "ClickTitle4":
                                aTargetModel.SqlSetClickTitle4(dValue);
                                break;
                            case "ClickTitle4_Bak":
                                aTargetModel.SqlSetClickTitle4Bak(dValue);
                                break;
                            case "Title5":
                                aTargetModel.SqlSetTitle5(dValue);
                                break;
                            case "Title5_Bak":
                                aTargetModel.SqlSetTitle5Bak(dValue);
                                break;
                            case "Description5":
                                aTargetModel.SqlSetDescription5(dValue);
                                break;
                            case "Description5_Bak":
                                aTargetModel.SqlSetDescription5Bak(dValue);
                                break;
                            case "Text5":
                                aTargetModel.SqlSetText5(dValue);
                                break;
                            case "Text5_Bak":
                                aTargetModel.SqlSetText5Bak(dValue);
                                break;
                            case "Url5":
                                aTargetModel.SqlSetUrl5(dValue);
                                break;
                            case "Url5_Bak":
                                aTargetModel.SqlSetUrl5Bak(dValue);
                                break;
                            case "ClickTitle5":
                                aTargetModel.SqlSetClickTitle5(dValue);
                                break;
                            case "ClickTitle5_Bak":
                                aTargetModel.SqlSetClickTitle5Bak(dValue);
                                break;
                            case "Title6":
                                aTargetModel.SqlSetTitle6(dValue);
                                break;
                            case "Title6_Bak":
                                aTargetModel.SqlSetTitle6Bak(dValue);
                                break;
                            case "Description6":
                                aTargetModel.SqlSetDescription6(dValue);
                                break;
                            case "Description6_Bak":
                                aTargetModel.SqlSetDescription6Bak(dValue);
                                break;
                            case "Text6":
                                aTargetModel.SqlSetText6(dValue);
                                break;
                            case "Text6_Bak":
                                aTargetModel.SqlSetText6Bak(dValue);
                                break;
                            case "Url6":
                                aTargetModel.SqlSetUrl6(dValue);
                                break;
                            case "Url6_Bak":
                                aTargetModel.SqlSetUrl6Bak(dValue);
                                break;
                            case "ClickTitle6":
                                aTargetModel.SqlSetClickTitle6(dValue);
                                break;
                            case "ClickTitle6_Bak":
                                aTargetModel.SqlSetClickTitle6Bak(dValue);
                                break;
                            // Cause and LastUpdateTime are not part of the numbered groups. Like
                            // every other field, they are set only when named in aColumns, so a
                            // partial query that needs LastUpdateTime must include it explicitly.
                            case "Cause":
                                aTargetModel.SqlSetCause(dValue);
                                break;
                            // This is the last case. A SqlColumn whose name matches none of the
                            // labels above falls through the switch without effect, and the loop
                            // moves on to the next column.
                            case "LastUpdateTime":
                                aTargetModel.SqlSetLastUpdateTime(dValue);
                                break;
                        }
                    }
                }
            }
            catch (Exception ext)
            {
                // The exception is only logged, not rethrown. Execution returns to the caller
                // normally, with whatever fields were set before the failure left in place. The
                // log is the only record that the row was not fully read.
                App.Logging.LogContext.GetLogger().Print.Error(ext);
            }
        }
    }
}
