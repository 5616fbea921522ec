/*
 * Copies one row of a database reader into an MShortGuides model by passing each column's raw
 * value to the model's matching SqlSet method. The static ReaderToModel works in two modes. With
 * no column list it reads a fixed set of ninety named columns in one pass. With a list it reads
 * only the listed columns, in the given order, and routes each one through a name switch. The
 * caller owns the reader and must have it positioned on a row before calling; this method neither
 * advances nor closes it, and failures go to the application log rather than to the caller, which
 * can leave the model partly filled.
 */
using System;
using Editor.Domain.EditorDB;
using System.Data.Common;
using System.Data.SQLite;
using Editor.Domain;
using System.Runtime.CompilerServices;
using Editor.Domain.SQL.Model;
using App.Logging;
namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 教参手册无学科名操作类
    /// </summary>
    public partial class BShortGuides
    {
        /// <summary>
        /// 将[数据流]转为[教参手册无学科名]对象
        /// </summary>
        /// <param name="aReader">数据流</param>
        /// <param name="aTargetModel">目标对象</param>
        /// <param name="aColumns">数据列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MShortGuides aTargetModel, params SqlColumn[] aColumns)
        {
            // The try wraps both paths, so any exception from a reader lookup or a setter ends the
            // copy at that point and goes to the logger in the catch instead of to the caller. The
            // caller gets no return value or flag to tell a full copy from a partial one.
            try
            {
                // A null target ends the call before the reader is touched, so a null or closed
                // reader goes unnoticed in this case and nothing is logged.
                if (aTargetModel == null)
                    return;
                // A null list and an empty list both select the full-row path. Calling with no
                // column arguments gives params an empty array, so ReaderToModel(reader, model)
                // takes this branch and needs every one of the ninety columns below to be present
                // in the result set.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Each lookup uses the DbDataReader string indexer, which throws
                    // IndexOutOfRangeException when the result set has no column of that name.
                    // With a query that selects only some columns, the first absent one stops the
                    // copy, and the properties after it keep their earlier values. The
                    // interpolated strings have no holes and act as plain literals. SQL NULL
                    // arrives as DBNull.Value rather than null, and the setter receives that
                    // object as it is.
                    aTargetModel.SqlSetUUID(aReader[$"UUID"]);
                    aTargetModel.SqlSetID(aReader[$"ID"]);
                    // Plan and group references come in pairs of a UUID column and an ID column,
                    // set one after the other in the same order as the record's own UUID and ID
                    // above.
                    aTargetModel.SqlSetPlanUUID(aReader[$"PlanUUID"]);
                    aTargetModel.SqlSetPlanID(aReader[$"PlanID"]);
                    aTargetModel.SqlSetGroupUUID(aReader[$"GroupUUID"]);
                    aTargetModel.SqlSetGroupID(aReader[$"GroupID"]);
                    // The four status columns have no Bak companion. In contrast, each of the Tag,
                    // Pause and Repeat columns that follow is read together with its Bak column,
                    // right after it.
                    aTargetModel.SqlSetConflictsStatus(aReader[$"ConflictsStatus"]);
                    aTargetModel.SqlSetRepeatStatus(aReader[$"RepeatStatus"]);
                    aTargetModel.SqlSetOnlineStatus(aReader[$"OnlineStatus"]);
                    aTargetModel.SqlSetLocalStatus(aReader[$"LocalStatus"]);
                    aTargetModel.SqlSetTag(aReader[$"Tag"]);
                    aTargetModel.SqlSetTagBak(aReader[$"TagBak"]);
                    aTargetModel.SqlSetPause(aReader[$"Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader[$"PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader[$"Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader[$"RepeatBak"]);
                    // The content columns repeat one pattern four times. Block N has TitleN, then
                    // for k from 1 to 4 the columns TextNk and UrlNk, and each of these is
                    // followed by its Bak column, giving 18 columns per block. For example, block
                    // 1 reads Title1, Title1Bak, Text11, Text11Bak, Url11, Url11Bak, and so on up
                    // to Url14Bak.
                    aTargetModel.SqlSetTitle1(aReader[$"Title1"]);
                    aTargetModel.SqlSetTitle1Bak(aReader[$"Title1Bak"]);
                    aTargetModel.SqlSetText11(aReader[$"Text11"]);
                    aTargetModel.SqlSetText11Bak(aReader[$"Text11Bak"]);
                    aTargetModel.SqlSetUrl11(aReader[$"Url11"]);
                    aTargetModel.SqlSetUrl11Bak(aReader[$"Url11Bak"]);
                    aTargetModel.SqlSetText12(aReader[$"Text12"]);
                    aTargetModel.SqlSetText12Bak(aReader[$"Text12Bak"]);
                    aTargetModel.SqlSetUrl12(aReader[$"Url12"]);
                    aTargetModel.SqlSetUrl12Bak(aReader[$"Url12Bak"]);
                    aTargetModel.SqlSetText13(aReader[$"Text13"]);
                    aTargetModel.SqlSetText13Bak(aReader[$"Text13Bak"]);
                    aTargetModel.SqlSetUrl13(aReader[$"Url13"]);
                    aTargetModel.SqlSetUrl13Bak(aReader[$"Url13Bak"]);
                    aTargetModel.SqlSetText14(aReader[$"Text14"]);
                    aTargetModel.SqlSetText14Bak(aReader[$"Text14Bak"]);
                    aTargetModel.SqlSetUrl14(aReader[$"Url14"]);
                    aTargetModel.SqlSetUrl14Bak(aReader[$"Url14Bak"]);
                    // Block 2 has the same 18-column layout as block 1, with indexes starting with
                    // 2, from Title2 through Url24Bak.
                    aTargetModel.SqlSetTitle2(aReader[$"Title2"]);
                    aTargetModel.SqlSetTitle2Bak(aReader[$"Title2Bak"]);
                    aTargetModel.SqlSetText21(aReader[$"Text21"]);
                    aTargetModel.SqlSetText21Bak(aReader[$"Text21Bak"]);
                    aTargetModel.SqlSetUrl21(aReader[$"Url21"]);
                    aTargetModel.SqlSetUrl21Bak(aReader[$"Url21Bak"]);
                    aTargetModel.SqlSetText22(aReader[$"Text22"]);
                    aTargetModel.SqlSetText22Bak(aReader[$"Text22Bak"]);
                    aTargetModel.SqlSetUrl22(aReader[$"Url22"]);
                    aTargetModel.SqlSetUrl22Bak(aReader[$"Url22Bak"]);
                    aTargetModel.SqlSetText23(aReader[$"Text23"]);
                    aTargetModel.SqlSetText23Bak(aReader[$"Text23Bak"]);
                    aTargetModel.SqlSetUrl23(aReader[$"Url23"]);
                    aTargetModel.SqlSetUrl23Bak(aReader[$"Url23Bak"]);
                    aTargetModel.SqlSetText24(aReader[$"Text24"]);
                    aTargetModel.SqlSetText24Bak(aReader[$"Text24Bak"]);
                    aTargetModel.SqlSetUrl24(aReader[$"Url24"]);
                    aTargetModel.SqlSetUrl24Bak(aReader[$"Url24Bak"]);
                    // Block 3 repeats the layout again, from Title3 through Url34Bak.
                    aTargetModel.SqlSetTitle3(aReader[$"Title3"]);
                    aTargetModel.SqlSetTitle3Bak(aReader[$"Title3Bak"]);
                    aTargetModel.SqlSetText31(aReader[$"Text31"]);
                    aTargetModel.SqlSetText31Bak(aReader[$"Text31Bak"]);
                    aTargetModel.SqlSetUrl31(aReader[$"Url31"]);
                    aTargetModel.SqlSetUrl31Bak(aReader[$"Url31Bak"]);
                    aTargetModel.SqlSetText32(aReader[$"Text32"]);
                    aTargetModel.SqlSetText32Bak(aReader[$"Text32Bak"]);
                    aTargetModel.SqlSetUrl32(aReader[$"Url32"]);
                    aTargetModel.SqlSetUrl32Bak(aReader[$"Url32Bak"]);
                    aTargetModel.SqlSetText33(aReader[$"Text33"]);
                    aTargetModel.SqlSetText33Bak(aReader[$"Text33Bak"]);
                    aTargetModel.SqlSetUrl33(aReader[$"Url33"]);
                    aTargetModel.SqlSetUrl33Bak(aReader[$"Url33Bak"]);
                    aTargetModel.SqlSetText34(aReader[$"Text34"]);
                    aTargetModel.SqlSetText34Bak(aReader[$"Text34Bak"]);
                    aTargetModel.SqlSetUrl34(aReader[$"Url34"]);
                    aTargetModel.SqlSetUrl34Bak(aReader[$"Url34Bak"]);
                    // Block 4 is the last content block, from Title4 through Url44Bak.
                    aTargetModel.SqlSetTitle4(aReader[$"Title4"]);
                    aTargetModel.SqlSetTitle4Bak(aReader[$"Title4Bak"]);
                    aTargetModel.SqlSetText41(aReader[$"Text41"]);
                    aTargetModel.SqlSetText41Bak(aReader[$"Text41Bak"]);
                    aTargetModel.SqlSetUrl41(aReader[$"Url41"]);
                    aTargetModel.SqlSetUrl41Bak(aReader[$"Url41Bak"]);
                    aTargetModel.SqlSetText42(aReader[$"Text42"]);
                    aTargetModel.SqlSetText42Bak(aReader[$"Text42Bak"]);
                    aTargetModel.SqlSetUrl42(aReader[$"Url42"]);
                    aTargetModel.SqlSetUrl42Bak(aReader[$"Url42Bak"]);
                    aTargetModel.SqlSetText43(aReader[$"Text43"]);
                    aTargetModel.SqlSetText43Bak(aReader[$"Text43Bak"]);
                    aTargetModel.SqlSetUrl43(aReader[$"Url43"]);
                    aTargetModel.SqlSetUrl43Bak(aReader[$"Url43Bak"]);
                    aTargetModel.SqlSetText44(aReader[$"Text44"]);
                    aTargetModel.SqlSetText44Bak(aReader[$"Text44Bak"]);
                    aTargetModel.SqlSetUrl44(aReader[$"Url44"]);
                    aTargetModel.SqlSetUrl44Bak(aReader[$"Url44Bak"]);
                    // Cause and LastUpdateTime close the list and, like the ID and status columns,
                    // have no Bak companion. The order of these calls matters only in that a
                    // missing column stops every call after it.
                    aTargetModel.SqlSetCause(aReader[$"Cause"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[$"LastUpdateTime"]);
                }
                else
                {
                    // Columns are handled in the order the caller lists them, which is also the
                    // order of reader lookups and setter calls. For example, passing columns for
                    // Title1 and Url44 reads those two values and calls SqlSetTitle1 then
                    // SqlSetUrl44, leaving all other model properties as they were. A name listed
                    // twice is read and set twice.
                    foreach(var t in aColumns)
                    {
                        object v = null;
                        // The value is fetched before the name is matched, so each listed column
                        // must exist in the reader even if no case below handles it. A null entry
                        // in aColumns throws here and, like a missing column, ends the loop
                        // through the catch.
                        v = aReader[t.ColumnName];
                        // The name used for matching comes from the same ColumnName used for the
                        // lookup, so the value read above is the one routed to the matching
                        // setter.
                        string columnName = t.ColumnName;
                        // The switch compares names with exact, case-sensitive string equality. A
                        // name that matches no case gets no setter call, so that column is read
                        // but ignored. Each case passes v to the same setter the full-row path
                        // uses for that column, so the two paths give the same result for any
                        // column they both cover.
                        switch (columnName)
                        {
                            // The cases follow the same order as the full-row path and cover the
                            // same ninety names. A new model column needs both a line in that list
                            // and a case here, or one of the two paths will skip it without
                            // notice.
                            case "UUID":
                                aTargetModel.SqlSetUUID(v);
                                break;
                            case "ID":
                                aTargetModel.SqlSetID(v);
                                break;
                            case "PlanUUID":
                                aTargetModel.SqlSetPlanUUID(v);
                                break;
                            case "PlanID":
                                aTargetModel.SqlSetPlanID(v);
                                break;
                            case "GroupUUID":
                                aTargetModel.SqlSetGroupUUID(v);
                                break;
                            case "GroupID":
                                aTargetModel.SqlSetGroupID(v);
                                break;
                            case "ConflictsStatus":
                                aTargetModel.SqlSetConflictsStatus(v);
                                break;
                            case "RepeatStatus":
                                aTargetModel.SqlSetRepeatStatus(v);
                                break;
                            case "OnlineStatus":
                                aTargetModel.SqlSetOnlineStatus(v);
                                break;
                            case "LocalStatus":
                                aTargetModel.SqlSetLocalStatus(v);
                                break;
                            case "Tag":
                                aTargetModel.SqlSetTag(v);
                                break;
                            case "TagBak":
                                aTargetModel.SqlSetTagBak(v);
                                break;
                            case "Pause":
                                aTargetModel.SqlSetPause(v);
                                break;
                            case "PauseBak":
                                aTargetModel.SqlSetPauseBak(v);
                                break;
                            case "Repeat":
                                aTargetModel.SqlSetRepeat(v);
                                break;
                            case "RepeatBak":
                                aTargetModel.SqlSetRepeatBak(v);
                                break;
                            // From here the four content blocks appear as in the full-row path.
                            // Each has TitleN, then TextNk and UrlNk for k from 1 to 4, with a Bak
                            // case right after every one of them.
                            case "Title1":
                                aTargetModel.SqlSetTitle1(v);
                                break;
                            case "Title1Bak":
                                aTargetModel.SqlSetTitle1Bak(v);
                                break;
                            case "Text11":
                                aTargetModel.SqlSetText11(v);
                                break;
                            case "Text11Bak":
                                aTargetModel.SqlSetText11Bak(v);
                                break;
                            case "Url11":
                                aTargetModel.SqlSetUrl11(v);
                                break;
                            case "Url11Bak":
                                aTargetModel.SqlSetUrl11Bak(v);
                                break;
                            case "Text12":
                                aTargetModel.SqlSetText12(v);
                                break;
                            case "Text12Bak":
                                aTargetModel.SqlSetText12Bak(v);
                                break;
                            case "Url12":
                                aTargetModel.SqlSetUrl12(v);
                                break;
                            case "Url12Bak":
                                aTargetModel.SqlSetUrl12Bak(v);
                                break;
                            case "Text13":
                                aTargetModel.SqlSetText13(v);
                                break;
                            case "Text13Bak":
                                aTargetModel.SqlSetText13Bak(v);
                                break;
                            case "Url13":
                                aTargetModel.SqlSetUrl13(v);
                                break;
                            case "Url13Bak":
                                aTargetModel.SqlSetUrl13Bak(v);
                                break;
                            case "Text14":
                                aTargetModel.SqlSetText14(v);
                                break;
                            case "Text14Bak":
                                aTargetModel.SqlSetText14Bak(v);
                                break;
                            case "Url14":
                                aTargetModel.SqlSetUrl14(v);
                                break;
                            case "Url14Bak":
                                aTargetModel.SqlSetUrl14Bak(v);
                                break;
                            case "Title2":
                                aTargetModel.SqlSetTitle2(v);
                                break;
                            case "Title2Bak":
                                aTargetModel.SqlSetTitle2Bak(v);
                                break;
                            case "Text21":
                                aTargetModel.SqlSetText21(v);
                                break;
                            case "Text21Bak":
                                aTargetModel.SqlSetText21Bak(v);
                                break;
                            case "Url21":
                                aTargetModel.SqlSetUrl21(v);
                                break;
                            case "Url21Bak":
                                aTargetModel.SqlSetUrl21Bak(v);
                                break;
                            case "Text22":
                                aTargetModel.SqlSetText22(v);
                                break;
                            case "Text22Bak":
                                aTargetModel.SqlSetText22Bak(v);
                                break;
                            case "Url22":
                                aTargetModel.SqlSetUrl22(v);
                                break;
                            case "Url22Bak":
                                aTargetModel.SqlSetUrl22Bak(v);
                                break;
                            case "Text23":
                                aTargetModel.SqlSetText23(v);
                                break;
                            case "Text23Bak":
                                aTargetModel.SqlSetText23Bak(v);
                                break;
                            case "Url23":
                                aTargetModel.SqlSetUrl23(v);
                                break;
                            case "Url23Bak":
                                aTargetModel.SqlSetUrl23Bak(v);
                                break;
                            case "Text24":
                                aTargetModel.SqlSetText24(v);
                                break;
                            case "Text24Bak":
                                aTargetModel.SqlSetText24Bak(v);
                                break;
                            case "Url24":
                                aTargetModel.SqlSetUrl24(v);
                                break;
                            case "Url24Bak":
                                aTargetModel.SqlSetUrl24Bak(v);
                                break;
                            case "Title3":
                                aTargetModel.SqlSetTitle3(v);
                                break;
                            case "Title3Bak":
                                aTargetModel.SqlSetTitle3Bak(v);
                                break;
                            case "Text31":
                                aTargetModel.SqlSetText31(v);
                                break;
                            case "Text31Bak":
                                aTargetModel.SqlSetText31Bak(v);
                                break;
                            case "Url31":
                                aTargetModel.SqlSetUrl31(v);
                                break;
                            case "Url31Bak":
                                aTargetModel.SqlSetUrl31Bak(v);
                                break;
                            case "Text32":
                                aTargetModel.SqlSetText32(v);
                                break;
                            case "Text32Bak":
                                aTargetModel.SqlSetText32Bak(v);
                                break;
                            case "Url32":
                                aTargetModel.SqlSetUrl32(v);
                                break;
                            case "Url32Bak":
                                aTargetModel.SqlSetUrl32Bak(v);
                                break;
                            case "Text33":
                                aTargetModel.SqlSetText33(v);
                                break;
                            case "Text33Bak":
                                aTargetModel.SqlSetText33Bak(v);
                                break;
                            case "Url33":
                                aTargetModel.SqlSetUrl33(v);
                                break;
                            case "Url33Bak":
                                aTargetModel.SqlSetUrl33Bak(v);
                                break;
                            case "Text34":
                                aTargetModel.SqlSetText34(v);
                                break;
                            case "Text34Bak":
                                aTargetModel.SqlSetText34Bak(v);
                                break;
                            case "Url34":
                                aTargetModel.SqlSetUrl34(v);
                                break;
                            case "Url34Bak":
                                aTargetModel.SqlSetUrl34Bak(v);
                                break;
                            case "Title4":
                                aTargetModel.SqlSetTitle4(v);
                                break;
                            case "Title4Bak":
                                aTargetModel.SqlSetTitle4Bak(v);
                                break;
                            case "Text41":
                                aTargetModel.SqlSetText41(v);
                                break;
                            case "Text41Bak":
                                aTargetModel.SqlSetText41Bak(v);
                                break;
                            case "Url41":
                                aTargetModel.SqlSetUrl41(v);
                                break;
                            case "Url41Bak":
                                aTargetModel.SqlSetUrl41Bak(v);
                                break;
                            case "Text42":
                                aTargetModel.SqlSetText42(v);
                                break;
                            case "Text42Bak":
                                aTargetModel.SqlSetText42Bak(v);
                                break;
                            case "Url42":
                                aTargetModel.SqlSetUrl42(v);
                                break;
                            case "Url42Bak":
                                aTargetModel.SqlSetUrl42Bak(v);
                                break;
                            case "Text43":
                                aTargetModel.SqlSetText43(v);
                                break;
                            case "Text43Bak":
                                aTargetModel.SqlSetText43Bak(v);
                                break;
                            case "Url43":
                                aTargetModel.SqlSetUrl43(v);
                                break;
                            case "Url43Bak":
                                aTargetModel.SqlSetUrl43Bak(v);
                                break;
                            case "Text44":
                                aTargetModel.SqlSetText44(v);
                                break;
                            case "Text44Bak":
                                aTargetModel.SqlSetText44Bak(v);
                                break;
                            case "Url44":
                                aTargetModel.SqlSetUrl44(v);
                                break;
                            case "Url44Bak":
                                aTargetModel.SqlSetUrl44Bak(v);
                                break;
                            // Cause and LastUpdateTime are the last handled names. Any other
                            // column, for example an extra one selected by the query, reaches no
                            // case and leaves the model unchanged.
                            case "Cause":
                                aTargetModel.SqlSetCause(v);
                                break;
                            case "LastUpdateTime":
                                aTargetModel.SqlSetLastUpdateTime(v);
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is passed to the logger obtained through LogContext at the time of
                // failure and then dropped. The method returns normally, so properties set before
                // the failure keep their new values and the rest keep their old ones.
                LogContext.GetLogger().Print.Error(exception);
            }
        }
    }
}
