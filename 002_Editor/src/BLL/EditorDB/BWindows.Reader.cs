/*
 * Copies the current row of a DbDataReader into an MWindows model by handing each column's raw
 * value to the model's matching SqlSet method. ReaderToModel works in one of two modes. With no
 * column list, it reads a fixed set of fifty columns by name. With a list of SqlColumn, it reads
 * only the listed columns and routes each one through a switch on its name. Column names come from
 * the constants aliased as CTable_Windows, so the query's result columns must carry those exact
 * names for either path to work.
 */
using Editor.Domain.EditorDB;
using CTable_Windows = Editor.Domain.EditorDB.TableColumn.CWindows;
using System;
using System.Data.Common;
using Pro.Common;
using Editor.Domain.SQL.Model;
using System.Runtime.CompilerServices;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {
        #region   public  method



        /// <summary>
        /// 将所读取的数据填充到对应的类中
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MWindows aTargetModel, params SqlColumn[] aColumns)
        {
            // Every reader access and setter call runs inside this try. If a step fails, the
            // setters that already ran keep their values and the later ones never run. The model
            // is left partly filled, and the caller is told only through the log.
            try
            {
                // A null target returns before the reader is touched. A null reader, or one not
                // yet advanced onto a row, therefore goes unnoticed in this case.
                if (aTargetModel == null)
                    return;

                // Because the parameter is params, a call such as ReaderToModel(reader, model)
                // arrives here with an empty array and takes the full-row path. An explicit null
                // array takes the same path.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // The full-row path needs every one of the fifty columns below to exist in the
                    // result set. If, say, PlanID is missing, the lookup on that line throws after
                    // UUID and ID have already been set. Those two values stay on the model and
                    // nothing after PlanID is assigned.
                    aTargetModel.SqlSetUUID(aReader[CTable_Windows.UUID]);
                    aTargetModel.SqlSetID(aReader[CTable_Windows.ID]);
                    aTargetModel.SqlSetPlanUUID(aReader[CTable_Windows.PlanUUID]);
                    aTargetModel.SqlSetPlanID(aReader[CTable_Windows.PlanID]);
                    aTargetModel.SqlSetGroupUUID(aReader[CTable_Windows.GroupUUID]);
                    aTargetModel.SqlSetGroupID(aReader[CTable_Windows.GroupID]);
                    // The four status values are read as raw objects like every other column. Any
                    // conversion or DBNull handling is left to the model's setters.
                    aTargetModel.SqlSetConflictsStatus(aReader[CTable_Windows.ConflictsStatus]);
                    aTargetModel.SqlSetRepeatStatus(aReader[CTable_Windows.RepeatStatus]);
                    aTargetModel.SqlSetOnlineStatus(aReader[CTable_Windows.OnlineStatus]);
                    aTargetModel.SqlSetLocalStatus(aReader[CTable_Windows.LocalStatus]);
                    aTargetModel.SqlSetTag(aReader[CTable_Windows.Tag]);
                    // Tag, Pause and Repeat each come with a Bak column. Each Bak value is read
                    // from its own column and stored through its own setter, independently of the
                    // main value.
                    aTargetModel.SqlSetTagBak(aReader[CTable_Windows.TagBak]);
                    aTargetModel.SqlSetPause(aReader[CTable_Windows.Pause]);
                    aTargetModel.SqlSetPauseBak(aReader[CTable_Windows.PauseBak]);
                    aTargetModel.SqlSetRepeat(aReader[CTable_Windows.Repeat]);
                    aTargetModel.SqlSetRepeatBak(aReader[CTable_Windows.RepeatBak]);
                    // Four numbered slots follow, each with Title, Description, Url and Image plus
                    // a Bak counterpart for each. That makes eight columns per slot and thirty-two
                    // in all.
                    aTargetModel.SqlSetTitle1(aReader[CTable_Windows.Title1]);
                    aTargetModel.SqlSetTitle1Bak(aReader[CTable_Windows.Title1Bak]);
                    aTargetModel.SqlSetDescription1(aReader[CTable_Windows.Description1]);
                    aTargetModel.SqlSetDescription1Bak(aReader[CTable_Windows.Description1Bak]);
                    aTargetModel.SqlSetUrl1(aReader[CTable_Windows.Url1]);
                    aTargetModel.SqlSetUrl1Bak(aReader[CTable_Windows.Url1Bak]);
                    aTargetModel.SqlSetImage1(aReader[CTable_Windows.Image1]);
                    aTargetModel.SqlSetImage1Bak(aReader[CTable_Windows.Image1Bak]);
                    aTargetModel.SqlSetTitle2(aReader[CTable_Windows.Title2]);
                    aTargetModel.SqlSetTitle2Bak(aReader[CTable_Windows.Title2Bak]);
                    aTargetModel.SqlSetDescription2(aReader[CTable_Windows.Description2]);
                    aTargetModel.SqlSetDescription2Bak(aReader[CTable_Windows.Description2Bak]);
                    aTargetModel.SqlSetUrl2(aReader[CTable_Windows.Url2]);
                    aTargetModel.SqlSetUrl2Bak(aReader[CTable_Windows.Url2Bak]);
                    aTargetModel.SqlSetImage2(aReader[CTable_Windows.Image2]);
                    aTargetModel.SqlSetImage2Bak(aReader[CTable_Windows.Image2Bak]);
                    aTargetModel.SqlSetTitle3(aReader[CTable_Windows.Title3]);
                    aTargetModel.SqlSetTitle3Bak(aReader[CTable_Windows.Title3Bak]);
                    aTargetModel.SqlSetDescription3(aReader[CTable_Windows.Description3]);
                    aTargetModel.SqlSetDescription3Bak(aReader[CTable_Windows.Description3Bak]);
                    aTargetModel.SqlSetUrl3(aReader[CTable_Windows.Url3]);
                    aTargetModel.SqlSetUrl3Bak(aReader[CTable_Windows.Url3Bak]);
                    aTargetModel.SqlSetImage3(aReader[CTable_Windows.Image3]);
                    aTargetModel.SqlSetImage3Bak(aReader[CTable_Windows.Image3Bak]);
                    aTargetModel.SqlSetTitle4(aReader[CTable_Windows.Title4]);
                    aTargetModel.SqlSetTitle4Bak(aReader[CTable_Windows.Title4Bak]);
                    aTargetModel.SqlSetDescription4(aReader[CTable_Windows.Description4]);
                    aTargetModel.SqlSetDescription4Bak(aReader[CTable_Windows.Description4Bak]);
                    aTargetModel.SqlSetUrl4(aReader[CTable_Windows.Url4]);
                    aTargetModel.SqlSetUrl4Bak(aReader[CTable_Windows.Url4Bak]);
                    aTargetModel.SqlSetImage4(aReader[CTable_Windows.Image4]);
                    aTargetModel.SqlSetImage4Bak(aReader[CTable_Windows.Image4Bak]);
                    aTargetModel.SqlSetCause(aReader[CTable_Windows.Cause]);
                    // LastUpdateTime is the last column read. From here on the full-row path has
                    // set all fifty fields.
                    aTargetModel.SqlSetLastUpdateTime(aReader[CTable_Windows.LastUpdateTime]);
                    // Returning here keeps the full-row path from also running the column loop
                    // below.
                    return;
                }

                // Setters run in the order the columns appear in the array. If a column appears
                // twice, it is read twice and its setter is called twice with the same value.
                foreach (SqlColumn aSqlColumn in aColumns)
                {
                    object aTargetValue = null;
                    // The reader lookup happens before the switch. A name missing from the result
                    // set therefore throws here, even if no case would have used it. A name that
                    // exists in the result set but matches no case is read and then dropped.
                    aTargetValue = aReader[aSqlColumn.ColumnName];

                    // String switch matching is exact and case-sensitive. A column name that
                    // differs from a constant only in letter case finds no setter. The case labels
                    // also require every CTable_Windows member used here to be a const string.
                    switch (aSqlColumn.ColumnName)
                    {
                        // Worked example with columns { UUID, Title1 }: UUID's value goes to
                        // SqlSetUUID, then Title1's value goes to SqlSetTitle1. Every other field
                        // of the model keeps whatever it held before the call.
                        case CTable_Windows.UUID:
                            aTargetModel.SqlSetUUID(aTargetValue);
                            break;
                        case CTable_Windows.ID:
                            aTargetModel.SqlSetID(aTargetValue);
                            break;
                        case CTable_Windows.PlanUUID:
                            aTargetModel.SqlSetPlanUUID(aTargetValue);
                            break;
                        case CTable_Windows.PlanID:
                            aTargetModel.SqlSetPlanID(aTargetValue);
                            break;
                        // Group columns are mapped the same way as the Plan columns above. The
                        // UUID and the ID are separate columns with separate setters, and
                        // requesting one does not fill the other.
                        case CTable_Windows.GroupUUID:
                            aTargetModel.SqlSetGroupUUID(aTargetValue);
                            break;
                        case CTable_Windows.GroupID:
                            aTargetModel.SqlSetGroupID(aTargetValue);
                            break;
                        case CTable_Windows.ConflictsStatus:
                            aTargetModel.SqlSetConflictsStatus(aTargetValue);
                            break;
                        case CTable_Windows.RepeatStatus:
                            aTargetModel.SqlSetRepeatStatus(aTargetValue);
                            break;
                        case CTable_Windows.OnlineStatus:
                            aTargetModel.SqlSetOnlineStatus(aTargetValue);
                            break;
                        case CTable_Windows.LocalStatus:
                            aTargetModel.SqlSetLocalStatus(aTargetValue);
                            break;
                        // Tag and TagBak are separate cases. Asking only for Tag leaves TagBak
                        // unchanged, and the same holds for the Pause, Repeat and numbered-slot
                        // Bak pairs below.
                        case CTable_Windows.Tag:
                            aTargetModel.SqlSetTag(aTargetValue);
                            break;
                        case CTable_Windows.TagBak:
                            aTargetModel.SqlSetTagBak(aTargetValue);
                            break;
                        case CTable_Windows.Pause:
                            aTargetModel.SqlSetPause(aTargetValue);
                            break;
                        case CTable_Windows.PauseBak:
                            aTargetModel.SqlSetPauseBak(aTargetValue);
                            break;
                        case CTable_Windows.Repeat:
                            aTargetModel.SqlSetRepeat(aTargetValue);
                            break;
                        case CTable_Windows.RepeatBak:
                            aTargetModel.SqlSetRepeatBak(aTargetValue);
                            break;
                        // Slot 1's eight cases begin here. Slots 2, 3 and 4 repeat the same Title,
                        // Description, Url and Image pattern with their Bak variants, so adding a
                        // slot field means a new case in each slot group.
                        case CTable_Windows.Title1:
                            aTargetModel.SqlSetTitle1(aTargetValue);
                            break;
                        case CTable_Windows.Title1Bak:
                            aTargetModel.SqlSetTitle1Bak(aTargetValue);
                            break;
                        case CTable_Windows.Description1:
                            aTargetModel.SqlSetDescription1(aTargetValue);
                            break;
                        case CTable_Windows.Description1Bak:
                            aTargetModel.SqlSetDescription1Bak(aTargetValue);
                            break;
                        case CTable_Windows.Url1:
                            aTargetModel.SqlSetUrl1(aTargetValue);
                            break;
                        case CTable_Windows.Url1Bak:
                            aTargetModel.SqlSetUrl1Bak(aTargetValue);
                            break;
                        case CTable_Windows.Image1:
                            aTargetModel.SqlSetImage1(aTargetValue);
                            break;
                        case CTable_Windows.Image1Bak:
                            aTargetModel.SqlSetImage1Bak(aTargetValue);
                            break;
                        case CTable_Windows.Title2:
                            aTargetModel.SqlSetTitle2(aTargetValue);
                            break;
                        case CTable_Windows.Title2Bak:
                            aTargetModel.SqlSetTitle2Bak(aTargetValue);
                            break;
                        case CTable_Windows.Description2:
                            aTargetModel.SqlSetDescription2(aTargetValue);
                            break;
                        case CTable_Windows.Description2Bak:
                            aTargetModel.SqlSetDescription2Bak(aTargetValue);
                            break;
                        case CTable_Windows.Url2:
                            aTargetModel.SqlSetUrl2(aTargetValue);
                            break;
                        case CTable_Windows.Url2Bak:
                            aTargetModel.SqlSetUrl2Bak(aTargetValue);
                            break;
                        case CTable_Windows.Image2:
                            aTargetModel.SqlSetImage2(aTargetValue);
                            break;
                        case CTable_Windows.Image2Bak:
                            aTargetModel.SqlSetImage2Bak(aTargetValue);
                            break;
                        case CTable_Windows.Title3:
                            aTargetModel.SqlSetTitle3(aTargetValue);
                            break;
                        case CTable_Windows.Title3Bak:
                            aTargetModel.SqlSetTitle3Bak(aTargetValue);
                            break;
                        case CTable_Windows.Description3:
                            aTargetModel.SqlSetDescription3(aTargetValue);
                            break;
                        case CTable_Windows.Description3Bak:
                            aTargetModel.SqlSetDescription3Bak(aTargetValue);
                            break;
                        case CTable_Windows.Url3:
                            aTargetModel.SqlSetUrl3(aTargetValue);
                            break;
                        case CTable_Windows.Url3Bak:
                            aTargetModel.SqlSetUrl3Bak(aTargetValue);
                            break;
                        case CTable_Windows.Image3:
                            aTargetModel.SqlSetImage3(aTargetValue);
                            break;
                        case CTable_Windows.Image3Bak:
                            aTargetModel.SqlSetImage3Bak(aTargetValue);
                            break;
                        case CTable_Windows.Title4:
                            aTargetModel.SqlSetTitle4(aTargetValue);
                            break;
                        case CTable_Windows.Title4Bak:
                            aTargetModel.SqlSetTitle4Bak(aTargetValue);
                            break;
                        case CTable_Windows.Description4:
                            aTargetModel.SqlSetDescription4(aTargetValue);
                            break;
                        case CTable_Windows.Description4Bak:
                            aTargetModel.SqlSetDescription4Bak(aTargetValue);
                            break;
                        case CTable_Windows.Url4:
                            aTargetModel.SqlSetUrl4(aTargetValue);
                            break;
                        case CTable_Windows.Url4Bak:
                            aTargetModel.SqlSetUrl4Bak(aTargetValue);
                            break;
                        case CTable_Windows.Image4:
                            aTargetModel.SqlSetImage4(aTargetValue);
                            break;
                        case CTable_Windows.Image4Bak:
                            aTargetModel.SqlSetImage4Bak(aTargetValue);
                            break;
                        // Cause has no Bak counterpart, unlike the paired fields above it.
                        case CTable_Windows.Cause:
                            aTargetModel.SqlSetCause(aTargetValue);
                            break;
                        // LastUpdateTime is the final case. The switch has no default branch, so a
                        // requested name outside these fifty cases is silently ignored rather than
                        // reported.
                        case CTable_Windows.LastUpdateTime:
                            aTargetModel.SqlSetLastUpdateTime(aTargetValue);
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception ends up here, whether it comes from a null reader, a missing or
                // misnamed column, a null SqlColumn entry, or a setter. It is logged and not
                // rethrown. A caller cannot tell a failed fill from a successful one by the
                // return, which is void, and must check the model's fields or the log instead.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion


    }
}
