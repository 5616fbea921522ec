using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 导线-方位文字
    /// </summary>
    public partial class BShortGuides
    {
        /// <summary>
        /// 复制数据到其他组，并更新原数据的标记
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean CopyGuidesWithTagUpdate(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Copies every record of group aOldGroupUUID into the target group under new UUIDs,
            // then retires each source row: rows tagged Add are deleted outright, all others are
            // kept but re-tagged Delete. Returns false on cancel or on any exception, which is
            // logged rather than rethrown, so rows already copied stay copied.
            try
            {
                if (aComm.IsCancel) return false;
                // Only these six columns are read because the row itself is copied on the database
                // side by the copy command; the model only needs the key, the tag and the group to
                // decide how to retire the source row.
                SqlColumn[] aQueryCols = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = StringTable.StringTable.dFpVGWpYY4(27442), TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },
                    new SqlColumn() { ColumnName = StringTable.StringTable.dFpVGWpYY4(52788), TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },
                    new SqlColumn() { ColumnName = StringTable.StringTable.dFpVGWpYY4(51934), TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.GroupUUID, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },
                    new SqlColumn() { ColumnName = StringTable.StringTable.dFpVGWpYY4(51916), TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },
                    new SqlColumn() { ColumnName = StringTable.StringTable.dFpVGWpYY4(52808), TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName }
                };
                // The update command writes just these two columns, so only the values set on the
                // model before the update (tag and last update time) reach the source row.
                string[] aUpdateCols = new string[]
                {
                    StringTable.StringTable.dFpVGWpYY4(52808),
                    StringTable.StringTable.dFpVGWpYY4(65744)
                };
                // Used as a set of group UUIDs whose contents changed; the value is the key itself
                // and only Keys is read later for the duplicate check.
                ConcurrentDictionary<long, long> _MoveSuccessObj = new ConcurrentDictionary<long, long>();
                List<SqlWhere> aSqlWhere = new List<SqlWhere>();
                SqlWhere aSqlWhereObj = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CShortGuides.GroupUUID, aOldGroupUUID);
                aSqlWhere.Add(aSqlWhereObj);
                // The update and delete commands are built once with a placeholder key of 0 and
                // re-bound per row, so they must be created before the reader loop and the key
                // parameter set before each execution.
                using (DbCommand _QueryCmd = shortGuidesDal.GetSelectCommand(aConn, aSqlWhere, null, null, aQueryCols))
                {
                    using (DbCommand _UpdateCmd = shortGuidesDal.GetUpdateCommand(aConn, 0L, aUpdateCols))
                    {
                        using (DbCommand _DeleteCmd = shortGuidesDal.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader _QueryRd = shortGuidesDal.ExecuteReader(_QueryCmd))
                            {
                                if (_QueryRd != null)
                                {
                                    while (_QueryRd.Read())
                                    {
                                        // Cancel is checked per row, so a cancelled run can leave
                                        // part of the group copied and part of the source retired.
                                        if (aComm.IsCancel) return false;
                                        MShortGuides _GuidesObj = new MShortGuides();
                                        ReaderToModel(_QueryRd, _GuidesObj, aQueryCols);
                                        // Each copy gets a fresh UUID from the key's generator;
                                        // the source UUID is passed separately so the copy command
                                        // knows which row to clone.
                                        long _NewUUID = GuidFactory.GetGuid(aKey);
                                        DbCommand _CopyCmd = shortGuidesDal.GetCopyCommand(aConn, _GuidesObj.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _NewUUID);
                                        shortGuidesDal.ExecuteNonQuery(_CopyCmd);
                                        // The grid index and tree status are told about the copy
                                        // only after the insert ran, so they never reference a row
                                        // that failed to insert.
                                        aGridAgent.Add(EDataType.ShortGuides, aNewGroupUUID, _NewUUID);
                                        aTreeStatus.Add(EDataType.ShortGuides, aNewGroupUUID);
                                        _MoveSuccessObj[aNewGroupUUID] = aNewGroupUUID;
                                        // A row still tagged Add has never been committed
                                        // elsewhere, so it can be removed physically; any other
                                        // row must survive as a Delete-tagged record.
                                        if (_GuidesObj.Tag == ETagType.Add)
                                        {
                                            //新增的数据直接删除
                                            aGridAgent.Delete(EDataType.ShortGuides, _GuidesObj.UUID);
                                            // The grid entry is dropped before the physical delete
                                            // so the index never points at the removed source UUID
                                            // afterwards.
                                            shortGuidesDal.SetParameter(_DeleteCmd, StringTable.StringTable.dFpVGWpYY4(27442), _GuidesObj.UUID);
                                            shortGuidesDal.ExecuteNonQuery(_DeleteCmd);
                                        }
                                        else
                                        {
                                            // Tag and time are set on the model because the update
                                            // command reads them from it through aUpdateCols.
                                            _GuidesObj.Tag = ETagType.Delete;
                                            _GuidesObj.LastUpdateTime = DateTime.Now;
                                            shortGuidesDal.SetParameter(_UpdateCmd, StringTable.StringTable.dFpVGWpYY4(27442), _GuidesObj.UUID);
                                            shortGuidesDal.SetParameter(_UpdateCmd, _GuidesObj, aUpdateCols);
                                            shortGuidesDal.ExecuteNonQuery(_UpdateCmd);
                                        }
                                        // The source group is marked changed whether the row was
                                        // deleted or re-tagged, so both groups appear in the
                                        // duplicate check.
                                        aTreeStatus.Add(EDataType.ShortGuides, _GuidesObj.GroupUUID);
                                        _MoveSuccessObj[_GuidesObj.GroupUUID] = _GuidesObj.GroupUUID;
                                    }
                                }
                            }
                        }
                    }
                }
                // Duplicate checking is skipped entirely when cancelled, and also when the config
                // flag is nonzero or no row was copied.
                if (aComm.IsCancel) return false;
                if (EditorConfig.IgnoreRepeatCheck == 0 && _MoveSuccessObj.Count > 0)
                    RepeatValid(aConn, _MoveSuccessObj.Keys.ToList());
                return true;
            }
            catch (Exception aEx)
            {
                LogContext.GetLogger().Print.Error(aEx);
                return false;
            }
        }

        /// <summary>
        /// 复制数据到其他组
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean CopyGuidesOnly(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Same as CopyGuidesWithTagUpdate, but the source rows are left untouched; only the
            // target group is recorded as changed.
            try
            {
                if (aComm.IsCancel) return false;
                // Only the key is read; the copy command clones the rest of the row on the
                // database side.
                SqlColumn[] aQueryCols = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = StringTable.StringTable.dFpVGWpYY4(27442), TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName }
                };
                ConcurrentDictionary<long, long> _MoveSuccessObj = new ConcurrentDictionary<long, long>();
                List<SqlWhere> aSqlWhere = new List<SqlWhere>();
                SqlWhere aSqlWhereObj = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CShortGuides.GroupUUID, aOldGroupUUID);
                aSqlWhere.Add(aSqlWhereObj);
                using (DbCommand _QueryCmd = shortGuidesDal.GetSelectCommand(aConn, aSqlWhere, null, null, aQueryCols))
                {
                    using (DbDataReader _QueryRd = shortGuidesDal.ExecuteReader(_QueryCmd))
                    {
                        if (_QueryRd != null)
                        {
                            while (_QueryRd.Read())
                            {
                                if (aComm.IsCancel) return false;
                                MShortGuides _GuidesObj = new MShortGuides();
                                ReaderToModel(_QueryRd, _GuidesObj, aQueryCols);
                                long _NewUUID = GuidFactory.GetGuid(aKey);
                                DbCommand _CopyCmd = shortGuidesDal.GetCopyCommand(aConn, _GuidesObj.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _NewUUID);
                                shortGuidesDal.ExecuteNonQuery(_CopyCmd);
                                aGridAgent.Add(EDataType.ShortGuides, aNewGroupUUID, _NewUUID);
                                aTreeStatus.Add(EDataType.ShortGuides, aNewGroupUUID);
                                _MoveSuccessObj[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                if (aComm.IsCancel) return false;
                if (EditorConfig.IgnoreRepeatCheck == 0 && _MoveSuccessObj.Count > 0)
                    RepeatValid(aConn, _MoveSuccessObj.Keys.ToList());
                return true;
            }
            catch (Exception aEx)
            {
                LogContext.GetLogger().Print.Error(aEx);
                return false;
            }
        }

        /// <summary>
        /// 组修改到其他组-复制数据[新库的PlanUUID和OldPlanUUID不同]
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aTargetKey"></param>
        /// <param name="aSourceKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewPlanID"></param>
        /// <param name="aNewGroupUUID"></param>
        /// <param name="aNewGroupID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Copies a group between two different databases. Unlike the same-database copies, the
            // row cannot be cloned by SQL, so each row is read in full, rewritten for the target
            // plan and group, revalidated against the target key and inserted there. Source rows
            // are not changed.
            try
            {
                if (aComm.IsCancel) return false;
                // Two parameter addresses built from the target key with indexes 1 and 2; they are
                // passed to UpdateTrackPara for every row, so they are computed once outside the
                // loop.
                string aXLAddr = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 1);
                string aXLMain2Addr = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 2);
                List<string> aGetValueCols = new List<string>()
                {
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url11,
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url12,
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url13,
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url14,
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url21,
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url22,
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url23,
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url24,
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url31,
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url32,
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url33,
                        Editor.Domain.EditorDB.TableColumn.CShortGuides.Url34
                };
                #region 数据库

                DBHelper _DBHelperObj = new DBHelper(aSourceKey);
                DBHelper _DBHelperTarget = new DBHelper(aTargetKey);
                ConcurrentDictionary<long, long> _MoveSuccessObj = new ConcurrentDictionary<long, long>();

                // One insert command on the target connection is reused for every row, with
                // parameters re-bound from the model each time.
                DbCommand _WarterCmd = shortGuidesDal.GetInsertCommand(_DBHelperTarget.Conn);
                List<SqlWhere> aSqlWhere = new List<SqlWhere>();
                SqlWhere aSqlWhereObj = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CShortGuides.GroupUUID, aOldGroupUUID);
                aSqlWhere.Add(aSqlWhereObj);
                using (DbCommand _QueryCmd = shortGuidesDal.GetSelectCommand(_DBHelperObj.Conn, aSqlWhere, null, null))
                {
                    using (DbDataReader _QueryRd = shortGuidesDal.ExecuteReader(_QueryCmd))
                    {
                        if (_QueryRd != null)
                        {
                            while (_QueryRd.Read())
                            {
                                if (aComm.IsCancel) return false;
                                MShortGuides _GuidesObj = new MShortGuides();
                                // A null column list reads every column, because the whole row
                                // must be carried across to the other database.
                                ReaderToModel(_QueryRd, _GuidesObj, null);
                                // Group and plan are replaced before SetAddDefault and ToValid
                                // run, so defaults and validation see the target ids.
                                _GuidesObj.GroupID = aNewGroupID;
                                _GuidesObj.GroupUUID = aNewGroupUUID;
                                _GuidesObj.PlanID = aNewPlanID;
                                _GuidesObj.PlanUUID = aNewPlanUUID;
                                string aStatusJson = _GuidesObj.LocalStatus;
                                 //设置一些默认值
                                SetAddDefault( aTargetKey,_GuidesObj);
                                // Status entries for these columns are the ones this method
                                // recomputes; entries for any other column are carried over
                                // unchanged.
                                var aUpdateCols = new List<string>()
                                {
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url11,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url12,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url13,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url14,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url21,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url22,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url23,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url24,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url31,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url32,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url33,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url34,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url41,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url42,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url43,
                                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url44
                                };
                                //最新的有效性
                                var aXLCheckInfo = ToValid(aTargetKey, _GuidesObj);
                                var aXLValidStatus = new List<LocalStatusModel>();
                                if (aXLCheckInfo != null && aXLCheckInfo.Count > 0)
                                {
                                    foreach (ValidResult aItem in aXLCheckInfo)
                                    {
                                        LocalStatusModel _Model = new LocalStatusModel();
                                        _Model.ColumnName = aItem.ColumnName;
                                        _Model.ErrorCode = aItem.ErrorCode;
                                        aXLValidStatus.Add(_Model);
                                    }
                                }

                                // The stored status is a JSON list of column/error pairs. Old
                                // entries for the recomputed columns are removed and replaced by
                                // the fresh results. For example, an entry for a column outside
                                // the list survives, while an old QX_number entry is dropped even
                                // if ToValid now reports nothing for it.
                                var aXLLocalStatusModel = JsonHelper.Deserialize<List<LocalStatusModel>>(_GuidesObj.LocalStatus);

                                if (aXLValidStatus != null && aXLValidStatus.Count > 0)
                                {
                                    if (aXLLocalStatusModel == null)
                                        aXLLocalStatusModel = new List<LocalStatusModel>();
                                    else
                                        aXLLocalStatusModel.RemoveAll(p => aUpdateCols.Contains(p.ColumnName));
                                    aXLLocalStatusModel.AddRange(aXLValidStatus);
                                }
                                else
                                {
                                    if (aXLLocalStatusModel != null)
                                        aXLLocalStatusModel.RemoveAll(p => aUpdateCols.Contains(p.ColumnName));
                                }
                                // An empty list is stored as an empty string rather than as the
                                // JSON for an empty array.
                                if (aXLLocalStatusModel == null || aXLLocalStatusModel.Count == 0)
                                    aStatusJson = "";
                                else
                                    aStatusJson = JsonHelper.SerializeObject(aXLLocalStatusModel);
                                _GuidesObj.LocalStatus = aStatusJson;
                                UpdateTrackPara(aTargetKey, _GuidesObj, aGetValueCols, aXLAddr, aXLMain2Addr);
                                shortGuidesDal.SetParameter(_WarterCmd, _GuidesObj);
                                shortGuidesDal.ExecuteNonQuery(_WarterCmd);

                                // The record keeps its source UUID in the target database, so the
                                // grid index is given that same UUID.
                                aGridAgent.Add(EDataType.ShortGuides, aNewGroupUUID, _GuidesObj.UUID);
                                aTreeStatus.Add(EDataType.ShortGuides, aNewGroupUUID);
                                _MoveSuccessObj[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                if (aComm.IsCancel) return false;
                if (EditorConfig.IgnoreRepeatCheck == 0 && _MoveSuccessObj.Count > 0)
                    RepeatValid(_DBHelperTarget.Conn, _MoveSuccessObj.Keys.ToList());
                return true;
                #endregion 数据库
            }
            catch (Exception aEx)
            {
                LogContext.GetLogger().Print.Error(aEx);
                return false;
            }
        }

        // URLEdit is written over another product's columns (QX_number*, QX_number*_Para, QX_number_Link1-4) and
        // URLEditModel members (Type, Datas, Content), IShortGuides.UpdateModel and NumberLinkProc; nothing calls it.
#if SHORTGUIDES_QX_COLUMNS
        /// <summary>
        /// 高级修改-URL复制
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            // Applies a link edit to every selected record inside one transaction; the transaction
            // is opened before anything else so that cancel or any exception rolls back all rows
            // together, and the writer is always released in finally.
            AdvEditResult _EditResult = new AdvEditResult();
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // These three columns are always written in addition to any columns the caller
                // requests in aData.Coloums.
                List<string> _UpdateColumns = new List<string>()
                {
                    StringTable.StringTable.dFpVGWpYY4(52808),
                    StringTable.StringTable.dFpVGWpYY4(52818),
                    StringTable.StringTable.dFpVGWpYY4(65744),
                };
                if (aData.Coloums != null)
                    _UpdateColumns.AddRange(aData.Coloums);

                var _UpdateTime = DateTime.Now;

                #region 数据库
                long TaskTotalCount = aSelectedUuid.Count;
                long TaskCurrentCount = 0;
                bool TaskResult = true;
                // The selection is split into chunks processed in parallel on the shared
                // connection and transaction. TaskResult is never set to false in the shown code,
                // so only cancel stops the workers early.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aItemUUID =>
                {
                    foreach (var aUUID in aItemUUID)
                    {
                        if (aComm.IsCancel || !TaskResult) return;


                        string _XLAddr = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
                        string _XLMain2Addr = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 2);

                        SqlWhere aSqlWhereObj = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.JW_ShortGuides.UUID, aUUID);
                        MShortGuides _GuidesObj = _QueryData(_DBHelper.Conn, aSqlWhereObj);
                        // A UUID that no longer matches a row is skipped silently rather than
                        // failing the batch.
                        if (_GuidesObj == null) continue;
                        // Type 1 replaces the whole list with the new entry. Any other type edits
                        // the existing list: if its last entry has a Name key, that entry's Link,
                        // Name and Number are overwritten; otherwise the new entry is appended.
                        // For example, a stored list of two entries whose last has Name ends with
                        // two entries, the second rewritten.
                        if (aData.Type == 1)
                        {//创建
                            _GuidesObj.QX_number = JsonHelper.ShortGuidesSerializeObject(aData.Datas);
                        }
                        else
                        {//追加
                            bool _LastCheck = false;
                            var _NewDatas = new List<Dictionary<string,string>>();
                            if (!string.IsNullOrWhiteSpace(_GuidesObj.QX_number))
                            {
                                var _Datas = JsonHelper.Deserialize<List<Dictionary<string, string>>>(_GuidesObj.QX_number);
                                //最后一组数据
                                var _LastData = _Datas.LastOrDefault();
                                //如果是最后一组，那么先尝试追加到后面
                                if (_LastData != null && _LastData.ContainsKey("Name"))
                                {
                                    _LastData["Link"] = aData.Datas.Link;
                                    _LastData["Name"] = aData.Datas.Name;
                                    _LastData["Number"] = aData.Datas.Number;
                                    _LastCheck = true;
                                    _NewDatas.AddRange(_Datas);
                                }
                                else
                                    _NewDatas.AddRange(_Datas);
                            }
                            if(!_LastCheck)
                                _NewDatas.Add(aData.Datas);
                            _GuidesObj.QX_number = JsonHelper.ShortGuidesSerializeObject(_NewDatas);
                        }


                        // Validation runs after the list is rebuilt but before the link columns
                        // are assigned, so its results reflect the new list and the old links.
                        var aXLCheckInfo = ToValid(aKey, _GuidesObj);

                        // The row is written only when aData.Content is set; without it the
                        // rebuilt list is computed but never saved.
                        if (aData.Content != null)
                        {
                            // Only the first four link values are used; extra entries fall to the
                            // default branch and are ignored.
                            for (int i = 0; i < aData.Content.QX_number_Link.Length; i++)
                            {
                                var v = aData.Content.QX_number_Link[i];
                                switch (i)
                                {
                                    case 0:
                                        _GuidesObj.QX_number_Link1 = v;
                                        break;
                                    case 1:
                                        _GuidesObj.QX_number_Link2 = v;
                                        break;
                                    case 2:
                                        _GuidesObj.QX_number_Link3 = v;
                                        break;
                                    case 3:
                                        _GuidesObj.QX_number_Link4 = v;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            //最新的有效性
                            var aXLLocalStatusInfo = new LocalStatus(_GuidesObj.LocalStatus, false);
                            var aXLLocalStatus = aXLLocalStatusInfo.Status;
                            // Link validation runs when there is no stored status or when a stored
                            // status entry already concerns one of the four link columns.
                            if (aXLLocalStatus == null || aXLLocalStatus.Count == 0 || aXLLocalStatus.Any(p =>
                                  p.ColumnName == JW_ShortGuides.QX_number_Link1 || 
                                  p.ColumnName == JW_ShortGuides.QX_number_Link2 || 
                                  p.ColumnName == JW_ShortGuides.QX_number_Link3 ||
                                  p.ColumnName == JW_ShortGuides.QX_number_Link4))
                            {
                                NumberLinkProc.NumberLinkToValid(aKey, _GuidesObj, aXLCheckInfo, aXLLocalStatusInfo);
                            }

                            // New results are appended to the existing status without removing
                            // older entries for the same column.
                            if (aXLCheckInfo != null && aXLCheckInfo.Count > 0)
                            {
                                foreach (ValidResult aItem in aXLCheckInfo)
                                {
                                    LocalStatusModel _Model = new LocalStatusModel();
                                    _Model.ColumnName = aItem.ColumnName;
                                    _Model.ErrorCode = aItem.ErrorCode;
                                    aXLLocalStatus.Add(_Model);
                                }
                            }
                            if (aXLLocalStatus == null || aXLLocalStatus.Count == 0)
                                _GuidesObj.LocalStatus = "";
                            else
                                _GuidesObj.LocalStatus = JsonHelper.SerializeObject(aXLLocalStatus);
                            UpdateTrackPara(aKey, _GuidesObj, _UpdateColumns, _XLAddr, _XLMain2Addr);
                            shortGuidesDal.UpdateModel(_GuidesObj, _UpdateColumns.ToArray());
                        }
                    }
                });
                // Rollback discards every row written by the parallel workers; tree status is
                // committed only after the database commit succeeds.
                if (aComm.IsCancel || !TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;

                #endregion
            }
            catch (Exception aEx)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(aEx);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
