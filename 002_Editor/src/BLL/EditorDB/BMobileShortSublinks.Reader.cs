/*
 * Copies one row from an open data reader into an MMobileShortSublinks model by passing each
 * column's raw value to the model's matching SqlSet method. With no column list, all 58 columns
 * are read in a fixed order. With a list, only the named columns are read, and each name is routed
 * to its setter by name comparison. The reader must already be positioned on a row, since the code
 * never advances it. Any exception is logged and swallowed, so the caller gets no error signal and
 * the model may be left partly filled.
 */
using App.Logging;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// Static and stateless: it writes only into aTargetModel and reads only the reader's
        /// current row. NoInlining keeps it as its own call frame rather than letting the JIT merge
        /// it into the caller. aColumns is a params array, so a call with no trailing arguments
        /// arrives as an empty array and takes the full-mapping branch, the same as passing null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(System.Data.Common.DbDataReader aReader, MMobileShortSublinks aTargetModel, params SqlColumn[] aColumns)
        {
            // Every step, including the null checks, sits inside this try, so a failing column
            // read or setter ends the method early. Setters already called keep their values and
            // the rest are skipped. For example, if the reader lacks the fifth column in the full
            // branch, the four setters before it have run, the error is logged, and the method
            // returns normally.
            try
            {
                // A null model returns at once without touching the reader. A null reader with a
                // non-null model instead fails on the first indexer access and is caught and
                // logged below.
                if (aTargetModel == null) return;
                // Null and empty column lists are treated alike and select the full mapping. Any
                // non-empty list, even one naming no known column, takes the selective branch
                // instead.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Values go to the setters uncast as object, so a SQL NULL arrives as
                    // DBNull.Value and any conversion is left to each setter. Each column is
                    // looked up by name, so the order of columns in the query does not matter.
                    // Every one of these names must be present in the reader, or the lookup throws
                    // and the remaining setters are skipped.
                    aTargetModel.SqlSetUUID(aReader[StringTable.StringTable.dFpVGWpYY4(27442)]);
                    aTargetModel.SqlSetID(aReader[StringTable.StringTable.dFpVGWpYY4(51908)]);
                    aTargetModel.SqlSetPlanUUID(aReader[StringTable.StringTable.dFpVGWpYY4(52788)]);
                    aTargetModel.SqlSetPlanID(aReader[StringTable.StringTable.dFpVGWpYY4(51934)]);
                    aTargetModel.SqlSetGroupUUID(aReader[StringTable.StringTable.dFpVGWpYY4(52766)]);
                    aTargetModel.SqlSetGroupID(aReader[StringTable.StringTable.dFpVGWpYY4(51916)]);
                    aTargetModel.SqlSetConflictsStatus(aReader[StringTable.StringTable.dFpVGWpYY4(52872)]);
                    aTargetModel.SqlSetRepeatStatus(aReader[StringTable.StringTable.dFpVGWpYY4(52844)]);
                    aTargetModel.SqlSetOnlineStatus(aReader[StringTable.StringTable.dFpVGWpYY4(57326)]);
                    aTargetModel.SqlSetLocalStatus(aReader[StringTable.StringTable.dFpVGWpYY4(52818)]);
                    aTargetModel.SqlSetTag(aReader[StringTable.StringTable.dFpVGWpYY4(52808)]);
                    aTargetModel.SqlSetTagBak(aReader[StringTable.StringTable.dFpVGWpYY4(85820)]);
                    aTargetModel.SqlSetPause(aReader[StringTable.StringTable.dFpVGWpYY4(58544)]);
                    aTargetModel.SqlSetPauseBak(aReader[StringTable.StringTable.dFpVGWpYY4(85970)]);
                    aTargetModel.SqlSetRepeat(aReader[StringTable.StringTable.dFpVGWpYY4(85780)]);
                    aTargetModel.SqlSetRepeatBak(aReader[StringTable.StringTable.dFpVGWpYY4(85948)]);
                    // From here the ten numbered Text and Url fields follow one pattern: TextN,
                    // TextNBak, UrlN, UrlNBak, each read from its own column. A new slot needs a
                    // setter line here and a matching branch in the loop below, using the same
                    // StringTable key, or the two branches map columns differently.
                    aTargetModel.SqlSetText1(aReader[StringTable.StringTable.dFpVGWpYY4(69268)]);
                    aTargetModel.SqlSetText1Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162134)]);
                    aTargetModel.SqlSetUrl1(aReader[StringTable.StringTable.dFpVGWpYY4(65944)]);
                    aTargetModel.SqlSetUrl1Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162154)]);
                    aTargetModel.SqlSetText2(aReader[StringTable.StringTable.dFpVGWpYY4(69296)]);
                    aTargetModel.SqlSetText2Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162192)]);
                    aTargetModel.SqlSetUrl2(aReader[StringTable.StringTable.dFpVGWpYY4(65956)]);
                    aTargetModel.SqlSetUrl2Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162212)]);
                    aTargetModel.SqlSetText3(aReader[StringTable.StringTable.dFpVGWpYY4(69324)]);
                    aTargetModel.SqlSetText3Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162250)]);
                    aTargetModel.SqlSetUrl3(aReader[StringTable.StringTable.dFpVGWpYY4(65968)]);
                    aTargetModel.SqlSetUrl3Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162270)]);
                    aTargetModel.SqlSetText4(aReader[StringTable.StringTable.dFpVGWpYY4(69352)]);
                    aTargetModel.SqlSetText4Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162308)]);
                    aTargetModel.SqlSetUrl4(aReader[StringTable.StringTable.dFpVGWpYY4(65980)]);
                    aTargetModel.SqlSetUrl4Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162328)]);
                    aTargetModel.SqlSetText5(aReader[StringTable.StringTable.dFpVGWpYY4(69380)]);
                    aTargetModel.SqlSetText5Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162366)]);
                    aTargetModel.SqlSetUrl5(aReader[StringTable.StringTable.dFpVGWpYY4(66418)]);
                    aTargetModel.SqlSetUrl5Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162386)]);
                    aTargetModel.SqlSetText6(aReader[StringTable.StringTable.dFpVGWpYY4(69408)]);
                    aTargetModel.SqlSetText6Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162424)]);
                    aTargetModel.SqlSetUrl6(aReader[StringTable.StringTable.dFpVGWpYY4(66430)]);
                    aTargetModel.SqlSetUrl6Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162444)]);
                    aTargetModel.SqlSetText7(aReader[StringTable.StringTable.dFpVGWpYY4(69436)]);
                    aTargetModel.SqlSetText7Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162482)]);
                    aTargetModel.SqlSetUrl7(aReader[StringTable.StringTable.dFpVGWpYY4(66442)]);
                    aTargetModel.SqlSetUrl7Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162502)]);
                    aTargetModel.SqlSetText8(aReader[StringTable.StringTable.dFpVGWpYY4(69464)]);
                    aTargetModel.SqlSetText8Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162540)]);
                    aTargetModel.SqlSetUrl8(aReader[StringTable.StringTable.dFpVGWpYY4(66454)]);
                    aTargetModel.SqlSetUrl8Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162560)]);
                    aTargetModel.SqlSetText9(aReader[StringTable.StringTable.dFpVGWpYY4(69492)]);
                    aTargetModel.SqlSetText9Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162598)]);
                    aTargetModel.SqlSetUrl9(aReader[StringTable.StringTable.dFpVGWpYY4(66466)]);
                    aTargetModel.SqlSetUrl9Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162618)]);
                    aTargetModel.SqlSetText10(aReader[StringTable.StringTable.dFpVGWpYY4(69522)]);
                    aTargetModel.SqlSetText10Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162658)]);
                    aTargetModel.SqlSetUrl10(aReader[StringTable.StringTable.dFpVGWpYY4(66478)]);
                    aTargetModel.SqlSetUrl10Bak(aReader[StringTable.StringTable.dFpVGWpYY4(162680)]);
                    // Cause and LastUpdateTime close the fixed sequence. A column added to the
                    // model but not listed here is never filled when callers pass no column list.
                    aTargetModel.SqlSetCause(aReader[StringTable.StringTable.dFpVGWpYY4(88032)]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[StringTable.StringTable.dFpVGWpYY4(65744)]);
                }
                else
                {
                    // Setters run in the order of aColumns, not the fixed order above. A name
                    // listed twice is read and set twice with the same value, so the result is
                    // unchanged apart from the extra call.
                    foreach (SqlColumn column in aColumns)
                    {
                        object value = null;
                        // The value is read before the name is matched, so a listed name that has
                        // no setter is still looked up in the reader. If the reader lacks it, the
                        // indexer throws, the loop stops, and columns later in the list are not
                        // applied.
                        value = aReader[column.ColumnName];
                        string columnName = column.ColumnName;
                        // String == is an ordinal, case-sensitive comparison, so a listed name
                        // that differs from the StringTable entry only in letter case matches no
                        // branch and sets nothing. The chain tests the keys in the same order as
                        // the full branch and stops at the first match. A name matching none of
                        // them falls through with no setter called. Each comparison calls the
                        // StringTable lookup again, so a name at the end of the chain, such as the
                        // one for LastUpdateTime, costs 58 lookups.
                        if (columnName == StringTable.StringTable.dFpVGWpYY4(27442)) aTargetModel.SqlSetUUID(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(51908)) aTargetModel.SqlSetID(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(52788)) aTargetModel.SqlSetPlanUUID(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(51934)) aTargetModel.SqlSetPlanID(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(52766)) aTargetModel.SqlSetGroupUUID(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(51916)) aTargetModel.SqlSetGroupID(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(52872)) aTargetModel.SqlSetConflictsStatus(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(52844)) aTargetModel.SqlSetRepeatStatus(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(57326)) aTargetModel.SqlSetOnlineStatus(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(52818)) aTargetModel.SqlSetLocalStatus(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(52808)) aTargetModel.SqlSetTag(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(85820)) aTargetModel.SqlSetTagBak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(58544)) aTargetModel.SqlSetPause(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(85970)) aTargetModel.SqlSetPauseBak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(85780)) aTargetModel.SqlSetRepeat(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(85948)) aTargetModel.SqlSetRepeatBak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(69268)) aTargetModel.SqlSetText1(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162134)) aTargetModel.SqlSetText1Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(65944)) aTargetModel.SqlSetUrl1(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162154)) aTargetModel.SqlSetUrl1Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(69296)) aTargetModel.SqlSetText2(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162192)) aTargetModel.SqlSetText2Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(65956)) aTargetModel.SqlSetUrl2(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162212)) aTargetModel.SqlSetUrl2Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(69324)) aTargetModel.SqlSetText3(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162250)) aTargetModel.SqlSetText3Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(65968)) aTargetModel.SqlSetUrl3(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162270)) aTargetModel.SqlSetUrl3Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(69352)) aTargetModel.SqlSetText4(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162308)) aTargetModel.SqlSetText4Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(65980)) aTargetModel.SqlSetUrl4(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162328)) aTargetModel.SqlSetUrl4Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(69380)) aTargetModel.SqlSetText5(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162366)) aTargetModel.SqlSetText5Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(66418)) aTargetModel.SqlSetUrl5(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162386)) aTargetModel.SqlSetUrl5Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(69408)) aTargetModel.SqlSetText6(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162424)) aTargetModel.SqlSetText6Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(66430)) aTargetModel.SqlSetUrl6(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162444)) aTargetModel.SqlSetUrl6Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(69436)) aTargetModel.SqlSetText7(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162482)) aTargetModel.SqlSetText7Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(66442)) aTargetModel.SqlSetUrl7(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162502)) aTargetModel.SqlSetUrl7Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(69464)) aTargetModel.SqlSetText8(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162540)) aTargetModel.SqlSetText8Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(66454)) aTargetModel.SqlSetUrl8(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162560)) aTargetModel.SqlSetUrl8Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(69492)) aTargetModel.SqlSetText9(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162598)) aTargetModel.SqlSetText9Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(66466)) aTargetModel.SqlSetUrl9(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162618)) aTargetModel.SqlSetUrl9Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(69522)) aTargetModel.SqlSetText10(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162658)) aTargetModel.SqlSetText10Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(66478)) aTargetModel.SqlSetUrl10(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(162680)) aTargetModel.SqlSetUrl10Bak(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(88032)) aTargetModel.SqlSetCause(value);
                        else if (columnName == StringTable.StringTable.dFpVGWpYY4(65744)) aTargetModel.SqlSetLastUpdateTime(value);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged through the shared logger and not rethrown. Callers
                // cannot tell a failed mapping from a successful one except by inspecting the
                // model, whose fields set before the failure stay in place.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
