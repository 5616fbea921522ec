/*
 * Builds the batch-edit export text for records chosen by id, for one of many senior data types.
 * The caller creates the object with a command object, a database key, the data type, the selected
 * ids and a selection mode, and the constructor takes a connection for that key. ExportToBatch
 * then picks one per-type method by data type. Each per-type method shown here does the same work.
 * It builds a column list from ExportColumnConfig and splits the ids into chunks. It runs one
 * select per chunk on the shared connection and hands each reader, with one shared StringBuilder,
 * to a callback. The cancel flag on the command object and a progress counter are passed along
 * through these steps.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.StringCache;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Collections.Generic;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 批量编辑导出
    /// </summary>
    public partial class TemplateExportBatch
    {
        /// <summary>
        /// Shared cancel signal. IsCancel is read before dispatch and again in each per-type method
        /// before it builds any query.
        /// </summary>
        private TaskCommand TaskCommand;
        private DBKey mDBKey;
        /// <summary>
        /// The ids picked for export. Their count is the progress total, and each per-type method
        /// matches them against the ClientId column of its table, one chunk at a time.
        /// </summary>
        private List<long> mSelectedUuid;
        /// <summary>
        /// In every per-type method this decides two things. It decides whether UUID and Id head
        /// the column list given to the callback, and whether the union command or the plain select
        /// command is built.
        /// </summary>
        private EBatchEditSelectType mBatchEditSelectType;
        private ExportHelper mHelper;
        /// <summary>
        /// Chooses which per-type method ExportToBatch runs. A value with no case in its switch
        /// produces no text.
        /// </summary>
        private EDataType mSelectdDataType;
        private StringReference mStringReference;
        /// <summary>
        /// One connection, used for every chunk query of every per-type method this object runs.
        /// </summary>
        private System.Data.Common.DbConnection mDBConnection;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aType"></param>
        public TemplateExportBatch(TaskCommand aComm, DBKey aKey, EDataType aType, List<long> aSelectedUuid, EBatchEditSelectType aBatchEditSelectType)
        {
            mHelper = new ExportHelper();
            mDBKey = aKey;
            mSelectdDataType = aType;
            mBatchEditSelectType = aBatchEditSelectType;
            TaskCommand = aComm;
            mSelectedUuid = aSelectedUuid;
            // GetConn is called only here, so the object keeps the connection for this key for its
            // whole life. Exporting from another database key needs a new object.
            mDBConnection = DalFactory.DBManager.DBConn.GetConn(aKey);
            mStringReference = new StringReference();
        }
        /// <summary>
        /// 批量编辑导出
        /// </summary>
        /// <param name="oBatchText"></param>
        /// <returns></returns>
        public bool ExportToBatch(out string oBatchText)
        {
            // Assigned first so the out parameter holds an empty string on every return path,
            // including cancellation and the catch below.
            oBatchText = "";
            try
            {
                // A cancel seen here stops all work and reports failure. A cancel seen inside a
                // per-type method only makes that method return empty text, and this method still
                // returns true.
                if (TaskCommand.IsCancel)
                {
                    return false;
                }
                // Total used for progress. Reading Count inside the try means a null id list
                // throws here and ends in the catch below, which returns false.
                int tTaskTotalCount = mSelectedUuid.Count;
                // Progress starts at zero. Each per-type method copies this value into its own
                // local and advances the copy, so this variable itself stays 0.
                int tTaskCurrentCount = 0;

                // Each case calls the method named after the data type. For example, SeniorBanner
                // reads table JW_SeniorBanner with the SeniorBanner_Batch columns through
                // DalFactory.EditorDB.SeniorBanner.
                switch (mSelectdDataType)
                {
                    case EDataType.SeniorImgLink:
                        {
                            oBatchText = SeniorImgLink(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorBanner:
                        {
                            oBatchText = SeniorBanner(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorGolden:
                        {
                            oBatchText = SeniorGolden(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorCss:
                        {
                            oBatchText = SeniorCss(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorAndroid:
                        {
                            oBatchText = SeniorAndroid(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorHtml5:
                        {
                            oBatchText = SeniorHtml5(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorSuspension:
                        {
                            oBatchText = SeniorSuspension(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorDlna:
                        {
                            oBatchText = SeniorDlna(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorNativeImg:
                        {
                            oBatchText = SeniorNativeImg(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorSearchBox:
                        {
                            oBatchText = SeniorSearchBox(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorPolymer:
                        {
                            oBatchText = SeniorPolymer(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorCosyAd:
                        {
                            oBatchText = SeniorCosyAd(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorNative:
                        {
                            oBatchText = SeniorNative(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorBrotherLink:
                        {
                            oBatchText = SeniorBrotherLink(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorTwoProductType:
                        {
                            oBatchText = SeniorTwoProductType(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorThreeProductType:
                        {
                            oBatchText = SeniorThreeProductType(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorFourProductType:
                        {
                            oBatchText = SeniorFourProductType(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorCyberTwoProductType:
                        {
                            oBatchText = SeniorCyberTwoProductType(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorCyberThreeProductType:
                        {
                            oBatchText = SeniorCyberThreeProductType(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorCyberFourProductType:
                        {
                            oBatchText = SeniorCyberFourProductType(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorJuanShouBa:
                        {
                            oBatchText = SeniorJuanShouBa(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorBaiduIndexStat:
                        {
                            oBatchText = SeniorBaiduIndexStat(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorBaiduIndexStatDetail:
                        {
                            oBatchText = SeniorBaiduIndexStatDetail(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorTemplate:
                        {
                            oBatchText = SeniorTemplate(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorTemplateDesktop:
                        {
                            oBatchText = SeniorTemplateDesktop(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorTemplateNormal:
                        {
                            oBatchText = SeniorTemplateNormal(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorTemplatePc:
                        {
                            oBatchText = SeniorTemplatePc(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorTemplateHuyans:
                        {
                            oBatchText = SeniorTemplateHuyans(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorTemplateCss:
                        {
                            oBatchText = SeniorTemplateCss(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorTemplateCssTabWeight:
                        {
                            oBatchText = SeniorTemplateCssTabWeight(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorTemplateGoldenFrame:
                        {
                            oBatchText = SeniorTemplateGoldenFrame(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                    case EDataType.SeniorTemplateGoldenRight:
                        {
                            oBatchText = SeniorTemplateGoldenRight(tTaskTotalCount, tTaskCurrentCount);
                            break;
                        }
                }

                // Returns true whenever no exception escapes. That includes a type with no case
                // and a per-type method that logged its own error and returned an empty string, so
                // callers can only spot those outcomes by the empty text.
                return true;
            }
            catch (System.Exception tEx)
            {
                // Only exceptions that escape dispatch land here. They are logged and turned into
                // false, and oBatchText keeps the last value assigned to it.
                LogContext.GetLogger().Print.Error(tEx);
                return false;
            }
        }

        /// <summary>
        /// Exports the selected JW_SeniorImgLink rows as batch text. The per-type methods below
        /// repeat these steps with their own table, DAL object, reader class and column config.
        /// </summary>
        private string SeniorImgLink(int aTaskTotalCount, int aTaskCurrentCount)
        {
            // The callback advances this local copy by ref. Because the lambda captures the local,
            // the count keeps growing from chunk to chunk instead of restarting. For example, if
            // the first chunk leaves it at 100, the second chunk's rows continue from 100.
            int _TaskCurrentCount = aTaskCurrentCount;
            int _TaskTotalCount = aTaskTotalCount;
            try
            {
                // Holds the latest snapshot of the builder. It stays empty if no chunk completes.
                string tNeedText = string.Empty;
                // One builder serves all chunks, so text from every chunk piles up in the order
                // the chunks run.
                System.Text.StringBuilder _ExportSB = new System.Text.StringBuilder();
                // Output column names passed to the callback. This list differs from the select
                // list only by the UUID and Id entries.
                List<string> IdeaColumn = new List<string>();
                // In SelectUuid mode the list becomes UUID, Id, then the SeniorImgLink_Batch
                // names. In any other mode only the configured names appear.
                if (mBatchEditSelectType == EBatchEditSelectType.SelectUuid)
                {
                    IdeaColumn.Add(LanguageHelper.ColumnUUID);
                    IdeaColumn.Add(LanguageHelper.ColumnId);
                }
                IdeaColumn.AddRange(ExportColumnConfig.SeniorImgLink_Batch);
                // The cancel flag is checked once here, after the names are known and before any
                // query. The chunk loop below has no check of its own.
                if (TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                // ClientId and StatModel are always selected first, in either mode, ahead of the
                // configured columns. Nothing here removes a configured name that repeats one of
                // them.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn() { ColumnName = LanguageHelper.ColumnClientId, TableName = Editor.Domain.EditorDB.JW_SeniorImgLink.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = LanguageHelper.ColumnStatModel, TableName = Editor.Domain.EditorDB.JW_SeniorImgLink.TableName });

                // Turns each configured name into a select column qualified with this method's
                // table name.
                foreach (string item in IdeaColumn)
                {
                    // UUID and Id are not requested as columns of the table. They stay only in
                    // IdeaColumn, which the callback also receives.
                    if (item == LanguageHelper.ColumnUUID || item == LanguageHelper.ColumnId)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn()
                    {
                        ColumnName = item,
                        TableName = Editor.Domain.EditorDB.JW_SeniorImgLink.TableName,
                    });
                }

                // The ids are split using EditorConfig.TaskCount, so each query's contain
                // condition holds one chunk instead of the whole selection. If the split yields no
                // chunks, the empty initial text is returned.
                foreach (List<long> aUuidCollections in TaskSplitHelper<long>.SplitCollectionsByPer(mSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount))
                {
                    // A failing chunk is caught here, logged and skipped, and the loop goes on
                    // with the next chunk, so one bad chunk does not lose the others.
                    try
                    {
                        List<SqlWhere> tWhereCollection = new List<SqlWhere>();
                        // The chunk's ids are matched against the ClientId column, built with the
                        // EqualAND sign. This is the only condition in the list.
                        SqlWhere tWhere = DalFactory.EditorDB.SeniorImgLink.GetWhereContain(ESqlConnectionSign.EqualAND, LanguageHelper.ColumnClientId, aUuidCollections);
                        tWhereCollection.Add(tWhere);
                        System.Data.Common.DbCommand tSelectCmd = null;
                        // SelectUuid mode asks the DAL for its union command; other modes get the
                        // plain select. Both receive the same connection, condition list and
                        // columns, with null in the two middle arguments.
                        if (mBatchEditSelectType == EBatchEditSelectType.SelectUuid)
                        {
                            tSelectCmd = DalFactory.EditorDB.SeniorImgLink.GetSelectUnionCommand(mDBConnection, tWhereCollection, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            tSelectCmd = DalFactory.EditorDB.SeniorImgLink.GetSelectCommand(mDBConnection, tWhereCollection, null, null, _SelectColumn.ToArray());
                        }

                        // The callback gets the reader, the shared builder, both column lists, the
                        // counter by ref and the total. Its boolean result is what the lambda
                        // hands back to GetDataReader.
                        BSeniorImgLink.GetDataReader(tSelectCmd, (tReader) =>
                        {
                            return DataReaderCallBackSeniorImgLink(tReader, _ExportSB, IdeaColumn, _SelectColumn, ref _TaskCurrentCount, _TaskTotalCount);
                        });
                        // A snapshot is taken after each chunk that completes. If the last chunk
                        // throws, tNeedText keeps the snapshot from the chunk before it, even if
                        // the callback had already appended part of the failed chunk. A later
                        // chunk that completes would pick up those appended parts.
                        tNeedText = _ExportSB.ToString();
                    }
                    catch (System.Exception tEx)
                    {
                        LogContext.GetLogger().Print.Error(tEx);
                    }
                }
                return tNeedText;
            }
            catch (System.Exception tEx)
            {
                // Failures outside the chunk loop are logged under the data type name and give
                // empty text. ExportToBatch still reports that as success.
                LogContext.GetLogger().Print.Error(EDataType.SeniorImgLink.ToString(), tEx);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same steps as SeniorImgLink, run against JW_SeniorBanner,
        /// DalFactory.EditorDB.SeniorBanner and BSeniorBanner, with progress continuing from the
        /// value passed in.
        /// </summary>
        private string SeniorBanner(int aTaskTotalCount, int aTaskCurrentCount)
        {
            int _TaskCurrentCount = aTaskCurrentCount;
            int _TaskTotalCount = aTaskTotalCount;
            try
            {
                string tNeedText = string.Empty;
                System.Text.StringBuilder _ExportSB = new System.Text.StringBuilder();
                List<string> IdeaColumn = new List<string>();
                // SelectUuid mode puts UUID and Id ahead of the SeniorBanner_Batch names, for the
                // callback only.
                if (mBatchEditSelectType == EBatchEditSelectType.SelectUuid)
                {
                    IdeaColumn.Add(LanguageHelper.ColumnUUID);
                    IdeaColumn.Add(LanguageHelper.ColumnId);
                }
                IdeaColumn.AddRange(ExportColumnConfig.SeniorBanner_Batch);
                // One cancel check, before the select columns are built; once chunks start, only
                // the callback could react to a cancel.
                if (TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // ClientId and StatModel always come first in the select, then the configured
                // names qualified with the JW_SeniorBanner table.
                _SelectColumn.Add(new SqlColumn() { ColumnName = LanguageHelper.ColumnClientId, TableName = Editor.Domain.EditorDB.JW_SeniorBanner.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = LanguageHelper.ColumnStatModel, TableName = Editor.Domain.EditorDB.JW_SeniorBanner.TableName });

                foreach (string item in IdeaColumn)
                {
                    if (item == LanguageHelper.ColumnUUID || item == LanguageHelper.ColumnId)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn()
                    {
                        ColumnName = item,
                        TableName = Editor.Domain.EditorDB.JW_SeniorBanner.TableName,
                    });
                }

                // One query per chunk of ids, with every chunk writing into the same builder.
                foreach (List<long> aUuidCollections in TaskSplitHelper<long>.SplitCollectionsByPer(mSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount))
                {
                    try
                    {
                        List<SqlWhere> tWhereCollection = new List<SqlWhere>();
                        // Selected ids are compared with the ClientId column of JW_SeniorBanner.
                        SqlWhere tWhere = DalFactory.EditorDB.SeniorBanner.GetWhereContain(ESqlConnectionSign.EqualAND, LanguageHelper.ColumnClientId, aUuidCollections);
                        tWhereCollection.Add(tWhere);
                        System.Data.Common.DbCommand tSelectCmd = null;
                        // The mode picks the union command or the plain select; the columns and
                        // condition list are the same either way.
                        if (mBatchEditSelectType == EBatchEditSelectType.SelectUuid)
                        {
                            tSelectCmd = DalFactory.EditorDB.SeniorBanner.GetSelectUnionCommand(mDBConnection, tWhereCollection, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            tSelectCmd = DalFactory.EditorDB.SeniorBanner.GetSelectCommand(mDBConnection, tWhereCollection, null, null, _SelectColumn.ToArray());
                        }

                        BSeniorBanner.GetDataReader(tSelectCmd, (tReader) =>
                        {
                            // Counter passed by ref through the captured local, so progress
                            // carries across chunks.
                            return DataReaderCallBackSeniorBanner(tReader, _ExportSB, IdeaColumn, _SelectColumn, ref _TaskCurrentCount, _TaskTotalCount);
                        });
                        // The snapshot after each completed chunk holds all text appended so far,
                        // not just this chunk's.
                        tNeedText = _ExportSB.ToString();
                    }
                    catch (System.Exception tEx)
                    {
                        // Chunk failures are logged without the data type name and skipped.
                        LogContext.GetLogger().Print.Error(tEx);
                    }
                }
                return tNeedText;
            }
            catch (System.Exception tEx)
            {
                // Logged under the SeniorBanner name; the empty result still counts as success in
                // ExportToBatch.
                LogContext.GetLogger().Print.Error(EDataType.SeniorBanner.ToString(), tEx);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same steps as SeniorImgLink, run against JW_SeniorGolden with the SeniorGolden_Batch
        /// columns and the BSeniorGolden reader.
        /// </summary>
        private string SeniorGolden(int aTaskTotalCount, int aTaskCurrentCount)
        {
            int _TaskCurrentCount = aTaskCurrentCount;
            int _TaskTotalCount = aTaskTotalCount;
            try
            {
                string tNeedText = string.Empty;
                System.Text.StringBuilder _ExportSB = new System.Text.StringBuilder();
                List<string> IdeaColumn = new List<string>();
                // UUID and Id lead the callback's list only when the selection mode is SelectUuid.
                if (mBatchEditSelectType == EBatchEditSelectType.SelectUuid)
                {
                    IdeaColumn.Add(LanguageHelper.ColumnUUID);
                    IdeaColumn.Add(LanguageHelper.ColumnId);
                }
                IdeaColumn.AddRange(ExportColumnConfig.SeniorGolden_Batch);
                // Cancel is checked before any query; a cancel returns empty text, not a failure
                // flag.
                if (TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // The two fixed columns are selected ahead of the configured ones in every mode.
                _SelectColumn.Add(new SqlColumn() { ColumnName = LanguageHelper.ColumnClientId, TableName = Editor.Domain.EditorDB.JW_SeniorGolden.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = LanguageHelper.ColumnStatModel, TableName = Editor.Domain.EditorDB.JW_SeniorGolden.TableName });

                foreach (string item in IdeaColumn)
                {
                    // Skipped so UUID and Id are not requested from JW_SeniorGolden.
                    if (item == LanguageHelper.ColumnUUID || item == LanguageHelper.ColumnId)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn()
                    {
                        ColumnName = item,
                        TableName = Editor.Domain.EditorDB.JW_SeniorGolden.TableName,
                    });
                }

                // Chunks run one after another on the single shared connection.
                foreach (List<long> aUuidCollections in TaskSplitHelper<long>.SplitCollectionsByPer(mSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount))
                {
                    try
                    {
                        List<SqlWhere> tWhereCollection = new List<SqlWhere>();
                        // ClientId is the column matched against the chunk's ids.
                        SqlWhere tWhere = DalFactory.EditorDB.SeniorGolden.GetWhereContain(ESqlConnectionSign.EqualAND, LanguageHelper.ColumnClientId, aUuidCollections);
                        tWhereCollection.Add(tWhere);
                        System.Data.Common.DbCommand tSelectCmd = null;
                        if (mBatchEditSelectType == EBatchEditSelectType.SelectUuid)
                        {
                            tSelectCmd = DalFactory.EditorDB.SeniorGolden.GetSelectUnionCommand(mDBConnection, tWhereCollection, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            tSelectCmd = DalFactory.EditorDB.SeniorGolden.GetSelectCommand(mDBConnection, tWhereCollection, null, null, _SelectColumn.ToArray());
                        }

                        // The reader and the shared builder go to the SeniorGolden callback, along
                        // with both column lists and the progress values.
                        BSeniorGolden.GetDataReader(tSelectCmd, (tReader) =>
                        {
                            return DataReaderCallBackSeniorGolden(tReader, _ExportSB, IdeaColumn, _SelectColumn, ref _TaskCurrentCount, _TaskTotalCount);
                        });
                        // If every chunk fails, this line never runs and the method returns an
                        // empty string.
                        tNeedText = _ExportSB.ToString();
                    }
                    catch (System.Exception tEx)
                    {
                        LogContext.GetLogger().Print.Error(tEx);
                    }
                }
                return tNeedText;
            }
            catch (System.Exception tEx)
            {
                // Logged with the SeniorGolden name before empty text is returned.
                LogContext.GetLogger().Print.Error(EDataType.SeniorGolden.ToString(), tEx);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same steps as SeniorImgLink, run against JW_SeniorCss with the SeniorCss_Batch columns
        /// and the BSeniorCss reader.
        /// </summary>
        private string SeniorCss(int aTaskTotalCount, int aTaskCurrentCount)
        {
            int _TaskCurrentCount = aTaskCurrentCount;
            int _TaskTotalCount = aTaskTotalCount;
            try
            {
                string tNeedText = string.Empty;
                System.Text.StringBuilder _ExportSB = new System.Text.StringBuilder();
                List<string> IdeaColumn = new List<string>();
                // In SelectUuid mode the callback's list starts with UUID and Id.
                if (mBatchEditSelectType == EBatchEditSelectType.SelectUuid)
                {
                    IdeaColumn.Add(LanguageHelper.ColumnUUID);
                    IdeaColumn.Add(LanguageHelper.ColumnId);
                }
                IdeaColumn.AddRange(ExportColumnConfig.SeniorCss_Batch);
                if (TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // ClientId and StatModel are fixed in front of the SeniorCss_Batch names.
                _SelectColumn.Add(new SqlColumn() { ColumnName = LanguageHelper.ColumnClientId, TableName = Editor.Domain.EditorDB.JW_SeniorCss.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = LanguageHelper.ColumnStatModel, TableName = Editor.Domain.EditorDB.JW_SeniorCss.TableName });

                foreach (string item in IdeaColumn)
                {
                    if (item == LanguageHelper.ColumnUUID || item == LanguageHelper.ColumnId)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn()
                    {
                        ColumnName = item,
                        TableName = Editor.Domain.EditorDB.JW_SeniorCss.TableName,
                    });
                }

                // Each chunk is a separate query whose text is appended to the same builder.
                foreach (List<long> aUuidCollections in TaskSplitHelper<long>.SplitCollectionsByPer(mSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount))
                {
                    try
                    {
                        List<SqlWhere> tWhereCollection = new List<SqlWhere>();
                        SqlWhere tWhere = DalFactory.EditorDB.SeniorCss.GetWhereContain(ESqlConnectionSign.EqualAND, LanguageHelper.ColumnClientId, aUuidCollections);
                        tWhereCollection.Add(tWhere);
                        System.Data.Common.DbCommand tSelectCmd = null;
                        // The union command is used only in SelectUuid mode.
                        if (mBatchEditSelectType == EBatchEditSelectType.SelectUuid)
                        {
                            tSelectCmd = DalFactory.EditorDB.SeniorCss.GetSelectUnionCommand(mDBConnection, tWhereCollection, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            tSelectCmd = DalFactory.EditorDB.SeniorCss.GetSelectCommand(mDBConnection, tWhereCollection, null, null, _SelectColumn.ToArray());
                        }

                        BSeniorCss.GetDataReader(tSelectCmd, (tReader) =>
                        {
                            return DataReaderCallBackSeniorCss(tReader, _ExportSB, IdeaColumn, _SelectColumn, ref _TaskCurrentCount, _TaskTotalCount);
                        });
                        // Snapshot after each completed chunk; a failed last chunk leaves the
                        // previous snapshot in place.
                        tNeedText = _ExportSB.ToString();
                    }
                    catch (System.Exception tEx)
                    {
                        LogContext.GetLogger().Print.Error(tEx);
                    }
                }
                return tNeedText;
            }
            catch (System.Exception tEx)
            {
                // Failures outside the loop give empty text under the SeniorCss name.
                LogContext.GetLogger().Print.Error(EDataType.SeniorCss.ToString(), tEx);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same steps as SeniorImgLink, run against JW_SeniorAndroid with the SeniorAndroid_Batch
        /// columns and the BSeniorAndroid reader.
        /// </summary>
        private string SeniorAndroid(int aTaskTotalCount, int aTaskCurrentCount)
        {
            int _TaskCurrentCount = aTaskCurrentCount;
            int _TaskTotalCount = aTaskTotalCount;
            try
            {
                string tNeedText = string.Empty;
                System.Text.StringBuilder _ExportSB = new System.Text.StringBuilder();
                List<string> IdeaColumn = new List<string>();
                // UUID and Id are added for the callback only in SelectUuid mode and are never
                // selected from the table.
                if (mBatchEditSelectType == EBatchEditSelectType.SelectUuid)
                {
                    IdeaColumn.Add(LanguageHelper.ColumnUUID);
                    IdeaColumn.Add(LanguageHelper.ColumnId);
                }
                IdeaColumn.AddRange(ExportColumnConfig.SeniorAndroid_Batch);
                // Cancelling before this point yields empty text, which ExportToBatch still
                // returns with true.
                if (TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // ClientId and StatModel lead the select list in both modes.
                _SelectColumn.Add(new SqlColumn() { ColumnName = LanguageHelper.ColumnClientId, TableName = Editor.Domain.EditorDB.JW_SeniorAndroid.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = LanguageHelper.ColumnStatModel, TableName = Editor.Domain.EditorDB.JW_SeniorAndroid.TableName });

                foreach (string item in IdeaColumn)
                {
                    if (item == LanguageHelper.ColumnUUID || item == LanguageHelper.ColumnId)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn()
                    {
                        ColumnName = item,
                        TableName = Editor.Domain.EditorDB.JW_SeniorAndroid.TableName,
                    });
                }

                // The ids are split using EditorConfig.TaskCount; progress keeps rising across the
                // chunks through the captured counter.
                foreach (List<long> aUuidCollections in TaskSplitHelper<long>.SplitCollectionsByPer(mSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount))
                {
                    try
                    {
                        List<SqlWhere> tWhereCollection = new List<SqlWhere>();
                        // Each chunk's ids are matched against JW_SeniorAndroid's ClientId column.
                        SqlWhere tWhere = DalFactory.EditorDB.SeniorAndroid.GetWhereContain(ESqlConnectionSign.EqualAND, LanguageHelper.ColumnClientId, aUuidCollections);
                        tWhereCollection.Add(tWhere);
                        System.Data.Common.DbCommand tSelectCmd = null;
                        if (mBatchEditSelectType == EBatchEditSelectType.SelectUuid)
                        {
                            tSelectCmd = DalFactory.EditorDB.SeniorAndroid.GetSelectUnionCommand(mDBConnection, tWhereCollection, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            tSelectCmd = DalFactory.EditorDB.SeniorAndroid.GetSelectCommand(mDBConnection, tWhereCollection, null, null, _SelectColumn.ToArray());
                        }

                        BSeniorAndroid.GetDataReader(tSelectCmd, (tReader) =>
                        {
                            return DataReaderCallBackSeniorAndroid(tReader, _ExportSB, IdeaColumn, _SelectColumn, ref _TaskCurrentCount, _TaskTotalCount);
                        });
                        // The builder accumulates text from all chunks, so this snapshot covers
                        // everything appended up to now.
                        tNeedText = _ExportSB.ToString();
                    }
                    catch (System.Exception tEx)
                    {
                        // A failing chunk is logged and the loop continues with the remaining
                        // chunks.
                        LogContext.GetLogger().Print.Error(tEx);
                    }
                }
                return tNeedText;
            }
            catch (System.Exception tEx)
            {
                // Logged under the SeniorAndroid name; the caller gets empty text but no failure
                // flag.
                LogContext.GetLogger().Print.Error(EDataType.SeniorAndroid.ToString(), tEx);
                return string.Empty;
            }
        }
    }
}
