using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Bll.Validate.Template;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 资产巡检
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        /// <summary>
        /// 根据条件查找-完整-分页-排序
        /// </summary>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aWheres">条件,为空时查询所有</param>
        /// <param name="aRecordReportFilter">查询报表时段</param>
        /// <param name="aSorts">排序, 为空时按主键排序</param>
        /// <param name="aGroups">分组, 为空时不分组</param>
        /// <param name="aColumns">返回列,为null时返回全部</param>
        public static List<MSeniorHotspotGuide> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var aList = new List<MSeniorHotspotGuide>();
                //define
                var _DBHelper = new DBHelper(aKey);
                //using
                using (var _Cmd = IDB.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (var _Read = IDB.ExecuteReader(_Cmd))
                    {
                        // When the reader is null the method returns an empty list, not null.
                        if (_Read != null)
                        {
                            while (_Read.Read())
                            {
                                var _Item = new MSeniorHotspotGuide();
                                // ReaderToModel fills the record's own columns. The joined plan
                                // (P), group (G) and report (R) columns are read by name below. A
                                // DBNull value leaves the model default in place.
                                ReaderToModel(_Read, _Item, aColumns);
                                //复杂类型赋值
                                object vObj = null;
                                vObj = _Read["PName"];
                                if (vObj != DBNull.Value) { _Item.PName = vObj.ToString(); }
                                vObj = _Read["PPause"];
                                // Pause and online-status values are read as short and then cast
                                // to the enum. A stored number with no enum member still casts,
                                // without an error.
                                if (vObj != DBNull.Value) { _Item.PPause = (EPause)MyConvert.ToShort(vObj); }
                                vObj = _Read["GName"];
                                if (vObj != DBNull.Value) { _Item.GName = vObj.ToString(); }
                                vObj = _Read["GPause"];
                                if (vObj != DBNull.Value) { _Item.GPause = (EPause)MyConvert.ToShort(vObj); }
                                vObj = _Read["PPlanOnlineStatus"];
                                if (vObj != DBNull.Value) { _Item.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(vObj); }
                                vObj = _Read["GGroupOnlineStatus"];
                                if (vObj != DBNull.Value) { _Item.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(vObj); }
                                vObj = _Read["RCtr"];
                                if (vObj != DBNull.Value) { _Item.RCtr = MyConvert.ToDouble(vObj); }
                                vObj = _Read["RImpression"];
                                // The direct cast needs the provider to return Int64. SQLite
                                // integer columns come back as Int64. Any other type throws, and
                                // the whole call then returns null.
                                if (vObj != DBNull.Value) { _Item.RImpression = (long)vObj; }
                                vObj = _Read["RClick"];
                                if (vObj != DBNull.Value) { _Item.RClick = (long)vObj; }
                                vObj = _Read["RCpc"];
                                if (vObj != DBNull.Value) { _Item.RCpc = MyConvert.ToDouble(vObj); }
                                vObj = _Read["RCost"];
                                if (vObj != DBNull.Value) { _Item.RCost = MyConvert.ToDouble(vObj); }
                                // View values are derived from the fields above, so this call must
                                // come after every assignment.
                                _Item.SetViewValue();
                                aList.Add(_Item);
                            }
                        }
                    }
                }
                //return
                return aList;
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and null is returned. Callers must tell null
                // (failure) apart from an empty list (no rows).
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据多个UUID查询
        /// </summary>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aUUIDs">UUID集合</param>
        /// <param name="aRecordReportFilter">查询报表时段</param>
        /// <param name="aColumns">返回列,为null时返回全部</param>
        public static List<MSeniorHotspotGuide> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty id list gives an empty list rather than null, so null from this
                // method always means an exception was logged.
                if (aUUIDs == null || aUUIDs.Count == 0) { return new List<MSeniorHotspotGuide>(); }
                //define
                var _Wheres = new List<SqlWhere>();
                //where
                if (aUUIDs.Count == 1)
                {
                    SqlWhere _Where = IDB.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aUUIDs[0]);
                    _Wheres.Add(_Where);
                }
                else
                {
                    SqlWhere _Where = IDB.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aUUIDs);
                    _Wheres.Add(_Where);
                }
                //取值
                return GetListFull(aKey, _Wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据条件查找-分页-排序-分组
        /// </summary>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aWheres">条件,为空时查询所有</param>
        /// <param name="aSorts">排序, 为空时按主键排序</param>
        /// <param name="aGroups">分组, 为空时不分组</param>
        /// <param name="aCallback">方法回调</param>
        /// <param name="aColumns">返回列,为null时返回全部</param>
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var _DBHelper = new DBHelper(aKey);
                // The callback receives the reader. Errors from building or running the command
                // are only logged, and the callback may then never be called.
                GetDataReader(IDB.GetSelectCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns), aCallback);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 根据条件查找-分页-排序-分组-并集
        /// </summary>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aWheres">条件,为空时查询所有</param>
        /// <param name="aSorts">排序, 为空时按主键排序</param>
        /// <param name="aGroups">分组, 为空时不分组</param>
        /// <param name="aCallback">方法回调</param>
        /// <param name="aColumns">返回列,为null时返回全部</param>
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var _DBHelper = new DBHelper(aKey);
                GetDataReader(IDB.GetSelectUnionCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns), aCallback);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 根据条件查找-完整-分页-排序-分组
        /// </summary>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aWheres">条件,为空时查询所有</param>
        /// <param name="aRecordReportFilter">查询报表时段</param>
        /// <param name="aSorts">排序, 为空时按主键排序</param>
        /// <param name="aGroups">分组, 为空时不分组</param>
        /// <param name="aCallback">方法回调</param>
        /// <param name="aColumns">返回列,为null时返回全部</param>
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var _DBHelper = new DBHelper(aKey);
                GetDataReader(IDB.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns), aCallback);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据主索引查询
        /// </summary>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aUUID">索引全局唯一标识码</param>
        /// <param name="aColumns">返回列,为null时返回全部</param>
        public static MSeniorHotspotGuide GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                var _DBHelper = new DBHelper(aKey);
                return GetByIndex(_DBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 设置新增默认值,包括主键索引
        /// </summary>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aSource">新对象</param>
        public static void SetAddDefault(DBKey aKey, MSeniorHotspotGuide aSource)
        {
            try
            {
                if (aSource == null) { return; }
                // A null source is ignored. Defaults, including the primary key, are set by
                // SetAddDefaultBase.
                SetAddDefaultBase(aKey, aSource);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 指定字段是否重复需要验证
        /// </summary>
        /// <param name="aColumns">字段</param>
        public static bool NeedRepeat(List<string> aColumns)
        {
            // Returning false means no field of this type is checked for duplicates.
            return false;
        }
        /// <summary>
        /// 设置是否重复值
        /// </summary>
        /// <param name="aSource">新值</param>
        public static void UpdateRepeat(MSeniorHotspotGuide aSource)
        {
        }

        /// <summary>
        /// 修改时验证
        /// </summary>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aItem">资产巡检</param>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorHotspotGuide aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }
#if BSENIORHOTSPOTGUIDE_ASSETINSPECTION
        // Written for another product's table (资产巡检, asset inspection): it checks Name and ParentUUID columns
        // (MSeniorHotspotGuide.FN_Name/FN_ParentUUID) that no hotspot-guide table holds, through ValidResult.Success/
        // ColumnCode/ColumnRemark and EErrorDefine, which no part holds; the written ToValid in
        // BSeniorHotspotGuide.Validate.cs checks this table's columns.
        /// <summary>
        /// 修改时验证
        /// </summary>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aItem">资产巡检</param>
        /// <param name="aColumns">验证字段</param>
        /// <param name="aValidAll">验证标记</param>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorHotspotGuide aItem, List<string> aColumns, bool aValidAll)
        {
            var ValidationResultList = new List<ValidResult>();
            try
            {
                //忽略验证
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                //已删除的不需要修改
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    // Deleted items are not validated, because they will not be modified.
                    return ValidationResultList;
                }
                //默认验证字段
                if (aColumns == null || aColumns.Count == 0)
                {
                    // This default list must stay in step with the accepted set checked inside the
                    // loop. A name missing from that set would be skipped or would stop
                    // validation.
                    aColumns = new List<string>() { Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID
                        , MSeniorHotspotGuide.FN_Name
                        , Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Pause
                        , MSeniorHotspotGuide.FN_ParentUUID
                        , Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.OnlineStatus
                        , "PName"
                        , "PPause"
                        , "PPlanOnlineStatus"
                        , "GName"
                        , "GPause"
                        , "GGroupOnlineStatus"
                        , "RCtr"
                        , "RImpression"
                        , "RClick"
                        , "RCpc"
                        , "RCost"
                    };
                }

                //验证
                var _NeedBreak = false;
                // Columns are validated in parallel. _NeedBreak is a shared stop flag checked
                // between steps, so once it is set the columns not yet started return at once.
                // Results land in the list in completion order, not in aColumns order.
                Parallel.ForEach(aColumns, (vColumn) =>
                {
                    //判断是否已取消
                    if (_NeedBreak)
                    {
                        return;
                    }


                    //非默认验证则跳过验证
                    if (vColumn != Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID
                        && vColumn != MSeniorHotspotGuide.FN_Name
                        && vColumn != Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Pause
                        && vColumn != MSeniorHotspotGuide.FN_ParentUUID
                        && vColumn != Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.OnlineStatus
                        && vColumn != "PName"
                        && vColumn != "PPause"
                        && vColumn != "PPlanOnlineStatus"
                        && vColumn != "GName"
                        && vColumn != "GPause"
                        && vColumn != "GGroupOnlineStatus"
                        && vColumn != "RCtr"
                        && vColumn != "RImpression"
                        && vColumn != "RClick"
                        && vColumn != "RCpc"
                        && vColumn != "RCost"
                       )
                    {
                        // A column outside the known set is skipped. When aValidAll is false it
                        // also stops every remaining column, so a partial column list ends early.
                        if (!aValidAll)
                        {
                            _NeedBreak = true;
                        }
                        return;
                    }

                    //判断是否已取消
                    if (_NeedBreak)
                    {
                        return;
                    }
                    var _MValid = SeniorHotspotGuideValidate.Validate(aKey, aItem, vColumn);
                    // A null result from the validator counts as success, so ColumnCode and
                    // ColumnRemark can still be set on it.
                    if (_MValid == null) { _MValid = ValidResult.Success; }
                    _MValid.ColumnCode = vColumn;
                    _MValid.ColumnRemark = "资产巡检";
                    //判断是否已取消
                    if (_NeedBreak)
                    {
                        return;
                    }
                    // When aValidAll is false only errors are kept, so an empty result means every
                    // checked column passed. When it is true, successes are returned as well.
                    if (_MValid.IsError || aValidAll)
                    {
                        // List<T> is not thread-safe, so every add from the parallel workers must
                        // hold this lock.
                        lock (ValidationResultList)
                        {
                            ValidationResultList.Add(_MValid);
                        }
                        if (_MValid.IsError)
                        {
                            // A duplicate-value error is recorded but does not stop the other
                            // columns. Any other error sets the stop flag.
                            if (_MValid.ErrorCode == EErrorDefine.DBHadRepeat)
                            {

                            }
                            else
                            {
                                _NeedBreak = true;
                                return;
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }
#endif

        /// <summary>
        /// 批量操作后重复性验证
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aParentUuids">错误节点的父节点UUID</param>
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

#if BSENIORHOTSPOTGUIDE_EDITORGLOBAL
        // Another data layer's conflict reset: EditorGlobal.GetInstance().Data.RemoveByParent over an EColumnName
        // table, which no part holds; nothing in the first commit calls it.
        /// <summary>
        /// 批量操作后关联性验证
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aParentUuids">错误节点的父节点UUID</param>
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                //忽略验证
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                // Nothing to do for a null or empty parent list.
                if (aParentUuids == null || aParentUuids.Count == 0) { return; }
                Parallel.ForEach(aParentUuids, (p) =>
                {
                    EditorGlobal.GetInstance().Data.RemoveByParent(EColumnName.编辑状态表, aParentUuids);
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        /// <summary>
        /// 批量修改时,需要修改默认值的修改
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        /// <param name="aIndexs">主键集合</param>
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0) { return; }
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), (p) =>
                {

                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

#if BSENIORHOTSPOTGUIDE_ASSETINSPECTION
        // Written for another product's table (资产巡检): EditPause and EditDefault read and write Name, ParentUUID
        // and InstructionCount columns (FN_Name/FN_ParentUUID/FN_InstructionCount) that no hotspot-guide table holds
        // and hand each chunk to three-argument EditPause/EditDefault workers that no piece holds; nothing calls them.
        /// <summary>
        /// 修改状态
        /// </summary>
        /// <param name="aComm">控制器</param>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aSelectedUuid">选择的UUID</param>
        /// <param name="aData">数据</param>
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            //事务
            var _DBHelper = new DBHelper(aKey);
            // The transaction starts before the try block, so the finally block always releases
            // the writer, including on an early cancel return.
            _DBHelper.BeginTransaction();
            //bll
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                //判断取消
                if (aComm.IsCancel) { return false; }
                //define
                var _SelectColumns = new SqlColumn[]{
                            new SqlColumn(){ ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID,TableName=JW_SeniorHotspotGuide.TableName  },
                            new SqlColumn(){ ColumnName=MSeniorHotspotGuide.FN_Name,TableName=JW_SeniorHotspotGuide.TableName  },
                            new SqlColumn(){ ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag,TableName=JW_SeniorHotspotGuide.TableName  }
                        };
                var _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Pause, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag, MSeniorHotspotGuide.FN_InstructionCount };
                // One timestamp is shared by the whole batch, so every record in it gets the same
                // time.
                var _UpdateTime = DateTime.Now;

                //执行
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                // The selected UUIDs are split into chunks of EditorConfig.TaskCount, and the
                // chunks run in parallel inside the single transaction opened above.
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (p) =>
                {
                    //执行
                    EditPause(aComm, p, aData);
                });
                //判断取消
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database commit comes before the tree edit-status commit. If the database
                // commit throws, the catch rolls back and the tree status is not committed.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception in any chunk ends up here and undoes the whole batch.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 修改字段
        /// </summary>
        /// <param name="aComm">控制器</param>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aSelectedUuid">选择的UUID</param>
        /// <param name="aData">数据</param>
        /// <param name="aColumn">属性</param>
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            //事务
            var _DBHelper = new DBHelper(aKey);
            // Same transaction pattern as EditPause: it begins outside the try, and the writer is
            // always released in finally.
            _DBHelper.BeginTransaction();
            //bll
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                //判断取消
                if (aComm.IsCancel) { return false; }
                //define
                var _SelectColumns = new SqlColumn[]{
                            new SqlColumn(){ ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID,TableName=JW_SeniorHotspotGuide.TableName  },
                            new SqlColumn(){ ColumnName=MSeniorHotspotGuide.FN_Name,TableName=JW_SeniorHotspotGuide.TableName  },
                            new SqlColumn(){ ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag,TableName=JW_SeniorHotspotGuide.TableName  },
                            new SqlColumn(){ ColumnName=MSeniorHotspotGuide.FN_ParentUUID,TableName=JW_SeniorHotspotGuide.TableName  }
                        };
                // The parent UUID is in the update set along with the edited column, the tag and
                // the instruction count.
                var _UpdateColumns = new List<string>() { aColumn, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag, MSeniorHotspotGuide.FN_ParentUUID,  MSeniorHotspotGuide.FN_InstructionCount };
                var ValidColumn = aColumn;
                //获取验证器验证问题
                var _MValid = SeniorHotspotGuideValidate.Validate(aKey, aData, aColumn);
                //执行,需要并行验证的先取消掉
                LocalStatusModel _ErrorModel = null;
                if (_MValid.IsError)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = _MValid.ErrorCode;
                }
                var _UpdateTime = DateTime.Now;
                //执行
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                // Each chunk of TaskCount UUIDs is written in parallel inside the one transaction,
                // so a failure in any chunk rolls back all of them.
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (p) => { EditDefault(aComm, p, aData); });
                //判断取消
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database is committed first, then the tree edit status.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
