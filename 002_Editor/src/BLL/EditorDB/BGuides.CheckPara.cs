/*
 * Runs one preprocessing pass over the guide rows returned by a select, inside a single database
 * transaction. Each row is read into a fresh model, and ReplaceUrlsInGuide decides whether it
 * needs rewriting. Rows it accepts are validated, tagged as updated, timestamped, written back
 * through one reused update command and recorded by group for edit-status tracking. Cancellation
 * is checked before the work starts and before each row. Success commits the database first and
 * then the edit-status factory; an exception is logged and rolled back rather than rethrown, and
 * the finally block always releases the writer and reports progress.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {

        /// <summary>
        /// The caller learns nothing of success, cancellation or failure from the return; only the
        /// database state, the log and the progress report differ.
        /// </summary>
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            DBHelper tDBHelper = new DBHelper(aKey);
            // One transaction covers every row update, so the pass is committed or rolled back as
            // a whole.
            tDBHelper.BeginTransaction();
            // Collects the group UUIDs of changed guides; its Commit is only reached after the
            // database commit succeeds, so a failed or rolled-back pass publishes no edit status.
            TreeEditStatusFactory tEditStatusFactory = new TreeEditStatusFactory(aKey);
            try
            {
                // Returning here or at any later cancel check still runs the finally block, which
                // releases the writer and reports progress.
                if (aComm.IsCancel) return;
                // Columns read from the guides table into each model; UUID is read here so it can
                // later key the update, and TreeUUID is carried through so it can be written back.
                SqlColumn[] columns = 
                {
                    new SqlColumn(){ColumnName = EditorKeyWordStr.UUID,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.Title,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.UndergroundUnitsType,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.DiameterClass,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.DiameterClassUnit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.OuterBaffleWidth,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.OuterBaffleWidthUnit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.InnerBaffleDepth,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.InnerBaffleDepthUnit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.LaneWaterLevelType,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.WidthType,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.LaneBottomHeight,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.LaneBottomHeightUnit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.LaneWaterLevel,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.LaneWaterLevelUnit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.Porosity,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.InnerBaffleDistance,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.InnerBaffleDistanceUnit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.ZaPoints,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.Point,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.OuterDis1,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.OuterDis1Unit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.OuterDis2,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.OuterDis2Unit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.OuterDis3,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.OuterDis3Unit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.InnerDis1,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.InnerDis1Unit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.InnerDis2,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.InnerDis2Unit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.InnerDis3,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.InnerDis3Unit,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                    new SqlColumn(){ColumnName = EditorKeyWordStr.TreeUUID,TableName = Editor.Domain.EditorDB.JW_Guides.TableName},
                };
                // Columns written back by the update command and filled from the model for each
                // row; Tag is written here even though it is not among the selected columns.
                string[] columnNames = new string[] {
                    EditorKeyWordStr.UndergroundUnitsType,
                    EditorKeyWordStr.DiameterClass,
                    EditorKeyWordStr.DiameterClassUnit,
                    EditorKeyWordStr.OuterBaffleWidth,
                    EditorKeyWordStr.OuterBaffleWidthUnit,
                    EditorKeyWordStr.InnerBaffleDepth,
                    EditorKeyWordStr.InnerBaffleDepthUnit,
                    EditorKeyWordStr.LaneWaterLevelType,
                    EditorKeyWordStr.WidthType,
                    EditorKeyWordStr.LaneBottomHeight,
                    EditorKeyWordStr.LaneBottomHeightUnit,
                    EditorKeyWordStr.LaneWaterLevel,
                    EditorKeyWordStr.LaneWaterLevelUnit,
                    EditorKeyWordStr.Porosity,
                    EditorKeyWordStr.InnerBaffleDistance,
                    EditorKeyWordStr.InnerBaffleDistanceUnit,
                    EditorKeyWordStr.ZaPoints,
                    EditorKeyWordStr.Point,
                    EditorKeyWordStr.OuterDis1,
                    EditorKeyWordStr.OuterDis1Unit,
                    EditorKeyWordStr.OuterDis2,
                    EditorKeyWordStr.OuterDis2Unit,
                    EditorKeyWordStr.OuterDis3,
                    EditorKeyWordStr.OuterDis3Unit,
                    EditorKeyWordStr.InnerDis1,
                    EditorKeyWordStr.InnerDis1Unit,
                    EditorKeyWordStr.InnerDis2,
                    EditorKeyWordStr.InnerDis2Unit,
                    EditorKeyWordStr.InnerDis3,
                    EditorKeyWordStr.InnerDis3Unit,
                    EditorKeyWordStr.Title,
                    EditorKeyWordStr.TreeUUID,
                    EditorKeyWordStr.Tag
                };
                // Passed to ReplaceUrlsInGuide for every row; it holds the same parameter columns
                // as the update list, but leaves out Title, TreeUUID and Tag.
                List<string> tIgoreStatus = new List<string>() {
                    EditorKeyWordStr.UndergroundUnitsType,
                    EditorKeyWordStr.DiameterClass,
                    EditorKeyWordStr.DiameterClassUnit,
                    EditorKeyWordStr.OuterBaffleWidth,
                    EditorKeyWordStr.OuterBaffleWidthUnit,
                    EditorKeyWordStr.InnerBaffleDepth,
                    EditorKeyWordStr.InnerBaffleDepthUnit,
                    EditorKeyWordStr.LaneWaterLevelType,
                    EditorKeyWordStr.WidthType,
                    EditorKeyWordStr.LaneBottomHeight,
                    EditorKeyWordStr.LaneBottomHeightUnit,
                    EditorKeyWordStr.LaneWaterLevel,
                    EditorKeyWordStr.LaneWaterLevelUnit,
                    EditorKeyWordStr.Porosity,
                    EditorKeyWordStr.InnerBaffleDistance,
                    EditorKeyWordStr.InnerBaffleDistanceUnit,
                    EditorKeyWordStr.ZaPoints,
                    EditorKeyWordStr.Point,
                    EditorKeyWordStr.OuterDis1,
                    EditorKeyWordStr.OuterDis1Unit,
                    EditorKeyWordStr.OuterDis2,
                    EditorKeyWordStr.OuterDis2Unit,
                    EditorKeyWordStr.OuterDis3,
                    EditorKeyWordStr.OuterDis3Unit,
                    EditorKeyWordStr.InnerDis1,
                    EditorKeyWordStr.InnerDis1Unit,
                    EditorKeyWordStr.InnerDis2,
                    EditorKeyWordStr.InnerDis2Unit,
                    EditorKeyWordStr.InnerDis3,
                    EditorKeyWordStr.InnerDis3Unit
                };
                // Taken once, so every row updated in this pass gets the identical LastUpdateTime.
                DateTime tNow = DateTime.Now;
                bool tStatus = true;
                // Built once from the configured default format string, the database key and the
                // value 1, then passed unchanged to each ReplaceUrlsInGuide call.
                string con1 = string.Format(Editor.Domain.Config.DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
                if (aComm.IsCancel) return;
                // The update and tag commands are prepared once and reused; each row overwrites
                // their parameters before executing, so no values carry over between rows.
                using (DbCommand tDBCommand = guideDal.GetSelectCommand(tDBHelper.Conn, null, null, null, columns))
                using (DbCommand tDBCommand1 = guideDal.GetUpdateCommand(tDBHelper.Conn, 0, columnNames))
                using (DbCommand tTagCommand = guideDal.GetDefaultTagCommand(tDBHelper.Conn, 0))
                using (DbDataReader tDBDataReader = guideDal.ExecuteReader(tDBCommand))
                {
                    // A null reader processes no rows, and the pass still falls through to the
                    // commit below.
                    if (tDBDataReader != null)
                    {
                        while (tDBDataReader.Read())
                        {
                            // A cancel inside the loop returns straight away without reaching the
                            // rollback branch after the loop.
                            if (!tStatus) return;
                            if (aComm.IsCancel) return;
                            // A new model per row keeps one row's values from leaking into the
                            // next.
                            Editor.Domain.EditorDB.MGuides tModel = new Editor.Domain.EditorDB.MGuides();
                            ReaderToModel(tDBDataReader, tModel, columns);
                            // Rows for which ReplaceUrlsInGuide returns false are skipped
                            // entirely: they are not validated, written, tagged or recorded.
                            if (ReplaceUrlsInGuide(tModel, con1, tIgoreStatus))
                            {
                                // Validation runs on the model after ReplaceUrlsInGuide has
                                // processed it, so the results describe the values about to be
                                // written.
                                List<ValidResult> tValidResults = ToValid(aKey, tModel);
                                List<LocalStatusModel> tFailReasons = null;
                                if (tValidResults != null && tValidResults.Count > 0)
                                {
                                    tFailReasons = new List<LocalStatusModel>();
                                    foreach (ValidResult tValidResult in tValidResults)
                                    {
                                        LocalStatusModel tFailReason = new LocalStatusModel();
                                        tFailReason.ColumnName = tValidResult.ColumnName;
                                        tFailReason.ErrorCode = tValidResult.ErrorCode;
                                        tFailReasons.Add(tFailReason);
                                    }
                                }
                                // Only a Default tag is promoted; for example a row tagged Default
                                // is written as Update, while a row already carrying another tag
                                // keeps that tag unchanged.
                                if (tModel.Tag == ETagType.Default)
                                {
                                    tModel.Tag = ETagType.Update;
                                }
                                tModel.LastUpdateTime = tNow;
                                // UUID is set separately from the update column list, which does
                                // not contain it.
                                guideDal.SetParameter(tDBCommand1, EditorKeyWordStr.UUID, tModel.UUID);
                                guideDal.SetParameter(tDBCommand1, tModel, columnNames);
                                // Every accepted row is written even if validation returned
                                // errors.
                                guideDal.ExecuteNonQuery(tDBCommand1);
                                // When IgnoreTagCheck is 0, the default-tag command also runs for
                                // each updated row after the main update, keyed by the same UUID;
                                // any other value skips it.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    guideDal.SetParameter(tTagCommand, EditorKeyWordStr.UUID, tModel.UUID);
                                    guideDal.ExecuteNonQuery(tTagCommand);
                                }
                                // The group UUID of every updated guide is recorded, and repeated
                                // groups are passed along as they come.
                                tEditStatusFactory.Add(EDataType.Guides, tModel.GroupUUID);
                            }
                        }
                    }
                }
                // The cancel flag is checked again after the reader is closed, so a cancel that
                // arrives after the last row is handled here and undoes the whole pass.
                if (aComm.IsCancel || !tStatus)
                {
                    tDBHelper.Rollback();
                    return;
                }
                // The database commit comes before the factory commit; if the database commit
                // throws, the catch rolls back and the edit status stays uncommitted.
                tDBHelper.Commit();
                tEditStatusFactory.Commit();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed after the rollback, so callers continue as
                // if the pass had finished.
                tDBHelper.Rollback();
                LogContext.GetLogger().Print.Error("区段质检预处理", ex);
            }
            finally
            {
                // Runs on every exit path, including the early cancel returns and exceptions, so
                // the writer is never left held by this method.
                tDBHelper.ReleaseWriter();
                // Progress always reports aCurrentCount out of aComm.MaxValue, whatever the
                // outcome; for example, a count of 3 with a maximum of 10 reports 3 of 10 after a
                // commit, a cancel or an error alike.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
            }
        }
    }
}
