using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.SQL.Enum;

// ReSharper disable InconsistentNaming

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        #region 复制粘贴

#if BSENIORGOODSCARDSUBCHAIN_LOGISTICS_PASTE
        // Written for another product's table: its insert copies columns no part holds (WL, LineName, LineKind,
        // Weight, Bulk, PageNum, Boxes, Cartons, MHGroup, CS*, Base*, LIAddress, StoreADDRESSMH, TARGETADDRESS,
        // ZM*, PhaseKeyID, PhaseKeyUUID, ...) and reads CopyCutPasteModel.PlanID/PlanUUID; nothing calls it.
        /// <summary>
        /// 复制粘贴
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupIDS"></param>
        /// <param name="aEditModel"></param>
        /// <returns></returns>
        private static bool ParentPaste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupIDS, CopyCutPasteModel aEditModel)
        {
            DBHelper _SourceDBHelper = new DBHelper(aEditModel.Key);
            DBHelper _TargetDBHelper = new DBHelper(aKey);
            // The transaction is opened before the try block. If creating either factory throws,
            // the catch and the writer release never run.
            _TargetDBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeAgent = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                List<string> __ValidColumns = new List<string>();

                __ValidColumns = new List<string>() { nameof(JW_SeniorGoodsCardSubChain.TargetUrl), nameof(JW_SeniorGoodsCardSubChain.ProUrl1), nameof(JW_SeniorGoodsCardSubChain.ProUrl2) };
                var _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                ConcurrentDictionary<long, long> __CSSubGroupUUIDS = new ConcurrentDictionary<long, long>();

                // Planned work is one unit per selected row per target group. For example, 50 rows
                // pasted into 3 groups gives 150.
                int __TaskTotalCount = aEditModel.Indexs.Count * aNewGroupIDS.Count;
                int __TaskCurrentCount = 0;

                bool __TaskResult = true;

                foreach (var __GroupID in aNewGroupIDS)
                {
                    if (!__TaskResult || aComm.IsCancel)
                    {
                        break;
                    }

                    var __NewParent = BGroup.GetByIndex(_TargetDBHelper.Conn, __GroupID);

                    // Splits the selected UUIDs into chunks sized by EditorConfig.TaskCount, so
                    // each parallel worker issues one INSERT for its chunk.
                    var __ReaderTaskSplit = TaskSplitHelper<long>.SplitCollectionsByPer(aEditModel.Indexs, EditorConfig.TaskCount);

                    // Runs at most 8 chunks at a time, all on the same target connection and
                    // transaction. The chunk inserts for one group all finish before the tree
                    // status for that group is recorded.
                    Parallel.ForEach(__ReaderTaskSplit, new ParallelOptions { MaxDegreeOfParallelism = 8 }, (aIDS) =>
                    {
                        // Checked again inside each worker, so chunks that have not started are
                        // skipped once cancellation is requested.
                        if (!__TaskResult || aComm.IsCancel)
                        {
                            return;
                        }

                        // Builds one INSERT…SELECT per chunk, so each chunk of source UUIDs is
                        // copied in a single statement on the target connection. The new parent's
                        // ID and UUID and the plan's ID and UUID fill GroupID, PlanID, GroupUUID
                        // and PlanUUID, and MHGroup is always reset to 0 on the copied rows. The
                        // new UUID expression is (abs(RANDOM()) % 0) + 1000000, because 999999 -
                        // 1000000 + 1 equals zero. The rows are read from the same table, {0}, by
                        // the chunk's UUIDs; aKey.Key is not used.
                        string NewSQL = string.Format("INSERT INTO {0} (WL, LineName, LineKind, Weight, Bulk, PageNum, Boxes, Cartons, MHGroup, CSCode, CSName, CSPhone, CSAddress, CSPropertyBrand, CSPropertyBrandType, CSIsContractStore, CSGrade, CSLine, CSDC, CSPSR, CSPSRPhone, CSIsAutoCallOrder, CSCallOrderDay, CSCallOrderTime, CSNeedPeakArrears, CSBalance, CSAccountType, CSContractType, CSType, CSSponsor, CSSponsorPhone, CSDSR, CSDSRPhone, CSWharf, CSOrderOnceAMonth, CSContractStoreCode, BaseChannelType, BaseLongitude, BaseLatitude, BaseArea, BaseTownCode, BaseTown, BaseVillageCode, BaseVillage, BaseConvererTown, BaseStoreArea, BaseLabel, LIAddress, StoreADDRESSMH, TARGETADDRESS, IsHolidayOpen, IsFriday, SalesSegmentation, QuaverStoreAffiliation, LineGrade, SectionType, LightUp, HierarchicSections, HolidayOpen, AsscomMerch, ZMCategoryManageTJ, ZMCategoryManage, ZMIsHands, DetailContent, ONTYPE, BaseTypeBrand, BaseIsSpot, Tag, PhaseKeyID, PhaseKeyUUID, GroupID, PlanID, GroupUUID, PlanUUID, UUID) select WL, LineName, LineKind, Weight, Bulk, PageNum, Boxes, Cartons, 0 as MHGroup, CSCode, CSName, CSPhone, CSAddress, CSPropertyBrand, CSPropertyBrandType, CSIsContractStore, CSGrade, CSLine, CSDC, CSPSR, CSPSRPhone, CSIsAutoCallOrder, CSCallOrderDay, CSCallOrderTime, CSNeedPeakArrears, CSBalance, CSAccountType, CSContractType, CSType, CSSponsor, CSSponsorPhone, CSDSR, CSDSRPhone, CSWharf, CSOrderOnceAMonth, CSContractStoreCode, BaseChannelType, BaseLongitude, BaseLatitude, BaseArea, BaseTownCode, BaseTown, BaseVillageCode, BaseVillage, BaseConvererTown, BaseStoreArea, BaseLabel, LIAddress, StoreADDRESSMH, TARGETADDRESS, IsHolidayOpen, IsFriday, SalesSegmentation, QuaverStoreAffiliation, LineGrade, SectionType, LightUp, HierarchicSections, HolidayOpen, AsscomMerch, ZMCategoryManageTJ, ZMCategoryManage, ZMIsHands, DetailContent, ONTYPE, BaseTypeBrand, BaseIsSpot,Tag, PhaseKeyID, PhaseKeyUUID, {1},{3}, {2},{4}, (abs(RANDOM()) % (999999 - 1000000 + 1)) + 1000000 from {0} where UUID in ({6})",
                            JW_SeniorGoodsCardSubChain.TableName, __NewParent.ID, __NewParent.UUID,
                            aEditModel.PlanID, aEditModel.PlanUUID, aKey.Key, string.Join(",", aIDS));

                        #region Add DB

                        var __InsertAffectCount = iDal.ExecuteNonQuery(_TargetDBHelper.Conn, NewSQL);

                        // The affected-row count is summed atomically because workers run
                        // concurrently.
                        Interlocked.Add(ref __TaskCurrentCount, __InsertAffectCount);

                        // Grid indexes are keyed by the new parent UUID, but the ids passed here
                        // are the source UUIDs of the chunk, not the UUIDs generated by the
                        // insert.
                        _GridAgent.Add(EDataType.SeniorGoodsCardSubChain, __NewParent.UUID, aIDS.ToArray());
                        #endregion
                    });

                    _TreeAgent.Add(EDataType.SeniorGoodsCardSubChain, __NewParent.UUID);

                    // The dictionary is used as a set, so every target group is checked for
                    // duplicates exactly once, however many chunks it received.
                    __CSSubGroupUUIDS[__NewParent.UUID] = __NewParent.UUID;
                }

                //保存结束后 验证

                if (EditorConfig.IgnoreRepeatCheck == 0)
                {
                    // Duplicate checking runs inside the open transaction, before the commit or
                    // rollback decision, so it sees the uncommitted inserts.
                    if (__CSSubGroupUUIDS.Count > 0)
                    {
                        RepeatValid(_TargetDBHelper.Conn, __CSSubGroupUUIDS.Keys.ToList());
                    }
                }

                // A cancel observed after the loop still rolls back every group already inserted,
                // so a cancelled paste leaves nothing behind.
                if (aComm.IsCancel || !__TaskResult)
                {
                    _TargetDBHelper.Rollback();
                    return false;
                }

                // The database commits first. The grid and tree agents commit only after that
                // succeeds, so if the database commit throws, the index state is never published.
                _TargetDBHelper.Commit();
                _GridAgent.Commit();
                _TreeAgent.Commit();

                return true;
            }
            catch (Exception exception)
            {
                _TargetDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return false;
            }
            finally
            {
                // Runs on every path, including the early return when the command is cancelled
                // before any work.
                _TargetDBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aEditType"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewPlanID"></param>
        /// <param name="aNewGroupUUID"></param>
        /// <param name="aNewGroupID"></param>
        /// <returns></returns>
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
                        CopyCutPasteType aEditType,
                        long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // This overload works on a connection and agents owned by the caller. It never commits
            // or rolls back, so the caller decides the outcome from the returned bool.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Any type other than Cut or Copy does nothing and reports success.
                switch (aEditType)
                {
                    case CopyCutPasteType.Cut:
                        return _Cut(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Copy:
                        return _Copy(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                }

                return true;
            }
            catch (Exception exception)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return false;
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewPlanID"></param>
        /// <param name="aNewGroupUUID"></param>
        /// <param name="aNewGroupID"></param>
        /// <returns></returns>
        private static bool _Copy(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Only the UUID is read, because GetCopyCommand copies the rest of the row from
                // the source UUID.
                SqlColumn[] __SelectColumn = new SqlColumn[]
                {
                    new SqlColumn() {ColumnName = nameof(JW_SeniorGoodsCardSubChain.UUID), TableName = JW_SeniorGoodsCardSubChain.TableName}
                };

                ConcurrentDictionary<long, long> __NoRepeatGroupUUID = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere __GroupWhere = iDal.GetWhereEqual(ESqlConnectionSign.None, nameof(JW_SeniorGoodsCardSubChain.GroupUUID), aOldGroupUUID); 
                _Where.Add(__GroupWhere);

                // If the reader is null, no rows are copied and the method still returns true.
                using (DbCommand __Sel = iDal.GetSelectCommand(aConn, _Where, null, null, __SelectColumn))
                using (DbDataReader __Reader = iDal.ExecuteReader(__Sel))
                {
                    if (__Reader != null)
                    {
                        while (__Reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MSeniorGoodsCardSubChain __Model = new MSeniorGoodsCardSubChain();
                            ReaderToModel(__Reader, __Model, __SelectColumn);

                            // Each pasted row gets a fresh UUID from the target key's generator,
                            // and that UUID is also the one registered in the grid index.
                            long __NewUUID = GuidFactory.GetGuid(aKey);
                            DbCommand __Add = iDal.GetCopyCommand(aConn, __Model.UUID, aNewPlanUUID,
                                aNewPlanID, aNewGroupUUID, aNewGroupID, __NewUUID);
                            iDal.ExecuteNonQuery(__Add);

                            aGridAgent.Add(EDataType.SeniorGoodsCardSubChain, aNewGroupUUID, __NewUUID);
                            // Adding the same group again on every row is harmless, because the
                            // tree status is keyed by group.
                            aTreeStatus.Add(EDataType.SeniorGoodsCardSubChain, aNewGroupUUID);
                            __NoRepeatGroupUUID[aNewGroupUUID] = aNewGroupUUID;
                        }
                    }
                }

                if (aComm.IsCancel)
                {
                    return false;
                }

                if (EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (__NoRepeatGroupUUID.Count > 0)
                    {
                        RepeatValid(aConn, __NoRepeatGroupUUID.Keys.ToList());
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return false;
            }
        }

        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewPlanID"></param>
        /// <param name="aNewGroupUUID"></param>
        /// <param name="aNewGroupID"></param>
        /// <returns></returns>
        private static bool _Cut(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
                    long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Tag and the group and plan columns are read so the source row can be either
                // deleted or marked as deleted, and its old group refreshed afterwards.
                SqlColumn[] __SelectColumn = new SqlColumn[]
                {
                    new SqlColumn() {ColumnName = nameof(JW_SeniorGoodsCardSubChain.UUID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn() {ColumnName = nameof(JW_SeniorGoodsCardSubChain.PlanUUID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn() {ColumnName = nameof(JW_SeniorGoodsCardSubChain.PlanID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn() {ColumnName = nameof(JW_SeniorGoodsCardSubChain.GroupUUID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn() {ColumnName = nameof(JW_SeniorGoodsCardSubChain.GroupID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn() {ColumnName = nameof(JW_SeniorGoodsCardSubChain.Tag), TableName = JW_SeniorGoodsCardSubChain.TableName}
                };
                string[] __ModColumns = new[] { nameof(JW_SeniorGoodsCardSubChain.Tag), nameof(JW_SeniorGoodsCardSubChain.LastUpdateTime) };

                ConcurrentDictionary<long, long> __NoRepeatGroupUUID = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere __GroupWhere = iDal.GetWhereEqual(ESqlConnectionSign.None, nameof(JW_SeniorGoodsCardSubChain.GroupUUID), aOldGroupUUID);
                _Where.Add(__GroupWhere);

                using (DbCommand __Sel = iDal.GetSelectCommand(aConn, _Where, null, null, __SelectColumn))
                using (DbCommand __Modify = iDal.GetUpdateCommand(aConn, 0, __ModColumns))
                using (DbCommand __Delete = iDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader __Reader = iDal.ExecuteReader(__Sel))
                {
                    if (__Reader != null)
                    {
                        while (__Reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MSeniorGoodsCardSubChain __Model = new MSeniorGoodsCardSubChain();
                            ReaderToModel(__Reader, __Model, __SelectColumn);

                            long __NewUUID = GuidFactory.GetGuid(aKey);
                            // The copy is made before the source row is removed or tagged, because
                            // the copy command reads from the source UUID.
                            DbCommand __Add = iDal.GetCopyCommand(aConn, __Model.UUID, aNewPlanUUID,
                                aNewPlanID, aNewGroupUUID, aNewGroupID, __NewUUID);
                            iDal.ExecuteNonQuery(__Add);

                            aGridAgent.Add(EDataType.SeniorGoodsCardSubChain, aNewGroupUUID, __NewUUID);
                            aTreeStatus.Add(EDataType.SeniorGoodsCardSubChain, aNewGroupUUID);
                            __NoRepeatGroupUUID[aNewGroupUUID] = aNewGroupUUID;

                            // A row still tagged Add was never saved anywhere else, so cutting it
                            // removes it physically, along with its grid entry. Any other row is
                            // kept and tagged Delete, so the removal can still be tracked.
                            if (__Model.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.SeniorGoodsCardSubChain, __Model.UUID);
                                iDal.SetParameter(__Delete, nameof(JW_SeniorGoodsCardSubChain.UUID), __Model.UUID);
                                iDal.ExecuteNonQuery(__Delete);
                            }
                            else
                            {
                                __Model.Tag = ETagType.Delete;
                                __Model.LastUpdateTime = DateTime.Now;
                                iDal.SetParameter(__Modify, nameof(JW_SeniorGoodsCardSubChain.UUID), __Model.UUID);
                                iDal.SetParameter(__Modify, __Model, __ModColumns);
                                iDal.ExecuteNonQuery(__Modify);
                            }

                            // The source group also changes, so it is added to both the tree
                            // status and the duplicate check.
                            aTreeStatus.Add(EDataType.SeniorGoodsCardSubChain, __Model.GroupUUID);
                            __NoRepeatGroupUUID[__Model.GroupUUID] = __Model.GroupUUID;
                        }
                    }
                }

                if (aComm.IsCancel)
                {
                    return false;
                }

                if (EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (__NoRepeatGroupUUID.Count > 0)
                    {
                        RepeatValid(aConn, __NoRepeatGroupUUID.Keys.ToList());
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return false;
            }
        }
        #endregion

        #region 父节点复制粘贴

        /// <summary>
        /// 不同库之间复制粘贴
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
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
                    long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Rows are read from the source database and written through the target database,
                // so the two connections differ and no transaction is opened here.
                DBHelper _SourceDBHelper = new DBHelper(aSourceKey);
                DBHelper _TargetDBHelper = new DBHelper(aTargetKey);
                List<string> __ValidColumns = new List<string>() { nameof(JW_SeniorGoodsCardSubChain.TargetUrl), nameof(JW_SeniorGoodsCardSubChain.ProUrl1), nameof(JW_SeniorGoodsCardSubChain.ProUrl2) };
                string __Para = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);

                ConcurrentDictionary<long, long> __NoRepeatGroupUUID = new ConcurrentDictionary<long, long>();
                // One insert command is reused for every row, and its parameters are overwritten
                // from each model in turn.
                DbCommand __Add = iDal.GetInsertCommand(_TargetDBHelper.Conn);

                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere __GroupWhere = iDal.GetWhereEqual(ESqlConnectionSign.None, nameof(JW_SeniorGoodsCardSubChain.GroupUUID), aOldGroupUUID);
                _Where.Add(__GroupWhere);

                // No column list is given, so full rows are read. Every field has to be carried
                // across, since the target holds no source row to copy from.
                using (DbCommand __Sel = iDal.GetSelectCommand(_SourceDBHelper.Conn, _Where, null, null))
                using (DbDataReader __Reader = iDal.ExecuteReader(__Sel))
                {
                    if (__Reader != null)
                    {
                        while (__Reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MSeniorGoodsCardSubChain __Model = new MSeniorGoodsCardSubChain();
                            ReaderToModel(__Reader, __Model, null);

                            // The row is reparented to the target group and plan before
                            // SetAddDefault runs, so the defaults can take the new ownership into
                            // account.
                            __Model.GroupID = aNewGroupID;
                            __Model.GroupUUID = aNewGroupUUID;
                            __Model.PlanID = aNewPlanID;
                            __Model.PlanUUID = aNewPlanUUID;

                            string __OldLocalStatus = __Model.LocalStatus;

                            SetAddDefault(aTargetKey, __Model);
                            // ProUrl1 appears twice and ProUrl2 is absent. Only TargetUrl, ShowUrl
                            // and ProUrl1 are revalidated, and stale errors are cleared only for
                            // those columns.
                            List<string> __Cols = new List<string>() { nameof(JW_SeniorGoodsCardSubChain.TargetUrl), nameof(JW_SeniorGoodsCardSubChain.ShowUrl), nameof(JW_SeniorGoodsCardSubChain.ProUrl1), nameof(JW_SeniorGoodsCardSubChain.ProUrl1) };
                            var __NewErrorS = ToValid(aTargetKey, __Model, __Cols, true);
                            List<LocalStatusModel> __Locals = new List<LocalStatusModel>();

                            if (__NewErrorS != null && __NewErrorS.Count > 0)
                            {
                                foreach (var VARIABLE in __NewErrorS)
                                {
                                    LocalStatusModel __Local = new LocalStatusModel();
                                    __Local.ColumnName = VARIABLE.ColumnName;
                                    __Local.ErrorCode = VARIABLE.ErrorCode;
                                    __Locals.Add(__Local);
                                }
                            }

                            // The error state carried over from the source is merged with the new
                            // one. Entries for revalidated columns are replaced with fresh
                            // results, and entries for other columns are kept.
                            var __OldLocals = JsonHelper.Deserialize<List<LocalStatusModel>>(__Model.LocalStatus);

                            if (__Locals != null && __Locals.Count > 0)
                            {
                                if (__OldLocals == null)
                                {
                                    __OldLocals = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    __OldLocals.RemoveAll(a => __Cols.Contains(a.ColumnName));
                                }
                                __OldLocals.AddRange(__Locals);
                            }
                            else
                            {
                                // If revalidation finds no errors, the old entries for those
                                // columns are dropped, so a URL that is now valid loses its stored
                                // error.
                                if (__OldLocals != null)
                                {
                                    __OldLocals.RemoveAll(_a => __Cols.Contains(_a.ColumnName));
                                }
                            }

                            // An empty error list is stored as an empty string, never as an empty
                            // JSON array.
                            if (__OldLocals == null || __OldLocals.Count == 0)
                            {
                                __OldLocalStatus = "";
                            }
                            else
                            {
                                __OldLocalStatus = JsonHelper.SerializeObject(__OldLocals);
                            }

                            __Model.LocalStatus = __OldLocalStatus;

                            // The tracking parameter is rebuilt from the target key, using the
                            // format built above, so copied URLs carry the target database's
                            // parameter.
                            UpdateTrackPara(aTargetKey, __Model, __ValidColumns, __Para);

                            iDal.SetParameter(__Add, __Model);
                            iDal.ExecuteNonQuery(__Add);

                            // The row's UUID comes from the model after SetAddDefault, so the grid
                            // index records the UUID actually inserted.
                            aGridAgent.Add(EDataType.SeniorGoodsCardSubChain, aNewGroupUUID, __Model.UUID);
                            aTreeStatus.Add(EDataType.SeniorGoodsCardSubChain, aNewGroupUUID);
                            __NoRepeatGroupUUID[aNewGroupUUID] = aNewGroupUUID;
                        }
                    }
                }

                if (aComm.IsCancel)
                {
                    return false;
                }

                if (EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (__NoRepeatGroupUUID.Count > 0)
                    {
                        RepeatValid(_TargetDBHelper.Conn, __NoRepeatGroupUUID.Keys.ToList());
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return false;
            }
        }

        /// <summary>
        /// URL批量编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                List<string> _UpdateColumns = new List<string>() { nameof(JW_SeniorGoodsCardSubChain.Tag), nameof(JW_SeniorGoodsCardSubChain.LocalStatus), nameof(JW_SeniorGoodsCardSubChain.LastUpdateTime) };
                // The edited columns are appended to the fixed set, so Tag, LocalStatus and
                // LastUpdateTime are always written together with them.
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is taken for the whole batch, so every edited row gets the same
                // LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;

                int __TaskTotalCount = aSelectedUuid.Count;
                int __TaskCurrentCount = 0;
                bool __TaskResult = true;

                var __ReaderTaskSplit = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);

                // Workers share the single connection and transaction. There is no
                // degree-of-parallelism limit here, unlike the paste path.
                Parallel.ForEach(__ReaderTaskSplit, aIDS =>
                {
                    if (!__TaskResult || aComm.IsCancel)
                    {
                        return;
                    }

                    string _Sql = null;

                    foreach (long _ID in aIDS)
                    {
                        if (!__TaskResult || aComm.IsCancel)
                        {
                            return;
                        }

                        // Only the edited columns are selected. The fixed columns, such as
                        // LocalStatus, are still written by the update and take whatever the model
                        // holds.
                        var __Need = GetByIndex(_DBHelper.Conn, _ID);

                        // UUIDs with no row are skipped and add no progress.
                        if (__Need != null)
                        {
                            // Rows where no column changed are not written, but still count as one
                            // unit of progress.
                            if (URLEditFun(__Need, aData))
                            {
                                __Need.LastUpdateTime = _UpdateTime;
                                __Need.Tag = ETagType.Update;
                                var __Result = Update(_DBHelper.Conn, new List<SqlWhere>() { iDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorGoodsCardSubChain.UUID), _ID) }, new List<MSeniorGoodsCardSubChain>() { __Need }, _UpdateColumns.ToArray());

                                Interlocked.Add(ref __TaskCurrentCount, __Result);
                            }
                            else
                            {
                                Interlocked.Add(ref __TaskCurrentCount, 1);
                            }
                        }
                    }
                });

                // Cancellation rolls back every row already updated, so a cancelled edit changes
                // nothing. The tree status is never published in that case.
                if (aComm.IsCancel || !__TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception exception)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Returns true if any column was changed. An exception is logged and the changes made
        /// before it are kept, so a row can come back partly edited.
        /// </summary>
        public static bool URLEditFun(MSeniorGoodsCardSubChain aSource, URLEditModel aModel)
        {
            bool _Result = false;

            try
            {
                // Only the four URL columns are handled. Other names in Coloums are ignored here
                // but are still written by URLEdit.
                foreach (string _Col in aModel.Coloums)
                {
                    switch (_Col)
                    {
                        case nameof(JW_SeniorGoodsCardSubChain.ShowUrl):
                            // With IsSkipNull set, a null or empty value is left untouched. Here
                            // continue moves on to the next column, not out of the switch.
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                            {
                                continue;
                            }

                             // ShowUrl uses the plain edit. The other three columns use the
                             // HTTP-aware variant.
                             var _Temp1 = URLEditHelper.URLEdit(aSource.ShowUrl,aModel);

                            if (_Temp1.Result)
                            {
                                aSource.ShowUrl = _Temp1.NewValue;
                                _Result = true;
                            }
                            break;

                        case nameof(JW_SeniorGoodsCardSubChain.TargetUrl):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                            {
                                continue;
                            }

                             var _Temp2 = URLEditHelper.URLEditHttp(aSource.TargetUrl,aModel);

                            if (_Temp2.Result)
                            {
                                aSource.TargetUrl = _Temp2.NewValue;
                                _Result = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSubChain.ProUrl1):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ProUrl1))
                            {
                                continue;
                            }

                            var _Temp3 = URLEditHelper.URLEditHttp(aSource.ProUrl1,aModel);

                            if (_Temp3.Result)
                            {
                                aSource.ProUrl1 = _Temp3.NewValue;
                                _Result = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSubChain.ProUrl2):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ProUrl2))
                            {
                                continue;
                            }
                            var _Temp4 = URLEditHelper.URLEditHttp(aSource.ProUrl2,aModel);
                            if (_Temp4.Result)
                            {
                                aSource.ProUrl2 = _Temp4.NewValue;
                                _Result = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
            }
            return _Result;
        }
        #endregion
    }
}
