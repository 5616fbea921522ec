using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The batch workers that BSeniorAndroidDetail.ReAddPaste's DeleteReAdd and pastes hand each batch of selected
    /// UUIDs to and no piece holds, in the form of the row steps of .ReAddPaste's ParentDeleteReAdd and .PasteUrlReplace's
    /// ParentPaste_* (same connection as the caller's transaction; a row only added locally is removed
    /// outright, any other tagged Delete). The paste workers take no grid or tree agent from their caller,
    /// so each commits its own after its batch. Also the word insert and delete workers (_WordInsert,
    /// _WordDelete) that .WordReplaceInsert's WordInsert/WordDelete construct, over the row steps .WordReplaceInsert's AllColumnValuesInsert and
    /// .CommonImageEdit's EditColumns, in the form of BSeniorAndroidMultiSupremacy.CopyEditReplace's ReplaceExec.
    /// </summary>
    public partial class BSeniorAndroidDetail
    {
        private static void _DeleteReAdd(DBKey aKey, List<long> aUuids, SqlColumn[] aSelectColumns, string[] aUpdateColumns, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            foreach (MSeniorAndroidDetail _Model in ReadRows(_DBHelper.Conn, aUuids, aSelectColumns))
            {
                long _NewUUID = GuidFactory.GetGuid(aKey);
                using (DbCommand _ReAddCommand = fDal.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, _NewUUID))
                {
                    fDal.ExecuteNonQuery(_ReAddCommand);
                }
                aGridAgent.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID, _NewUUID);
                RemoveSource(_DBHelper.Conn, aGridAgent, _Model, aUpdateColumns);
                aTreeStatus.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID);
            }
        }

        private static void _PasteByCut(DBKey aKey, List<long> aUuids, MGroup aParentGroup, SqlColumn[] aSelectColumns, string[] aUpdateColumns)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            foreach (MSeniorAndroidDetail _Model in ReadRows(_DBHelper.Conn, aUuids, aSelectColumns))
            {
                CopyInto(_DBHelper.Conn, aKey, _GridAgent, _TreeStatus, _Model.UUID, aParentGroup);
                RemoveSource(_DBHelper.Conn, _GridAgent, _Model, aUpdateColumns);
                _TreeStatus.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID);
            }
            _GridAgent.Commit();
            _TreeStatus.Commit();
        }

        private static void DataPasteByCopy(DBHelper aDBHelper, DBKey aKey, List<long> aUuids, MGroup aParentGroup, SqlColumn[] aSelectColumns, ConcurrentDictionary<long, long> aParentDic)
        {
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            foreach (MSeniorAndroidDetail _Model in ReadRows(aDBHelper.Conn, aUuids, aSelectColumns))
            {
                CopyInto(aDBHelper.Conn, aKey, _GridAgent, _TreeStatus, _Model.UUID, aParentGroup);
                aParentDic[aParentGroup.UUID] = aParentGroup.UUID;
            }
            _GridAgent.Commit();
            _TreeStatus.Commit();
        }

        /// <summary>
        /// Copies rows of another account (aSourceKey) into the group, as .PasteUrlReplace's ParentPaste_Copy_DiffKey does a
        /// group's rows: new defaults, the named columns checked into LocalStatus, the account's tracking
        /// parameter added to TargetUrl.
        /// </summary>
        private static void DataPasteByCross(List<string> aValidColumns, DBKey aKey, List<long> aUuids, string aPara, MGroup aParentGroup, DBKey aSourceKey)
        {
            DBHelper _SourceHelper = new DBHelper(aSourceKey);
            DBHelper _TargetHelper = new DBHelper(aKey);
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            using (DbCommand _InsertCommand = fDal.GetInsertCommand(_TargetHelper.Conn))
            {
                foreach (MSeniorAndroidDetail _Model in ReadRows(_SourceHelper.Conn, aUuids, null))
                {
                    _Model.GroupID = aParentGroup.ID;
                    _Model.GroupUUID = aParentGroup.UUID;
                    _Model.PlanID = aParentGroup.PlanID;
                    _Model.PlanUUID = aParentGroup.PlanUUID;
                    SetAddDefault(aKey, _Model);
                    List<LocalStatusModel> _Status = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus) ?? new List<LocalStatusModel>();
                    _Status.RemoveAll(e => aValidColumns.Contains(e.ColumnName));
                    foreach (ValidResult _Error in ToValid(aKey, _Model, aValidColumns, true))
                    {
                        _Status.Add(new LocalStatusModel() { ColumnName = _Error.ColumnName, ErrorCode = _Error.ErrorCode });
                    }
                    _Model.LocalStatus = _Status.Count == 0 ? "" : JsonHelper.SerializeObject(_Status);
                    UpdateTrackPara(aKey, _Model, new List<string>() { nameof(JW_SeniorAndroidDetail.TargetUrl) }, aPara);
                    fDal.SetParameter(_InsertCommand, _Model);
                    fDal.ExecuteNonQuery(_InsertCommand);
                    _GridAgent.Add(EDataType.SeniorAndroidDetail, aParentGroup.UUID, _Model.UUID);
                }
            }
            _GridAgent.Commit();
        }

        private static List<MSeniorAndroidDetail> ReadRows(DbConnection aConn, List<long> aUuids, SqlColumn[] aColumns)
        {
            List<MSeniorAndroidDetail> _Rows = new List<MSeniorAndroidDetail>();
            List<SqlWhere> _Wheres = new List<SqlWhere>() { fDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.UUID), aUuids) };
            using (DbCommand _SelectCommand = fDal.GetSelectCommand(aConn, _Wheres, null, null, aColumns))
            using (DbDataReader _Reader = fDal.ExecuteReader(_SelectCommand))
            {
                while (_Reader != null && _Reader.Read())
                {
                    MSeniorAndroidDetail _Model = new MSeniorAndroidDetail();
                    ReaderToModel(_Reader, _Model, aColumns);
                    _Rows.Add(_Model);
                }
            }
            return _Rows;
        }

        private static void CopyInto(DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID, MGroup aParentGroup)
        {
            long _NewUUID = GuidFactory.GetGuid(aKey);
            using (DbCommand _CopyCommand = fDal.GetCopyCommand(aConn, aUUID, aParentGroup.PlanUUID, aParentGroup.PlanID, aParentGroup.UUID, aParentGroup.ID, _NewUUID))
            {
                fDal.ExecuteNonQuery(_CopyCommand);
            }
            aGridAgent.Add(EDataType.SeniorAndroidDetail, aParentGroup.UUID, _NewUUID);
            aTreeStatus.Add(EDataType.SeniorAndroidDetail, aParentGroup.UUID);
        }

        private static void RemoveSource(DbConnection aConn, GridIndexFactory aGridAgent, MSeniorAndroidDetail aModel, string[] aUpdateColumns)
        {
            if (aModel.Tag == ETagType.Add)
            {
                aGridAgent.Delete(EDataType.SeniorAndroidDetail, aModel.UUID);
                using (DbCommand _DeleteCommand = fDal.GetDeleteCommand(aConn, 0))
                {
                    fDal.SetParameter(_DeleteCommand, nameof(JW_SeniorAndroidDetail.UUID), aModel.UUID);
                    fDal.ExecuteNonQuery(_DeleteCommand);
                }
                return;
            }
            aModel.Tag = ETagType.Delete;
            aModel.LastUpdateTime = DateTime.Now;
            using (DbCommand _UpdateCommand = fDal.GetUpdateCommand(aConn, 0, aUpdateColumns))
            {
                fDal.SetParameter(_UpdateCommand, nameof(JW_SeniorAndroidDetail.UUID), aModel.UUID);
                fDal.SetParameter(_UpdateCommand, aModel, aUpdateColumns);
                fDal.ExecuteNonQuery(_UpdateCommand);
            }
        }
        private sealed class _WordInsert
        {
            private readonly TaskCommand mComm;
            private readonly DBKey mKey;
            private readonly WordInsertEditModel mData;

            public _WordInsert(TaskCommand aComm, DBKey aKey, WordInsertEditModel aData)
            {
                mComm = aComm;
                mKey = aKey;
                mData = aData;
            }

            public AdvEditResult _DoWork(List<long> aUuids)
            {
                return WordEditRows(mComm, mKey, aUuids, mData.Coloums, mData.NeedBackup, _Model => AllColumnValuesInsert(_Model, mData));
            }
        }

        private sealed class _WordDelete
        {
            private readonly TaskCommand mComm;
            private readonly DBKey mKey;
            private readonly WordDeleteEditModel mData;

            public _WordDelete(TaskCommand aComm, DBKey aKey, WordDeleteEditModel aData)
            {
                mComm = aComm;
                mKey = aKey;
                mData = aData;
            }

            public AdvEditResult _DoWork(List<long> aUuids)
            {
                return WordEditRows(mComm, mKey, aUuids, mData.Coloums, mData.NeedBackup, _Model => EditColumns(_Model, mData));
            }
        }

        /// <summary>
        /// One transaction over the selected rows: each row the step changes is checked (its errors on the
        /// edited columns replace the old ones in LocalStatus), then written back tagged Update, or, with
        /// backup asked, added as a new row holding the edit.
        /// </summary>
        private static AdvEditResult WordEditRows(TaskCommand aComm, DBKey aKey, List<long> aUuids, List<string> aColumns, bool aNeedBackup, Func<MSeniorAndroidDetail, bool> aEdit)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult() { TotalCount = aUuids.Count };
            try
            {
                List<string> _UpdateColumns = new List<string>() { nameof(JW_SeniorAndroidDetail.Tag), nameof(JW_SeniorAndroidDetail.LocalStatus), nameof(JW_SeniorAndroidDetail.LastUpdateTime) };
                _UpdateColumns.AddRange(aColumns);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskCurrentCount = 0;
                using (DbCommand _InsertCommand = fDal.GetInsertCommand(_DBHelper.Conn))
                using (DbCommand _UpdateCommand = fDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                using (DbCommand _DefaultTagCommand = fDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                {
                    foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(aUuids, EditorConfig.TaskCount))
                    {
                        foreach (MSeniorAndroidDetail _Model in ReadRows(_DBHelper.Conn, _Part, null))
                        {
                            if (aComm.IsCancel)
                            {
                                _DBHelper.Rollback();
                                _EditResult.Result = false;
                                return _EditResult;
                            }
                            aComm.ReportValue(++_TaskCurrentCount, aUuids.Count);
                            if (!aEdit(_Model))
                            {
                                continue;
                            }
                            List<LocalStatusModel> _Status = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus) ?? new List<LocalStatusModel>();
                            _Status.RemoveAll(e => aColumns.Contains(e.ColumnName));
                            foreach (ValidResult _Error in ToValid(aKey, _Model, aColumns, true))
                            {
                                _Status.Add(new LocalStatusModel() { ColumnName = _Error.ColumnName, ErrorCode = _Error.ErrorCode });
                            }
                            _Model.LocalStatus = _Status.Count == 0 ? "" : JsonHelper.SerializeObject(_Status);
                            if (aNeedBackup)
                            {
                                SetAddDefault(aKey, _Model);
                                UpdateBak(_Model);
                                fDal.SetParameter(_InsertCommand, _Model);
                                fDal.ExecuteNonQuery(_InsertCommand);
                                _GridAgent.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID, _Model.UUID);
                            }
                            else
                            {
                                if (_Model.Tag == ETagType.Default)
                                {
                                    _Model.Tag = ETagType.Update;
                                }
                                _Model.LastUpdateTime = _UpdateTime;
                                fDal.SetParameter(_UpdateCommand, nameof(JW_SeniorAndroidDetail.UUID), _Model.UUID);
                                fDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                                fDal.ExecuteNonQuery(_UpdateCommand);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    fDal.SetParameter(_DefaultTagCommand, nameof(JW_SeniorAndroidDetail.UUID), _Model.UUID);
                                    fDal.ExecuteNonQuery(_DefaultTagCommand);
                                }
                            }
                            _TreeStatus.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID);
                            _EditResult.SuccessCount++;
                        }
                    }
                }
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
    }
}
