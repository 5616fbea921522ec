/*
 * Copies one row of a database reader into a guide model object, calling a dedicated setter on the
 * model for each column and handing it the raw cell value. A caller can pass no column list, in
 * which case all 144 known columns are read by name in a fixed order. A caller can instead pass
 * the columns its query selected, and only those are read and routed by name through a switch. The
 * reader must already be positioned on a row, and the method never advances it. Any exception
 * raised while reading or setting is caught and logged, so the model can be left partly filled and
 * the caller gets no signal.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        /// <summary>
        /// The runtime is told never to inline this method, so it always runs as its own call frame
        /// instead of being folded into a caller's body, and a stack trace taken from an exception
        /// thrown inside it keeps this method's name. It is static and keeps no state between
        /// calls, so everything it touches comes from the reader, the target model and the column
        /// list passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MGuides aTargetModel, params SqlColumn[] aColumns)
        {
            // One try block wraps both the full read and the selective read. The first exception
            // from any reader lookup or model setter therefore ends the whole copy: columns after
            // the failing one are not visited, and setters that already ran keep their effect on
            // the model.
            try
            {
                // A null target ends the call at once, before the reader or the column list is
                // looked at, and nothing is logged. A null reader with a non-null target instead
                // reaches the first indexer access, throws, and lands in the catch below.
                if (aTargetModel == null)
                {
                    return;
                }
                // Null and zero-length column lists both select the full read. Because the last
                // parameter is params, ReaderToModel(reader, model) passes an empty array and
                // takes this branch, and ReaderToModel(reader, model, null) passes a null array
                // and takes it too. Only a call that names at least one column, such as
                // ReaderToModel(reader, model, someColumn), goes to the selective loop.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // The full read looks up every column by name on the current row, so the
                    // caller must have moved the reader onto a row first, and the result set must
                    // contain all 144 names used here. If a query selected only UUID and ID, the
                    // first two setters run, the lookup of PlanUUID throws, and the model keeps
                    // the new UUID and ID while every later field stays as it was before the call.
                    aTargetModel.SqlSetUUID(aReader["UUID"]);
                    // Each value goes to the setter as the raw object from the reader, with no
                    // cast or null check here. A SQL NULL arrives as DBNull.Value, so the model's
                    // setter must cope with both empty cells and the provider's storage type.
                    aTargetModel.SqlSetID(aReader["ID"]);
                    aTargetModel.SqlSetPlanUUID(aReader["PlanUUID"]);
                    aTargetModel.SqlSetPlanID(aReader["PlanID"]);
                    aTargetModel.SqlSetGroupUUID(aReader["GroupUUID"]);
                    aTargetModel.SqlSetGroupID(aReader["GroupID"]);
                    aTargetModel.SqlSetConflictsStatus(aReader["ConflictsStatus"]);
                    aTargetModel.SqlSetRepeatStatus(aReader["RepeatStatus"]);
                    aTargetModel.SqlSetOnlineStatus(aReader["OnlineStatus"]);
                    aTargetModel.SqlSetLocalStatus(aReader["LocalStatus"]);
                    // From Tag onward most columns come in pairs: a plain name followed at once by
                    // the same name with a Bak suffix. Both are read as independent cells of the
                    // same row. This method neither copies one into the other nor compares them,
                    // so any relation between them is kept by whatever writes the rows and by the
                    // model.
                    aTargetModel.SqlSetTag(aReader["Tag"]);
                    aTargetModel.SqlSetTagBak(aReader["TagBak"]);
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                    // Title1 opens the first of three blocks of identical shape. Each block has a
                    // title and its Bak twin, then ten slots that each read TextNk, TextNkBak,
                    // UrlNk and UrlNkBak, giving 2 + 10 × 4 = 42 columns per block. The three
                    // blocks account for 126 of the 144 columns; the other 18 are the 16 header
                    // columns read above, plus Cause and LastUpdateTime at the end.
                    aTargetModel.SqlSetTitle1(aReader["Title1"]);
                    aTargetModel.SqlSetTitle1Bak(aReader["Title1Bak"]);
                    aTargetModel.SqlSetText11(aReader["Text11"]);
                    aTargetModel.SqlSetText11Bak(aReader["Text11Bak"]);
                    aTargetModel.SqlSetUrl11(aReader["Url11"]);
                    aTargetModel.SqlSetUrl11Bak(aReader["Url11Bak"]);
                    aTargetModel.SqlSetText12(aReader["Text12"]);
                    aTargetModel.SqlSetText12Bak(aReader["Text12Bak"]);
                    aTargetModel.SqlSetUrl12(aReader["Url12"]);
                    aTargetModel.SqlSetUrl12Bak(aReader["Url12Bak"]);
                    aTargetModel.SqlSetText13(aReader["Text13"]);
                    aTargetModel.SqlSetText13Bak(aReader["Text13Bak"]);
                    aTargetModel.SqlSetUrl13(aReader["Url13"]);
                    aTargetModel.SqlSetUrl13Bak(aReader["Url13Bak"]);
                    aTargetModel.SqlSetText14(aReader["Text14"]);
                    aTargetModel.SqlSetText14Bak(aReader["Text14Bak"]);
                    aTargetModel.SqlSetUrl14(aReader["Url14"]);
                    aTargetModel.SqlSetUrl14Bak(aReader["Url14Bak"]);
                    aTargetModel.SqlSetText15(aReader["Text15"]);
                    aTargetModel.SqlSetText15Bak(aReader["Text15Bak"]);
                    aTargetModel.SqlSetUrl15(aReader["Url15"]);
                    aTargetModel.SqlSetUrl15Bak(aReader["Url15Bak"]);
                    aTargetModel.SqlSetText16(aReader["Text16"]);
                    aTargetModel.SqlSetText16Bak(aReader["Text16Bak"]);
                    aTargetModel.SqlSetUrl16(aReader["Url16"]);
                    aTargetModel.SqlSetUrl16Bak(aReader["Url16Bak"]);
                    aTargetModel.SqlSetText17(aReader["Text17"]);
                    aTargetModel.SqlSetText17Bak(aReader["Text17Bak"]);
                    aTargetModel.SqlSetUrl17(aReader["Url17"]);
                    aTargetModel.SqlSetUrl17Bak(aReader["Url17Bak"]);
                    aTargetModel.SqlSetText18(aReader["Text18"]);
                    aTargetModel.SqlSetText18Bak(aReader["Text18Bak"]);
                    aTargetModel.SqlSetUrl18(aReader["Url18"]);
                    aTargetModel.SqlSetUrl18Bak(aReader["Url18Bak"]);
                    aTargetModel.SqlSetText19(aReader["Text19"]);
                    aTargetModel.SqlSetText19Bak(aReader["Text19Bak"]);
                    aTargetModel.SqlSetUrl19(aReader["Url19"]);
                    aTargetModel.SqlSetUrl19Bak(aReader["Url19Bak"]);
                    // Text110 follows Text19 in this sequence: the block digit 1 is followed by
                    // slot 10, not by a number in the hundreds. A further slot would produce names
                    // such as Text111. Each such name must be added here, in the matching case of
                    // the switch below and on the model, or the two branches will disagree about
                    // which columns a guide has.
                    aTargetModel.SqlSetText110(aReader["Text110"]);
                    aTargetModel.SqlSetText110Bak(aReader["Text110Bak"]);
                    aTargetModel.SqlSetUrl110(aReader["Url110"]);
                    aTargetModel.SqlSetUrl110Bak(aReader["Url110Bak"]);
                    // Title2 starts the second block, read in exactly the same order as the first
                    // with every suffix beginning in 2. Its tenth slot appears as Text210,
                    // Text210Bak, Url210 and Url210Bak.
                    aTargetModel.SqlSetTitle2(aReader["Title2"]);
                    aTargetModel.SqlSetTitle2Bak(aReader["Title2Bak"]);
                    aTargetModel.SqlSetText21(aReader["Text21"]);
                    aTargetModel.SqlSetText21Bak(aReader["Text21Bak"]);
                    aTargetModel.SqlSetUrl21(aReader["Url21"]);
                    aTargetModel.SqlSetUrl21Bak(aReader["Url21Bak"]);
                    aTargetModel.SqlSetText22(aReader["Text22"]);
                    aTargetModel.SqlSetText22Bak(aReader["Text22Bak"]);
                    aTargetModel.SqlSetUrl22(aReader["Url22"]);
                    aTargetModel.SqlSetUrl22Bak(aReader["Url22Bak"]);
                    aTargetModel.SqlSetText23(aReader["Text23"]);
                    aTargetModel.SqlSetText23Bak(aReader["Text23Bak"]);
                    aTargetModel.SqlSetUrl23(aReader["Url23"]);
                    aTargetModel.SqlSetUrl23Bak(aReader["Url23Bak"]);
                    aTargetModel.SqlSetText24(aReader["Text24"]);
                    aTargetModel.SqlSetText24Bak(aReader["Text24Bak"]);
                    aTargetModel.SqlSetUrl24(aReader["Url24"]);
                    aTargetModel.SqlSetUrl24Bak(aReader["Url24Bak"]);
                    aTargetModel.SqlSetText25(aReader["Text25"]);
                    aTargetModel.SqlSetText25Bak(aReader["Text25Bak"]);
                    aTargetModel.SqlSetUrl25(aReader["Url25"]);
                    aTargetModel.SqlSetUrl25Bak(aReader["Url25Bak"]);
                    aTargetModel.SqlSetText26(aReader["Text26"]);
                    aTargetModel.SqlSetText26Bak(aReader["Text26Bak"]);
                    aTargetModel.SqlSetUrl26(aReader["Url26"]);
                    aTargetModel.SqlSetUrl26Bak(aReader["Url26Bak"]);
                    aTargetModel.SqlSetText27(aReader["Text27"]);
                    aTargetModel.SqlSetText27Bak(aReader["Text27Bak"]);
                    aTargetModel.SqlSetUrl27(aReader["Url27"]);
                    aTargetModel.SqlSetUrl27Bak(aReader["Url27Bak"]);
                    aTargetModel.SqlSetText28(aReader["Text28"]);
                    aTargetModel.SqlSetText28Bak(aReader["Text28Bak"]);
                    aTargetModel.SqlSetUrl28(aReader["Url28"]);
                    aTargetModel.SqlSetUrl28Bak(aReader["Url28Bak"]);
                    aTargetModel.SqlSetText29(aReader["Text29"]);
                    aTargetModel.SqlSetText29Bak(aReader["Text29Bak"]);
                    aTargetModel.SqlSetUrl29(aReader["Url29"]);
                    aTargetModel.SqlSetUrl29Bak(aReader["Url29Bak"]);
                    aTargetModel.SqlSetText210(aReader["Text210"]);
                    aTargetModel.SqlSetText210Bak(aReader["Text210Bak"]);
                    aTargetModel.SqlSetUrl210(aReader["Url210"]);
                    aTargetModel.SqlSetUrl210Bak(aReader["Url210Bak"]);
                    // Title3 starts the third and last block, again 42 columns, ending with
                    // Url310Bak.
                    aTargetModel.SqlSetTitle3(aReader["Title3"]);
                    aTargetModel.SqlSetTitle3Bak(aReader["Title3Bak"]);
                    aTargetModel.SqlSetText31(aReader["Text31"]);
                    aTargetModel.SqlSetText31Bak(aReader["Text31Bak"]);
                    aTargetModel.SqlSetUrl31(aReader["Url31"]);
                    aTargetModel.SqlSetUrl31Bak(aReader["Url31Bak"]);
                    aTargetModel.SqlSetText32(aReader["Text32"]);
                    aTargetModel.SqlSetText32Bak(aReader["Text32Bak"]);
                    aTargetModel.SqlSetUrl32(aReader["Url32"]);
                    aTargetModel.SqlSetUrl32Bak(aReader["Url32Bak"]);
                    aTargetModel.SqlSetText33(aReader["Text33"]);
                    aTargetModel.SqlSetText33Bak(aReader["Text33Bak"]);
                    aTargetModel.SqlSetUrl33(aReader["Url33"]);
                    aTargetModel.SqlSetUrl33Bak(aReader["Url33Bak"]);
                    aTargetModel.SqlSetText34(aReader["Text34"]);
                    aTargetModel.SqlSetText34Bak(aReader["Text34Bak"]);
                    aTargetModel.SqlSetUrl34(aReader["Url34"]);
                    aTargetModel.SqlSetUrl34Bak(aReader["Url34Bak"]);
                    aTargetModel.SqlSetText35(aReader["Text35"]);
                    aTargetModel.SqlSetText35Bak(aReader["Text35Bak"]);
                    aTargetModel.SqlSetUrl35(aReader["Url35"]);
                    aTargetModel.SqlSetUrl35Bak(aReader["Url35Bak"]);
                    aTargetModel.SqlSetText36(aReader["Text36"]);
                    aTargetModel.SqlSetText36Bak(aReader["Text36Bak"]);
                    aTargetModel.SqlSetUrl36(aReader["Url36"]);
                    aTargetModel.SqlSetUrl36Bak(aReader["Url36Bak"]);
                    aTargetModel.SqlSetText37(aReader["Text37"]);
                    aTargetModel.SqlSetText37Bak(aReader["Text37Bak"]);
                    aTargetModel.SqlSetUrl37(aReader["Url37"]);
                    aTargetModel.SqlSetUrl37Bak(aReader["Url37Bak"]);
                    aTargetModel.SqlSetText38(aReader["Text38"]);
                    aTargetModel.SqlSetText38Bak(aReader["Text38Bak"]);
                    aTargetModel.SqlSetUrl38(aReader["Url38"]);
                    aTargetModel.SqlSetUrl38Bak(aReader["Url38Bak"]);
                    aTargetModel.SqlSetText39(aReader["Text39"]);
                    aTargetModel.SqlSetText39Bak(aReader["Text39Bak"]);
                    aTargetModel.SqlSetUrl39(aReader["Url39"]);
                    aTargetModel.SqlSetUrl39Bak(aReader["Url39Bak"]);
                    aTargetModel.SqlSetText310(aReader["Text310"]);
                    aTargetModel.SqlSetText310Bak(aReader["Text310Bak"]);
                    aTargetModel.SqlSetUrl310(aReader["Url310"]);
                    aTargetModel.SqlSetUrl310Bak(aReader["Url310Bak"]);
                    // Cause and LastUpdateTime are the only trailing columns and have no Bak twin.
                    // They are read after all three blocks, so a result set lacking either one
                    // still leaves every block field set before the lookup throws.
                    aTargetModel.SqlSetCause(aReader["Cause"]);
                    // No conversion happens here either: whatever the provider returns for this
                    // cell passes through unchanged, so the setter must accept the type the
                    // database stores. This is the last column of the full read; the branch ends
                    // here and control skips the selective loop.
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    // The selective read visits the requested columns in the order the caller
                    // listed them, so setters run in that order rather than in the fixed order
                    // above. A column listed twice is looked up twice, and its setter is called
                    // twice with the same cell value, since the reader stays on the same row. A
                    // null entry in the array makes the ColumnName access throw, which stops the
                    // loop and goes to the log.
                    foreach (SqlColumn column in aColumns)
                    {
                        object value = null;
                        // The cell is fetched before the name is matched, so every listed name
                        // must exist in the result set even if no case below uses it. An unmatched
                        // name that the reader also lacks throws and ends the loop; one the reader
                        // has is fetched and then dropped.
                        value = aReader[column.ColumnName];
                        // The switch runs on the same name the lookup used, so the matched setter
                        // always receives the cell fetched for exactly that name.
                        string columnStr = column.ColumnName;
                        // The switch compares names by exact, case-sensitive string equality and
                        // has no default. A name spelled differently from the cases, for example
                        // uuid or Uuid, reaches no setter and is skipped without any log entry,
                        // even when the reader itself resolved it.
                        switch (columnStr)
                        {
                            // The 144 cases cover exactly the names of the full read above, and
                            // each case calls the same setter the full read uses for that name.
                            // Keeping the two lists identical means a query that selects a subset
                            // fills those fields the same way a full read would.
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
                            // Tag through RepeatBak come as three plain and Bak pairs. Each half
                            // has its own case and setter, so selecting Tag alone does not set
                            // TagBak.
                            case "Tag":
                                aTargetModel.SqlSetTag(value);
                                break;
                            case "TagBak":
                                aTargetModel.SqlSetTagBak(value);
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
                            // Block 1 cases start here in the same pair-by-pair order as the full
                            // read. Order inside the switch has no effect on matching; it only
                            // makes the two lists easy to compare side by side.
                            case "Title1":
                                aTargetModel.SqlSetTitle1(value);
                                break;
                            case "Title1Bak":
                                aTargetModel.SqlSetTitle1Bak(value);
                                break;
                            case "Text11":
                                aTargetModel.SqlSetText11(value);
                                break;
                            case "Text11Bak":
                                aTargetModel.SqlSetText11Bak(value);
                                break;
                            case "Url11":
                                aTargetModel.SqlSetUrl11(value);
                                break;
                            case "Url11Bak":
                                aTargetModel.SqlSetUrl11Bak(value);
                                break;
                            case "Text12":
                                aTargetModel.SqlSetText12(value);
                                break;
                            case "Text12Bak":
                                aTargetModel.SqlSetText12Bak(value);
                                break;
                            case "Url12":
                                aTargetModel.SqlSetUrl12(value);
                                break;
                            case "Url12Bak":
                                aTargetModel.SqlSetUrl12Bak(value);
                                break;
                            case "Text13":
                                aTargetModel.SqlSetText13(value);
                                break;
                            case "Text13Bak":
                                aTargetModel.SqlSetText13Bak(value);
                                break;
                            case "Url13":
                                aTargetModel.SqlSetUrl13(value);
                                break;
                            case "Url13Bak":
                                aTargetModel.SqlSetUrl13Bak(value);
                                break;
                            case "Text14":
                                aTargetModel.SqlSetText14(value);
                                break;
                            case "Text14Bak":
                                aTargetModel.SqlSetText14Bak(value);
                                break;
                            case "Url14":
                                aTargetModel.SqlSetUrl14(value);
                                break;
                            case "Url14Bak":
                                aTargetModel.SqlSetUrl14Bak(value);
                                break;
                            case "Text15":
                                aTargetModel.SqlSetText15(value);
                                break;
                            case "Text15Bak":
                                aTargetModel.SqlSetText15Bak(value);
                                break;
                            case "Url15":
                                aTargetModel.SqlSetUrl15(value);
                                break;
                            case "Url15Bak":
                                aTargetModel.SqlSetUrl15Bak(value);
                                break;
                            case "Text16":
                                aTargetModel.SqlSetText16(value);
                                break;
                            case "Text16Bak":
                                aTargetModel.SqlSetText16Bak(value);
                                break;
                            case "Url16":
                                aTargetModel.SqlSetUrl16(value);
                                break;
                            case "Url16Bak":
                                aTargetModel.SqlSetUrl16Bak(value);
                                break;
                            case "Text17":
                                aTargetModel.SqlSetText17(value);
                                break;
                            case "Text17Bak":
                                aTargetModel.SqlSetText17Bak(value);
                                break;
                            case "Url17":
                                aTargetModel.SqlSetUrl17(value);
                                break;
                            case "Url17Bak":
                                aTargetModel.SqlSetUrl17Bak(value);
                                break;
                            case "Text18":
                                aTargetModel.SqlSetText18(value);
                                break;
                            case "Text18Bak":
                                aTargetModel.SqlSetText18Bak(value);
                                break;
                            case "Url18":
                                aTargetModel.SqlSetUrl18(value);
                                break;
                            case "Url18Bak":
                                aTargetModel.SqlSetUrl18Bak(value);
                                break;
                            case "Text19":
                                aTargetModel.SqlSetText19(value);
                                break;
                            case "Text19Bak":
                                aTargetModel.SqlSetText19Bak(value);
                                break;
                            case "Url19":
                                aTargetModel.SqlSetUrl19(value);
                                break;
                            case "Url19Bak":
                                aTargetModel.SqlSetUrl19Bak(value);
                                break;
                            // Text110 and its three companions are the tenth slot of block 1. They
                            // are matched as whole strings, so Text110 never collides with Text11
                            // even though one name starts with the other.
                            case "Text110":
                                aTargetModel.SqlSetText110(value);
                                break;
                            case "Text110Bak":
                                aTargetModel.SqlSetText110Bak(value);
                                break;
                            case "Url110":
                                aTargetModel.SqlSetUrl110(value);
                                break;
                            case "Url110Bak":
                                aTargetModel.SqlSetUrl110Bak(value);
                                break;
                            // Block 2 cases mirror block 1 with the leading digit 2, and Text210
                            // is its tenth slot.
                            case "Title2":
                                aTargetModel.SqlSetTitle2(value);
                                break;
                            case "Title2Bak":
                                aTargetModel.SqlSetTitle2Bak(value);
                                break;
                            case "Text21":
                                aTargetModel.SqlSetText21(value);
                                break;
                            case "Text21Bak":
                                aTargetModel.SqlSetText21Bak(value);
                                break;
                            case "Url21":
                                aTargetModel.SqlSetUrl21(value);
                                break;
                            case "Url21Bak":
                                aTargetModel.SqlSetUrl21Bak(value);
                                break;
                            case "Text22":
                                aTargetModel.SqlSetText22(value);
                                break;
                            case "Text22Bak":
                                aTargetModel.SqlSetText22Bak(value);
                                break;
                            case "Url22":
                                aTargetModel.SqlSetUrl22(value);
                                break;
                            case "Url22Bak":
                                aTargetModel.SqlSetUrl22Bak(value);
                                break;
                            case "Text23":
                                aTargetModel.SqlSetText23(value);
                                break;
                            case "Text23Bak":
                                aTargetModel.SqlSetText23Bak(value);
                                break;
                            case "Url23":
                                aTargetModel.SqlSetUrl23(value);
                                break;
                            case "Url23Bak":
                                aTargetModel.SqlSetUrl23Bak(value);
                                break;
                            case "Text24":
                                aTargetModel.SqlSetText24(value);
                                break;
                            case "Text24Bak":
                                aTargetModel.SqlSetText24Bak(value);
                                break;
                            case "Url24":
                                aTargetModel.SqlSetUrl24(value);
                                break;
                            case "Url24Bak":
                                aTargetModel.SqlSetUrl24Bak(value);
                                break;
                            case "Text25":
                                aTargetModel.SqlSetText25(value);
                                break;
                            case "Text25Bak":
                                aTargetModel.SqlSetText25Bak(value);
                                break;
                            case "Url25":
                                aTargetModel.SqlSetUrl25(value);
                                break;
                            case "Url25Bak":
                                aTargetModel.SqlSetUrl25Bak(value);
                                break;
                            case "Text26":
                                aTargetModel.SqlSetText26(value);
                                break;
                            case "Text26Bak":
                                aTargetModel.SqlSetText26Bak(value);
                                break;
                            case "Url26":
                                aTargetModel.SqlSetUrl26(value);
                                break;
                            case "Url26Bak":
                                aTargetModel.SqlSetUrl26Bak(value);
                                break;
                            case "Text27":
                                aTargetModel.SqlSetText27(value);
                                break;
                            case "Text27Bak":
                                aTargetModel.SqlSetText27Bak(value);
                                break;
                            case "Url27":
                                aTargetModel.SqlSetUrl27(value);
                                break;
                            case "Url27Bak":
                                aTargetModel.SqlSetUrl27Bak(value);
                                break;
                            case "Text28":
                                aTargetModel.SqlSetText28(value);
                                break;
                            case "Text28Bak":
                                aTargetModel.SqlSetText28Bak(value);
                                break;
                            case "Url28":
                                aTargetModel.SqlSetUrl28(value);
                                break;
                            case "Url28Bak":
                                aTargetModel.SqlSetUrl28Bak(value);
                                break;
                            case "Text29":
                                aTargetModel.SqlSetText29(value);
                                break;
                            case "Text29Bak":
                                aTargetModel.SqlSetText29Bak(value);
                                break;
                            case "Url29":
                                aTargetModel.SqlSetUrl29(value);
                                break;
                            case "Url29Bak":
                                aTargetModel.SqlSetUrl29Bak(value);
                                break;
                            case "Text210":
                                aTargetModel.SqlSetText210(value);
                                break;
                            case "Text210Bak":
                                aTargetModel.SqlSetText210Bak(value);
                                break;
                            case "Url210":
                                aTargetModel.SqlSetUrl210(value);
                                break;
                            case "Url210Bak":
                                aTargetModel.SqlSetUrl210Bak(value);
                                break;
                            // Block 3 cases mirror the other two with the leading digit 3, ending
                            // at Url310Bak.
                            case "Title3":
                                aTargetModel.SqlSetTitle3(value);
                                break;
                            case "Title3Bak":
                                aTargetModel.SqlSetTitle3Bak(value);
                                break;
                            case "Text31":
                                aTargetModel.SqlSetText31(value);
                                break;
                            case "Text31Bak":
                                aTargetModel.SqlSetText31Bak(value);
                                break;
                            case "Url31":
                                aTargetModel.SqlSetUrl31(value);
                                break;
                            case "Url31Bak":
                                aTargetModel.SqlSetUrl31Bak(value);
                                break;
                            case "Text32":
                                aTargetModel.SqlSetText32(value);
                                break;
                            case "Text32Bak":
                                aTargetModel.SqlSetText32Bak(value);
                                break;
                            case "Url32":
                                aTargetModel.SqlSetUrl32(value);
                                break;
                            case "Url32Bak":
                                aTargetModel.SqlSetUrl32Bak(value);
                                break;
                            case "Text33":
                                aTargetModel.SqlSetText33(value);
                                break;
                            case "Text33Bak":
                                aTargetModel.SqlSetText33Bak(value);
                                break;
                            case "Url33":
                                aTargetModel.SqlSetUrl33(value);
                                break;
                            case "Url33Bak":
                                aTargetModel.SqlSetUrl33Bak(value);
                                break;
                            case "Text34":
                                aTargetModel.SqlSetText34(value);
                                break;
                            case "Text34Bak":
                                aTargetModel.SqlSetText34Bak(value);
                                break;
                            case "Url34":
                                aTargetModel.SqlSetUrl34(value);
                                break;
                            case "Url34Bak":
                                aTargetModel.SqlSetUrl34Bak(value);
                                break;
                            case "Text35":
                                aTargetModel.SqlSetText35(value);
                                break;
                            case "Text35Bak":
                                aTargetModel.SqlSetText35Bak(value);
                                break;
                            case "Url35":
                                aTargetModel.SqlSetUrl35(value);
                                break;
                            case "Url35Bak":
                                aTargetModel.SqlSetUrl35Bak(value);
                                break;
                            case "Text36":
                                aTargetModel.SqlSetText36(value);
                                break;
                            case "Text36Bak":
                                aTargetModel.SqlSetText36Bak(value);
                                break;
                            case "Url36":
                                aTargetModel.SqlSetUrl36(value);
                                break;
                            case "Url36Bak":
                                aTargetModel.SqlSetUrl36Bak(value);
                                break;
                            case "Text37":
                                aTargetModel.SqlSetText37(value);
                                break;
                            case "Text37Bak":
                                aTargetModel.SqlSetText37Bak(value);
                                break;
                            case "Url37":
                                aTargetModel.SqlSetUrl37(value);
                                break;
                            case "Url37Bak":
                                aTargetModel.SqlSetUrl37Bak(value);
                                break;
                            case "Text38":
                                aTargetModel.SqlSetText38(value);
                                break;
                            case "Text38Bak":
                                aTargetModel.SqlSetText38Bak(value);
                                break;
                            case "Url38":
                                aTargetModel.SqlSetUrl38(value);
                                break;
                            case "Url38Bak":
                                aTargetModel.SqlSetUrl38Bak(value);
                                break;
                            case "Text39":
                                aTargetModel.SqlSetText39(value);
                                break;
                            case "Text39Bak":
                                aTargetModel.SqlSetText39Bak(value);
                                break;
                            case "Url39":
                                aTargetModel.SqlSetUrl39(value);
                                break;
                            case "Url39Bak":
                                aTargetModel.SqlSetUrl39Bak(value);
                                break;
                            // As in the other blocks, tenth-slot names are matched whole, so
                            // Text310 and Text31 reach different setters.
                            case "Text310":
                                aTargetModel.SqlSetText310(value);
                                break;
                            case "Text310Bak":
                                aTargetModel.SqlSetText310Bak(value);
                                break;
                            case "Url310":
                                aTargetModel.SqlSetUrl310(value);
                                break;
                            case "Url310Bak":
                                aTargetModel.SqlSetUrl310Bak(value);
                                break;
                            // Cause and LastUpdateTime close the case list as they close the full
                            // read. A caller that needs only the timestamp can pass just that
                            // column, and the rest of the model is left as it was.
                            case "Cause":
                                aTargetModel.SqlSetCause(value);
                                break;
                            case "LastUpdateTime":
                                aTargetModel.SqlSetLastUpdateTime(value);
                                break;
                        }
                    }
                }            
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed: the method returns normally, gives no
                // result and does not rethrow, so a caller cannot tell a full copy from one that
                // stopped partway. Any field whose setter ran before the throw holds this row's
                // value, and every later field keeps what the model held before the call. A reused
                // model object can therefore hold values from an earlier row next to values from
                // this one.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
