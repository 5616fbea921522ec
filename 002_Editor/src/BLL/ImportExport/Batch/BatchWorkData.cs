/*
 * Turns checked batch rows into idea and keyword records in the local editor database: inserts new
 * ideas, updates selected fields of existing ideas, and inserts new keywords. Each method takes
 * its work list from checkResult.DicCheckItem under its own EBatchDataType, reads the row's text
 * from checkResult.SelectInfo.Document, and splits it into cells with
 * batchWorkHelper.GetBatchLine. Every record is validated before it is written, and the validation
 * errors are stored on the record as JSON in LocalStatus. The methods share the partial class's
 * state (checkResult, taskCommand, dbHelper, the grid and tree factories) and report progress as
 * they go. Each returns false on cancellation, on a failed ProcessDataType check or on any
 * exception, and true once its whole list is processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;

namespace Editor.BLL.ImportExport.Batch
{
    /// <summary>
    /// 批量处理 逻辑
    /// </summary>
    public partial class BatchWorkData
    {


        #region 创意

        /// <summary>
        /// 创意 新增
        /// </summary>
        private bool ImportIdeas()
        {

            // Any exception inside the loop, including a KeyNotFoundException from a group or plan
            // id lookup, is caught below and logged, and the method returns false.
            try
            {
                EBatchDataType eBatchDataType = EBatchDataType.IdeaAdd;

                // The indexer throws if the check step stored no list for IdeaAdd, and the catch
                // then turns that into a false return.
                List<Domain.Common.Batch.BatchEditCheckItem> _BatchEditCheckItems = checkResult.DicCheckItem[eBatchDataType];


                // Holds each distinct group UUID touched by this import, mapped to itself, so that
                // repeat validation runs once per group after the loop.
                Dictionary<long, long> _DicGroupUuid = new Dictionary<long, long>();



                foreach (var _Item in _BatchEditCheckItems)
                {
                    // Cancellation is checked before each row, so rows already inserted stay
                    // written and the remaining rows are skipped.
                    if (taskCommand.IsCancel)
                    {
                        return false;
                    }

                    // ProcessDataType runs only when ideas are the selected data type and the add
                    // type is NewAdd; if it fails, the whole import stops at this row.
                    if (checkResult.SelectInfo.DataType == EDataType.Idea
                            && checkResult.SelectInfo.TypeOfAdd == Domain.Common.Batch.AddType.NewAdd
                            && !ProcessDataType(EDataType.Idea, _Item.GroupUuid)
                            )
                    {

                        return false;
                    }


                    Domain.EditorDB.MIdea _Line = new Domain.EditorDB.MIdea();

                    // Defaults are applied first, so the fields set below overwrite them and any
                    // field not set keeps its default.
                    BLL.EditorDB.BIdea.SetAddDefault(taskCommand.Key, _Line);

                    _Line.GroupUUID = _Item.GroupUuid;
                    // The check step must have mapped every group UUID and plan UUID to a database
                    // id; a missing key throws and aborts the import.
                    _Line.GroupID = checkResult.DicGroupUuid[_Item.GroupUuid];

                    _Line.PlanUUID = _Item.PlanUuid;
                    _Line.PlanID = checkResult.DicPlanUuid[_Item.PlanUuid];
                    // The item index from the check step becomes the new record's UUID, and the
                    // grid index below is registered under the same value.
                    _Line.UUID = _Item.ItemIndex;

                    string _DocLine = checkResult.SelectInfo.Document[_Item.Line];

                    string[] _DocBLine = batchWorkHelper.GetBatchLine(_DocLine);
                    int _Col = 0;

                    // In Select mode the idea cells start at cell 0; otherwise the first two cells
                    // are skipped and the title is read from cell 2.
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        _Col = 0;
                    }
                    else
                    {
                        _Col = 2;
                    }

                    string _Row = "";
                    // A row with fewer cells than needed gives an empty string for each missing
                    // field instead of an index error.
                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                        // A cell that starts and ends with a quote loses its first and last
                        // character. A cell that is only a single quote, or has no closing quote,
                        // is kept as it is.
                        if (_Row.Length >= 2 && _Row[0] == '"' && _Row[_Row.Length - 1] == '"')
                        {
                            int _Len = _Row.Length;
                            // For a cell "ab" wrapped in quotes, _Len is 4 and Substring(1, 2)
                            // gives ab.
                            _Row = _Row.Substring(1, _Len - 2);
                        }
                    }
                    else
                    {
                        _Row = "";
                    }
                    _Line.Title = _Row;



                    // Each following field is one cell to the right, so in non-Select mode the
                    // layout is title 2, desc1 3, desc2 4, visit URL 5, show URL 6, mobile visit
                    // URL 7, mobile show URL 8, pause 9.
                    _Col++;
                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                        // The two description cells get the same quote stripping as the title; the
                        // URL and pause cells further on are not stripped.
                        if (_Row.Length >= 2 && _Row[0] == '"' && _Row[_Row.Length - 1] == '"')
                        {
                            int _Len = _Row.Length;
                            _Row = _Row.Substring(1, _Len - 2);
                        }

                    }
                    else
                    {
                        _Row = "";
                    }
                    _Line.Desc1 = _Row;

                    _Col++;

                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                        if (_Row.Length >= 2 && _Row[0] == '"' && _Row[_Row.Length - 1] == '"')
                        {
                            int _Len = _Row.Length;
                            _Row = _Row.Substring(1, _Len - 2);
                        }
                    }
                    else
                    {
                        _Row = "";
                    }
                    _Line.Desc2 = _Row;

                    _Col++;

                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                    }
                    else
                    {
                        _Row = "";
                    }

                    // The visit URL passes through GetUrl, while the show URL below is stored
                    // exactly as read.
                    _Line.VisitUrl = batchWorkHelper.GetUrl(_Row);

                    _Col++;

                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                    }
                    else
                    {
                        _Row = "";
                    }

                    _Line.ShowUrl = _Row;

                    _Col++;

                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                    }
                    else
                    {
                        _Row = "";
                    }

                    _Line.MobileVisitUrl = batchWorkHelper.GetUrl(_Row);

                    _Col++;

                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                    }
                    else
                    {
                        _Row = "";
                    }

                    _Line.MobileShowUrl = _Row;
                    _Col++;

                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                    }
                    else
                    {
                        _Row = "";
                    }

                    // GetPause turns the pause cell, empty included, into the record's pause
                    // value.
                    _Line.Pause = batchWorkHelper.GetPause(_Row);

                    // UpdateRepeat and UpdateBak run on the filled record before validation, so
                    // ToValid sees their results.
                    Editor.BLL.EditorDB.BIdea.UpdateRepeat(_Line);

                    Editor.BLL.EditorDB.BIdea.UpdateBak(_Line);

                    // Passing null as the column list validates the new record without limiting it
                    // to a set of changed columns.
                    List<Domain.Error.ValidResult> _LocalStatusError = Editor.BLL.EditorDB.BIdea
                       .ToValid(taskCommand.Key,
                       _Line, null, true);

                    List<LocalStatusModel> _LocalStatus = null;
                    // Each validation error is copied into a LocalStatusModel keeping only its
                    // column name and error code.
                    if (_LocalStatusError != null && _LocalStatusError.Count > 0)
                    {
                        _LocalStatus = new List<LocalStatusModel>();

                        foreach (var _EItem in _LocalStatusError)
                        {
                            LocalStatusModel _StatusItem = new LocalStatusModel();
                            _StatusItem.ColumnName = _EItem.ColumnName;
                            _StatusItem.ErrorCode = _EItem.ErrorCode;

                            _LocalStatus.Add(_StatusItem);
                        }

                    }

                    // A record with no errors is stored with an empty LocalStatus, not an empty
                    // JSON array.
                    if (_LocalStatus == null || _LocalStatus.Count == 0)
                    {
                        _Line.LocalStatus = "";
                    }
                    else
                    {
                        _Line.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                    }

                    // A fresh insert command is built for every row and is run on dbHelper.Conn.
                    var _InsertCommand = DalFactory.EditorDB.Idea.GetInsertCommand(dbHelper.Conn);
                    DalFactory.EditorDB.Idea.SetParameter(_InsertCommand, _Line);

                    DalFactory.EditorDB.Idea.ExecuteNonQuery(_InsertCommand);

                    // Outside NewAdd mode the inserted idea is added to the grid index and its
                    // group to the tree edit status.
                    if (checkResult.SelectInfo.TypeOfAdd != Domain.Common.Batch.AddType.NewAdd)
                    {
                        gridIndexFactory.Add(Domain.CommEnum.EDataType.Idea, _Line.GroupUUID, _Line.UUID);

                        treeEditStatusFactory.Add(Domain.CommEnum.EDataType.Idea, _Line.GroupUUID);
                    }

                    // Progress is counted so that each row reports exactly once: the first row of
                    // a group waits for the group's report after the loop, and later rows of the
                    // same group report here. For rows in groups A, A, B, one report comes here
                    // and two after the loop.
                    if (!_DicGroupUuid.ContainsKey(_Line.GroupUUID))
                    {
                        _DicGroupUuid[_Line.GroupUUID] = _Line.GroupUUID;
                    }
                    else
                    {
                        ReportProgress(eBatchDataType);
                    }


                }

                // Repeat validation runs once for all touched groups after every insert, so it
                // sees the complete set of new rows.
                if (_DicGroupUuid.Count > 0)
                {


                    Editor.BLL.EditorDB.BIdea.RepeatValid(dbHelper.Conn, _DicGroupUuid.Values.ToList());

                    // One progress report per distinct group makes up for the first row of each
                    // group, which did not report inside the loop.
                    foreach (var _GroupUuid in _DicGroupUuid.Values)
                    {
                        ReportProgress(eBatchDataType);
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                // The log message comes from the string table; the exception is logged and not
                // rethrown.
                App.Logging.LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(0x16760), ex);
                return false;
            }
        }

        /// <summary>
        /// 创意 修改
        /// </summary>
        private bool UpdateIdeas()
        {


            // Exceptions are caught and logged like in ImportIdeas, and the method returns false.
            try
            {


                EBatchDataType eBatchDataType = EBatchDataType.IdeaUpdate;

                List<Domain.Common.Batch.BatchEditCheckItem> _BatchEditCheckItems = checkResult.DicCheckItem[eBatchDataType];


                foreach (var _Item in _BatchEditCheckItems)
                {
                    if (taskCommand.IsCancel)
                    {
                        return false;
                    }

                    // These two column names are passed to GetByIndex, removed from the kept
                    // status entries below, and reused when building the update column list.
                    Domain.SQL.Model.SqlColumn[] _SearchColumn = new Domain.SQL.Model.SqlColumn[] {
                        new Domain.SQL.Model.SqlColumn(){
                            ColumnName =StringTable.StringTable.GetString(0xCE52),
                            TableName=Domain.EditorDB.JW_Idea.TableName
                        },
                        new Domain.SQL.Model.SqlColumn(){
                            ColumnName= StringTable.StringTable.GetString(0xCE48),
                            TableName=Domain.EditorDB.JW_Idea.TableName
                        }
                    };


                    // This guard is the same as in ImportIdeas, and a failed ProcessDataType stops
                    // the whole update at this row.
                    if (checkResult.SelectInfo.DataType == EDataType.Idea
                             && checkResult.SelectInfo.TypeOfAdd == Domain.Common.Batch.AddType.NewAdd
                             && !ProcessDataType(EDataType.Idea, _Item.GroupUuid)
                             )
                    {

                        return false;
                    }

                    // The existing idea is looked up by the item index, which is also the value
                    // used in the WHERE clause of the update.
                    Domain.EditorDB.MIdea _Line = Editor.BLL.EditorDB.BIdea.GetByIndex(dbHelper.Conn, _Item.ItemIndex, _SearchColumn);

                    // Collects the names of the columns this row changes; only these are
                    // validated, and they are later sent to the update command.
                    List<string> _UpdateColumns = new List<string>();

                    string _DocLine = checkResult.SelectInfo.Document[_Item.Line];


                    string[] _DocBLine = batchWorkHelper.GetBatchLine(_DocLine);

                    int _Col = 0;

                    // The start column is 3 in Select mode and 5 otherwise, so the visit URL is
                    // read from the same cell the import layout uses, and the title and
                    // description cells are not read here.
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        _Col = 3;
                    }
                    else
                    {
                        _Col = 5;
                    }


                    // An empty or missing cell leaves that field unchanged; only a non-empty cell
                    // adds its column to the update.
                    if (_DocBLine.Length > _Col
                        && !string.IsNullOrEmpty(_DocBLine[_Col])
                        )
                    {
                        _UpdateColumns.Add(StringTable.StringTable.GetString(0xE756));
                        _Line.VisitUrl = batchWorkHelper.GetUrl(_DocBLine[_Col]);
                    }


                    _Col++;

                    if (_DocBLine.Length > _Col
                         && !string.IsNullOrEmpty(_DocBLine[_Col])
                         )
                    {
                        _UpdateColumns.Add(StringTable.StringTable.GetString(0xE7B6));
                        _Line.ShowUrl = _DocBLine[_Col];
                    }


                    _Col++;

                    if (_DocBLine.Length > _Col
                         && !string.IsNullOrEmpty(_DocBLine[_Col])
                         )
                    {
                        _UpdateColumns.Add(StringTable.StringTable.GetString(0xE6E8));
                        _Line.MobileVisitUrl = batchWorkHelper.GetUrl(_DocBLine[_Col]);
                    }


                    _Col++;

                    if (_DocBLine.Length > _Col
                         && !string.IsNullOrEmpty(_DocBLine[_Col])
                         )
                    {
                        _UpdateColumns.Add(StringTable.StringTable.GetString(0xE7DC));
                        _Line.MobileShowUrl = _DocBLine[_Col];
                    }

                    _Col++;

                    if (_DocBLine.Length > _Col
                        && !string.IsNullOrEmpty(_DocBLine[_Col])
                        )
                    {
                        _UpdateColumns.Add(StringTable.StringTable.GetString(0xE4B0));
                        // The pause field is changed only when its cell has text, so an empty
                        // pause cell never clears an existing pause value.
                        _Line.Pause = batchWorkHelper.GetPause(_DocBLine[_Col]);
                    }




                    // A row with no non-empty cells is not written at all; it only reports
                    // progress, and the loop moves to the next row.
                    if (_UpdateColumns.Count == 0)
                    {
                        ReportProgress(eBatchDataType);
                        continue;
                    }

                    // Validation is limited to the changed columns, so errors on untouched columns
                    // come only from the stored LocalStatus.
                    List<Domain.Error.ValidResult> _LocalStatusError = Editor.BLL.EditorDB.BIdea
                        .ToValid(taskCommand.Key,
                        _Line, _UpdateColumns, true);

                    List<LocalStatusModel> _LocalStatus = null;
                    if (_LocalStatusError != null && _LocalStatusError.Count > 0)
                    {
                        _LocalStatus = new List<LocalStatusModel>();

                        foreach (var _EItem in _LocalStatusError)
                        {
                            LocalStatusModel _StatusItem = new LocalStatusModel();
                            _StatusItem.ColumnName = _EItem.ColumnName;
                            _StatusItem.ErrorCode = _EItem.ErrorCode;

                            _LocalStatus.Add(_StatusItem);
                        }

                    }


                    // Existing status entries are kept, except those for the changed columns and
                    // the two columns named in _SearchColumn, which are removed. The fresh errors
                    // for the changed columns are then appended.
                    List<LocalStatusModel> _LineLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Line.LocalStatus);
                    // Both branches remove the same entries, so stale errors for changed columns
                    // go away even when the new validation finds none.
                    if (_LocalStatus != null && _LocalStatus.Count > 0)
                    {
                        // When the record had no stored status, the new errors start a fresh list.
                        if (_LineLocalStatus == null)
                        {
                            _LineLocalStatus = new List<LocalStatusModel>();
                        }
                        else
                        {
                            _LineLocalStatus.RemoveAll

                               (_Li =>
                               {
                                   if (_Li.ColumnName == StringTable.StringTable.GetString(0xCE52)
                                   || _Li.ColumnName == StringTable.StringTable.GetString(0xCE48)
                                   || _UpdateColumns.Contains(_Li.ColumnName)
                                   )
                                   {
                                       return true;
                                   }
                                   return false;
                               }
                               );
                        }

                        _LineLocalStatus.AddRange(_LocalStatus);
                    }
                    else
                    {
                        if (_LineLocalStatus != null)
                        {
                            _LineLocalStatus.RemoveAll
                              (_Li =>
                              {
                                  if (_Li.ColumnName == StringTable.StringTable.GetString(0xCE52)
                                  || _Li.ColumnName == StringTable.StringTable.GetString(0xCE48)
                                  || _UpdateColumns.Contains(_Li.ColumnName)
                                  )
                                  {
                                      return true;
                                  }
                                  return false;
                              }
                              );
                        }

                    }

                    // An empty merged list is stored as an empty string, the same as for a newly
                    // inserted idea.
                    if (_LineLocalStatus == null || _LineLocalStatus.Count == 0)
                    {
                        _Line.LocalStatus = "";
                    }
                    else
                    {
                        _Line.LocalStatus = JsonHelper.SerializeObject(_LineLocalStatus);
                    }



                    // This column is written on every update, whatever cells the row supplied.
                    _UpdateColumns.Add(StringTable.StringTable.GetString(0xCE52));

                    // Only a record whose tag is still Default is marked Update, and the tag
                    // column is written only then; any other tag is kept as it is.
                    if (_Line.Tag == ETagType.Default)
                    {
                        _Line.Tag = ETagType.Update;
                        _UpdateColumns.Add(StringTable.StringTable.GetString(0xCE48));
                    }


                    // DateTime.Now is local time, and the timestamp column is always added to the
                    // update list.
                    _Line.LastUpdateTime = DateTime.Now;
                    _UpdateColumns.Add(StringTable.StringTable.GetString(0x100D0));

                    List<Domain.SQL.Model.SqlWhere> _Wheres = new List<Domain.SQL.Model.SqlWhere>();

                    // The WHERE clause compares one column with the item index, so each command
                    // updates only the record read by GetByIndex.
                    Domain.SQL.Model.SqlWhere _Where = Editor.BLL.Factory.DalFactory.EditorDB.Idea
                        .GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And,
                        StringTable.StringTable.GetString(0x6B32),
                        _Item.ItemIndex);
                    _Wheres.Add(_Where);


                    var _Command = Editor.BLL.Factory.DalFactory.EditorDB.Idea.GetUpdateCommand(dbHelper.Conn,
                        _Wheres, _UpdateColumns.ToArray());

                    // The WHERE parameter is set by name before the record's own values, which are
                    // bound only for the columns in _UpdateColumns.
                    Editor.BLL.Factory.DalFactory.EditorDB.Idea.SetParameter(_Command,
                        StringTable.StringTable.GetString(0x6B32), _Item.ItemIndex);

                    Editor.BLL.Factory.DalFactory.EditorDB.Idea.SetParameter(_Command, _Line, _UpdateColumns.ToArray());
                    Editor.BLL.Factory.DalFactory.EditorDB.Idea.ExecuteNonQuery(_Command);


                    // When tag checking is on, a second command keyed by the same item index runs
                    // after the update, for the tag of this same record.
                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                    {
                        var _CommandDefaultTag = Editor.BLL.Factory.DalFactory.EditorDB.Idea.GetDefaultTagCommand(dbHelper.Conn, 0);
                        Editor.BLL.Factory.DalFactory.EditorDB.Idea.SetParameter(_CommandDefaultTag,
                       StringTable.StringTable.GetString(0x6B32), _Item.ItemIndex);
                        Editor.BLL.Factory.DalFactory.EditorDB.Idea.ExecuteNonQuery(_CommandDefaultTag);
                    }


                    // Unlike ImportIdeas, updates only mark the tree edit status and add nothing
                    // to the grid index, since the record already exists.
                    if (checkResult.SelectInfo.TypeOfAdd != Domain.Common.Batch.AddType.NewAdd)
                    {
                        treeEditStatusFactory.Add(Domain.CommEnum.EDataType.Idea, _Item.GroupUuid);
                    }

                    // Every written row reports progress exactly once, at the end of its loop
                    // body.
                    ReportProgress(eBatchDataType);

                }

                return true;
            }
            catch (Exception ex)
            {
                // Uses the same string table message as ImportIdeas.
                App.Logging.LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(0x16760), ex);
                return false;
            }


        }

        #endregion

        #region 关键词


        /// <summary>
        /// 关键词 添加
        /// </summary>
        private bool ImportKeywords()
        {

            // Follows the same structure as ImportIdeas: exceptions are logged and make the method
            // return false.
            try
            {

                EBatchDataType eBatchDataType = EBatchDataType.KeywordAdd;

                List<Domain.Common.Batch.BatchEditCheckItem> _BatchEditCheckItems = checkResult.DicCheckItem[eBatchDataType];


                // As in ImportIdeas, this maps each touched group UUID to itself so that repeat
                // validation and the per-group progress reports run after the loop.
                Dictionary<long, long> _DicGroupUuid = new Dictionary<long, long>();

                foreach (var _Item in _BatchEditCheckItems)
                {
                    if (taskCommand.IsCancel)
                    {
                        return false;
                    }

                    // The guard checks for the keyword data type, and a failed ProcessDataType
                    // aborts the remaining keywords.
                    if (checkResult.SelectInfo.DataType == EDataType.Keyword
                           && checkResult.SelectInfo.TypeOfAdd == Domain.Common.Batch.AddType.NewAdd
                           && !ProcessDataType(EDataType.Keyword, _Item.GroupUuid)
                           )
                    {

                        return false;
                    }


                    Domain.EditorDB.MKeyword _Line = new Domain.EditorDB.MKeyword();

                    BLL.EditorDB.BKeyword.SetAddDefault(taskCommand.Key, _Line);

                    _Line.GroupUUID = _Item.GroupUuid;
                    _Line.GroupID = checkResult.DicGroupUuid[_Item.GroupUuid];

                    _Line.PlanUUID = _Item.PlanUuid;
                    _Line.PlanID = checkResult.DicPlanUuid[_Item.PlanUuid];
                    // The item index becomes the keyword's UUID, which is also used for its grid
                    // index entry.
                    _Line.UUID = _Item.ItemIndex;

                    string _DocLine = checkResult.SelectInfo.Document[_Item.Line];

                    string[] _DocBLine = batchWorkHelper.GetBatchLine(_DocLine);
                    int _Col = 0;

                    // The start column is 0 in Select mode, otherwise 2, as for ideas; keyword
                    // cells get no quote stripping.
                    if (checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select)
                    {
                        _Col = 0;
                    }
                    else
                    {
                        _Col = 2;
                    }

                    string _Row = "";
                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                    }
                    else
                    {
                        _Row = "";
                    }
                    _Line.Word = _Row;
                    // The length is a byte count in the system's default encoding, not a character
                    // count; "abc" counts 3, while characters outside ASCII may count more than
                    // one byte each.
                    _Line.WordLength = System.Text.Encoding.Default.GetByteCount(_Line.Word);

                    // The layout continues with match type, price, visit URL, mobile visit URL and
                    // pause, one cell each, which is six keyword cells against eight for ideas.
                    _Col++;
                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                    }
                    else
                    {
                        _Row = "";
                    }


                    // GetMatchType and GetPrice receive the raw cell, which is empty when the row
                    // is too short.
                    _Line.MatchType = batchWorkHelper.GetMatchType(_Row);

                    _Col++;

                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                    }
                    else
                    {
                        _Row = "";
                    }


                    _Line.Price = batchWorkHelper.GetPrice(_Row);



                    _Col++;

                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                    }
                    else
                    {
                        _Row = "";
                    }

                    _Line.VisitUrl = batchWorkHelper.GetUrl(_Row);


                    _Col++;

                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                    }
                    else
                    {
                        _Row = "";
                    }

                    // Both URLs pass through GetUrl; keywords read no show URL cells.
                    _Line.MobileVisitUrl = batchWorkHelper.GetUrl(_Row);



                    _Col++;

                    if (_DocBLine.Length > _Col)
                    {
                        _Row = _DocBLine[_Col];
                    }
                    else
                    {
                        _Row = "";
                    }

                    _Line.Pause = batchWorkHelper.GetPause(_Row);

                    // UpdateRepeat and UpdateBak run before validation, in the same order as for
                    // ideas.
                    Editor.BLL.EditorDB.BKeyword.UpdateRepeat(_Line);

                    Editor.BLL.EditorDB.BKeyword.UpdateBak(_Line);

                    // The whole new keyword is validated, with no column list.
                    List<Domain.Error.ValidResult> _LocalStatusError = Editor.BLL.EditorDB.BKeyword
                       .ToValid(taskCommand.Key,
                       _Line, null, true);

                    List<LocalStatusModel> _LocalStatus = null;
                    if (_LocalStatusError != null && _LocalStatusError.Count > 0)
                    {
                        _LocalStatus = new List<LocalStatusModel>();

                        foreach (var _EItem in _LocalStatusError)
                        {
                            LocalStatusModel _StatusItem = new LocalStatusModel();
                            _StatusItem.ColumnName = _EItem.ColumnName;
                            _StatusItem.ErrorCode = _EItem.ErrorCode;

                            _LocalStatus.Add(_StatusItem);
                        }

                    }

                    // An error-free keyword is stored with an empty LocalStatus.
                    if (_LocalStatus == null || _LocalStatus.Count == 0)
                    {
                        _Line.LocalStatus = "";
                    }
                    else
                    {
                        _Line.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                    }

                    // Each keyword gets its own insert command on the shared connection.
                    var _InsertCommand = DalFactory.EditorDB.Keyword.GetInsertCommand(dbHelper.Conn);
                    DalFactory.EditorDB.Keyword.SetParameter(_InsertCommand, _Line);

                    DalFactory.EditorDB.Keyword.ExecuteNonQuery(_InsertCommand);

                    // Grid index and tree edit status entries are added only outside NewAdd mode.
                    if (checkResult.SelectInfo.TypeOfAdd != Domain.Common.Batch.AddType.NewAdd)
                    {

                        gridIndexFactory.Add(Domain.CommEnum.EDataType.Keyword, _Line.GroupUUID, _Line.UUID);

                        treeEditStatusFactory.Add(Domain.CommEnum.EDataType.Keyword, _Line.GroupUUID);
                    }

                    // First rows of a group wait for the per-group report after the loop; later
                    // rows report at once, so each keyword reports exactly once.
                    if (!_DicGroupUuid.ContainsKey(_Line.GroupUUID))
                    {
                        _DicGroupUuid[_Line.GroupUUID] = _Line.GroupUUID;
                    }
                    else
                    {
                        ReportProgress(eBatchDataType);
                    }



                }

                if (_DicGroupUuid.Count > 0)
                {

                    // Keyword repeat validation runs once over all touched groups, after every row
                    // is inserted.
                    Editor.BLL.EditorDB.BKeyword.RepeatValid(dbHelper.Conn, _DicGroupUuid.Values.ToList());

                    foreach (var _GroupUuid in _DicGroupUuid.Values)
                    {
                        ReportProgress(eBatchDataType);
                    }


                }


                return true;
            }
            catch (Exception ex)
            {
                // The keyword import logs its own string table message when it fails.
                App.Logging.LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(0x1677C), ex);
                return false;
            }

        }

        #endregion
    }
}
