using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.BLL.Validate.Template;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Prilarix;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    ///數據庫表JW_SeniorHeaderAtlas的业务逻辑组件类
    /// 功能：基類的所有的操作
    /// </summary>
    public partial class BSeniorHeaderAtlas 
    {
        /// <summary>
        ///  规则验证
        /// </summary>
        /// <returns></returns>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorHeaderAtlas aItem, List<String> aColumns, Boolean aValidAll)
        {
            var ValidationResultList = new List<ValidResult>();

            try
            {
                // When validation is switched off globally, an empty list is returned, which
                // callers see the same as "no findings".
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                if (aItem == null||aItem.Tag == ETagType.Delete)
                {
                    return ValidationResultList;
                }
                if (aColumns == null || aColumns.Count == 0)
                {
                    // With no columns given, the full default list is used, but only Title has a
                    // case below. The other columns produce no result.
                    aColumns = new List<String>() { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Title, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.DescText, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID };
                }
                Boolean needBreak = false;
                Parallel.ForEach(aColumns, (column) =>
                {
                    if (needBreak)
                    {
                        return;
                    }
                    try
                    {
                        ValidResult ValidationResult = null;
                        switch (column)
                        {
                            case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Title:
                                //标 题 0 - 255
                                ValidationResult = SeniorHeaderAtlasValidate.Validate(aKey, aItem.Title,Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Title);
                                break;
                        }

                        // Only an error is kept, under its column, as the callers read each result as
                        // one failing column.
                        if (ValidationResult != null && ValidationResult.IsError)
                        {
                            ValidationResult.ColumnName = column;
                            ValidationResultList.Add(ValidationResult);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The logging call is started asynchronously so a failing column does not
                        // hold up the other parallel validations.
                        new Action(() => { App.Logging.LogContext.GetLogger().Print.Error(ex); }).BeginInvoke(null, null);
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return ValidationResultList;
        }
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
            return;
        }
#if HEADERATLAS_TAGEMUM_GRIDINDEX
        // ConflictValid (SeniorValidateNetwork), UpdateDefaultTag (Tool.SqlFactory, SelectBuilder, Resource), EditPause,
        // EditDefault, AddTrackPara and DelTrackPara (TagEmum/TagColum/TempID columns, UpdateTime standing only as
        // LastUpdateTime; ReselectJoin/ReselectEditorTemp, SeniorValidateNetwork.WriteChangedEventArgsList, AP1,
        // BByPassBasePamaConfig) and
        // ChangeTrackParaDomain (BaseFuncHelper.ChangeUrlDoMain) rest on columns and types no part holds; the
        // AddTrackPara/DelTrackPara that stand are BSeniorHeaderAtlas.TrackPara.cs.
        /// <summary>
        ///  规则验证
        /// </summary>
        /// <returns></returns>
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                // A null or empty parent list returns without touching the connection.
                if (aParentUuids == null||aParentUuids.Count==0)
                {
                    return;
                }
                Parallel.ForEach(aParentUuids, (parent) =>
                {
                    SeniorValidateNetwork.Find(aConn, parent);
                });

            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 更新默认类型
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                // Ids are split into chunks of EditorConfig.TaskCount, and each chunk runs its
                // command on the shared connection.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), (splitUuids) =>
                {
                    if (splitUuids == null || splitUuids.Count == 0)
                    {
                        return;
                    }
                    DbCommand comm = Tool.SqlFactory.Instance.GetDbCommand(aConn);
                    using (comm)
                    {
                        comm.Connection = aConn;

                        var builder = new SelectBuilder();
                        //构建 WITH AS
                        var buildWithSubQuery = builder.BuildWithSql(aConn.Database);

                        //获取当前树表状态编码
                        comm.CommandText = Resource.SELECTJW_SeniorHeaderAtlasUpdateDefaulTag;
                        builder.BuildSql(ref comm, buildWithSubQuery);
                        comm.ExecuteNonQuery();
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 编辑暂存
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static Boolean EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            // The transaction is opened before the try block, so every exit path below, including
            // the early cancel return, still reaches ReleaseWriter in the finally block.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = CN.TagEmum,TableName = JW_SeniorHeaderAtlas.TableName},
                };
                var _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Pause, CN.TagEmum, CN.UpdateTime };

                var _UpdateTime = DateTime.Now;

                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (communlist) =>
                {
                    if (communlist.Count == 0)
                    {
                        return;
                    }
                    // The counter adds item counts, not chunk counts. With 250 items and chunks of
                    // 100, the message shows 100, then 200, then 250 against a total of 250.
                    Interlocked.Add(ref _TaskCurrentCount, communlist.Count);
                    aComm.Message = string.Format("共[{0}]轮，当前第[{1}]轮", _TaskTotalCount, _TaskCurrentCount) + "正在读取数据";
                    MSeniorHeaderAtlas data;
                    long uuid;
                    if (_DBHelper.ReselectJoin(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, communlist, out var result, _SelectColumns) != null)
                    {
                        foreach (var row in result)
                        {
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            data = new MSeniorHeaderAtlas(row);
                            uuid = row.CInt64(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID);
                            if (data.Tag != ETagType.Delete)
                            {
                                if (EPause.pause == aData)
                                {
                                    data.TagEmum = ETagEmum.Suspend;
                                    data.TagColum = EColumn.Default;
                                    data.Pause = true;
                                }
                                else
                                {
                                    // Resuming only moves Suspend to ReModi. Any other state, such
                                    // as an existing validation error, is kept and only the Pause
                                    // flag is cleared.
                                    if (data.TagEmum == ETagEmum.Suspend)
                                    {
                                        data.TagEmum = ETagEmum.ReModi;
                                        data.TagColum = EColumn.Default;
                                    }
                                    data.Pause = false;
                                }
                                data.UpdateTime = _UpdateTime;


                                // The tree status hold is checked per row. If it is refused, the
                                // whole operation is cancelled instead of the row being skipped,
                                // so the rollback below undoes earlier chunks as well.
                                var hold = _TreeStatus.Max(uuid, CN.SeniorHeaderAtlas);
                                if (hold.Result)
                                {
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (!_DBHelper.ReplacePrimaryWithoutTransaction(aComm.Message, data, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, uuid, false, _UpdateColumns))
                                    {
                                        _TaskResult = false;
                                    }
                                }
                                else
                                {
                                    aComm.IsCancel = true;
                                    App.Logging.LogContext.GetLogger().Print.Error($"因树表相关影响无法Save Uuid=[{uuid}]");
                                }
                            }
                        }
                    }
                    else
                    {
                        aComm.IsCancel = true;
                        return;
                    }
                });
                // A single cancelled chunk, failed row write or refused tree hold rolls back the
                // whole selection. Rows are never partly paused.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database commits first and the tree status after it, so tree status is only
                // committed once the row changes are durable.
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
       
        
        public static Boolean EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = CN.TagEmum,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = CN.TagColum,TableName = JW_SeniorHeaderAtlas.TableName},
                };
                // aColumn is both the written column and the validated column. It must be a real
                // column name, because it goes into the update list unchanged.
                var _UpdateColumns = new List<string> { aColumn, CN.TagEmum, CN.TagColum, CN.UpdateTime };

                var ValidColumn = aColumn;
                // The new value is validated once, before the loop. Every selected row then gets
                // the same error code and column, or none.
                var intres = Editor.BLL.Validate.Template.SeniorHeaderAtlasValidate.Validate(aKey, aData, aColumn);
                LocalStatusModel _ErrorModel = null;
                if (intres.IsError)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = intres.ErrorCode;
                }

                var _UpdateTime = DateTime.Now;

                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (communlist) =>
                {
                    if (communlist.Count == 0)
                    {
                        return;
                    }
                    Interlocked.Add(ref _TaskCurrentCount, communlist.Count);
                    aComm.Message = string.Format("共[{0}]轮，当前第[{1}]轮", _TaskTotalCount, _TaskCurrentCount) + "正在读取数据";
                    MSeniorHeaderAtlas data;
                    long uuid;
                    if (_DBHelper.ReselectJoin(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, communlist, out var result, _SelectColumns) != null)
                    {
                        foreach (var row in result)
                        {
                            if (aComm.IsCancel)
                            {
                                return;
                            }
                            data = new MSeniorHeaderAtlas(row);
                            uuid = row.CInt64(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID);
                            if (data.Tag != ETagType.Delete)
                            {
                                if (_ErrorModel != null)
                                {
                                    data.TagEmum = _ErrorModel.ErrorCode;
                                    data.TagColum = _ErrorModel.ColumnName;
                                }
                                else
                                {
                                    // A valid edit on a suspended row marks it ReModi. An error
                                    // state from an earlier edit is left as it is.
                                    if (data.TagEmum == ETagEmum.Suspend)
                                    {
                                        data.TagEmum = ETagEmum.ReModi;
                                        data.TagColum = EColumn.Default;
                                    }
                                }
                                data.UpdateTime = _UpdateTime;

                                var hold = _TreeStatus.Max(uuid, CN.SeniorHeaderAtlas);
                                if (hold.Result)
                                {
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (!_DBHelper.ReplacePrimaryWithoutTransaction(aComm.Message, data, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, uuid, false, _UpdateColumns))
                                    {
                                        _TaskResult = false;
                                    }
                                }
                                else
                                {
                                    aComm.IsCancel = true;
                                    App.Logging.LogContext.GetLogger().Print.Error($"因树表相关影响无法Save Uuid=[{uuid}]");
                                }
                            }
                        }
                    }
                    else
                    {
                        aComm.IsCancel = true;
                        return;
                    }
                });
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }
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
        /// <summary>
        /// 添加跟踪参数
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        public static Boolean AddTrackPara(TaskCommand aCommand,DBKey aKey, List<long> aUUIDs)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumn = new SqlColumn[] {
                    new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = CN.TempID,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = CN.TagEmum,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = CN.TagColum,TableName = JW_SeniorHeaderAtlas.TableName}, };
                var _UpdateColumn = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl, CN.TagEmum, CN.TagColum, CN.UpdateTime };
                var _ValidColumns = new List<string> { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl };
                
                string reportDomain;
                // Only the first allowed domain is used. An empty domain list throws here, and the
                // catch block rolls the transaction back.
                reportDomain = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // The tracking query is built from the configured template with the database key
                // filled in.
                var _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                var _UpdateTime = DateTime.Now;
                var _TaskTotalCount = aUUIDs.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount),new ParallelOptions() { MaxDegreeOfParallelism=8},(communlist) =>
                {
                    if (communlist.Count == 0)
                    {
                        return;
                    }
                    Interlocked.Add(ref _TaskCurrentCount, communlist.Count);
                    aCommand.Message = string.Format("共[{0}]轮，当前第[{1}]轮", _TaskTotalCount, _TaskCurrentCount) + "正在读取数据";
                    PSeniorHeaderAtlasAddTrackPara param;
                    if (_DBHelper.ReselectEditorTemp(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, communlist, _SelectColumn, out var result) != null)
                    {
                        List<PropertyChangedEventArgs> ChangedEventList = null;
                        foreach (var row in result)
                        {
                            param = new PSeniorHeaderAtlasAddTrackPara();
                            param.rootKey = aKey;
                            param.rootUUID = row.CInt64(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID);
                            param.rootTempID = row.CInt32(CN.TempID);
                            param.rootTag = EnumHelper.GetNoneAlpha(row.CString(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag));
                            param.rootTagEmum = EnumHelper.GetNoneAlpha(row.CString(CN.TagEmum));

                            // Only rows whose target link is blank get the tracking link. The link
                            // ends in "nodeId=" with no value, and rows that already have a link
                            // are left untouched.
                            if(string.IsNullOrWhiteSpace(row.CString(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl)))
                            {
                                ChangedEventList = new List<PropertyChangedEventArgs>() {
                                    new PropertyChangedEventArgs()
                                    {
                                        Name = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl,
                                        Newvalue = reportDomain + "?" + _Para + "&nodeId=",
                                        OldValue = row.CString(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl)
                                    }
                                };
                                // Changes go through the change-event writer rather than a direct
                                // replace, so _UpdateColumn and _ValidColumns are not used on this
                                // path.
                                SeniorValidateNetwork.WriteChangedEventArgsList(_DBHelper.Conn,param.rootUUID, param.rootTag, param.rootTagEmum, param.rootTempID, ChangedEventList);
                            }
                        }
                    }
                });

                if (aCommand.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorHeaderAtlas AddTrackPara:", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        ///  修正跟踪参数中的接收域名
        /// </summary>
        /// <param name="a"></param>
        /// <param name="aColumns"></param>
        /// <param name="aDomain"></param>
        /// <returns></returns>
        static Boolean ChangeTrackParaDomain(MSeniorHeaderAtlas a,List<String> aColumns,String aDomain)
        {
            try
            {
                var haschanged = false;
                if (a == null)
                {
                    return false;
                }
                // A null aColumns throws here. The catch block turns that into false, as if
                // nothing changed.
                foreach (var column in aColumns)
                {
                    if (column is null)
                    {
                        continue;
                    }
                    // Only TargetUrl is rewritten. The result is true if the helper reported a
                    // change for it.
                    if (column == Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl)
                    {
                        var UrlRes = Editor.BLL.Utils.BaseNodeRules.BaseFuncHelper.ChangeUrlDoMain(a.TargetUrl, aDomain);
                        if (UrlRes.Result)
                        {
                            a.TargetUrl = UrlRes.NewValue;
                            haschanged = true;
                        }
                    }
                }
                return haschanged;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorHeaderAtlas.ChangeTrackPara:", ex);
                return false;
            }
        }
        /// <summary>
        /// 删除跟踪参数 
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        public static Boolean DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumn = new SqlColumn[] {
                    new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = CN.TagEmum,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = CN.TagColum,TableName = JW_SeniorHeaderAtlas.TableName}, };
                var _UpdateColumn = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl, CN.TagEmum, CN.TagColum, CN.UpdateTime };
                var _ValidColumns = new List<string> { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl };
                var _UpdateTime = DateTime.Now;

                var _TaskTotalCount = aUUIDs.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, (communlist) =>
                {
                    if (communlist.Count == 0)
                    {
                        return;
                    }
                    Interlocked.Add(ref _TaskCurrentCount, communlist.Count);
                    aCommand.Message = string.Format("共[{0}]轮，当前第[{1}]轮", _TaskTotalCount, _TaskCurrentCount) + "正在读取数据";
                    PSeniorHeaderAtlasDelDelTrackPara param;
                    if (_DBHelper.ReselectEditorTemp(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, communlist, _SelectColumn, out var result) != null)
                    {
                        List<PropertyChangedEventArgs> ChangedEventList = null;
                        foreach (var row in result)
                        {
                            param = new PSeniorHeaderAtlasDelDelTrackPara();
                            param.rootKey = aKey;
                            param.rootUUID = row.CInt64(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID);
                            // TempID is not in _SelectColumn for this method, so this reads
                            // whatever the row returns for that name.
                            param.rootTempID = row.CInt32(CN.TempID);
                            param.rootTag = EnumHelper.GetNoneAlpha(row.CString(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag));
                            param.rootTagEmum = EnumHelper.GetNoneAlpha(row.CString(CN.TagEmum));

                            // The parameter is removed whatever its current value is. nodeId
                            // receives the node id that was read out but is not used here.
                            var targetURL = AP1.GetIncompleteParamValue(aKey.Key, row.CString(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl), out string nodeId); //这里删除的时候忽略v的值进行删除

                            var wrsl = BByPassBasePamaConfig.Find(aKey);
                            // When the bypass config is enabled with DelAp2 set to "Y", a link
                            // that starts with one of the listed redirect hosts, with or without
                            // the scheme, is cleared completely.
                            if (wrsl.Status == EServerStatus.Enable && wrsl.Item.DelAp2 == "Y")
                            {
                                if (targetURL.StartsWith("https://www.redir.tracker-one.example/", StringComparison.OrdinalIgnoreCase) || targetURL.StartsWith("https://www.redir.tracker-two.example/", StringComparison.OrdinalIgnoreCase) ||
                               targetURL.StartsWith("redir.tracker-two.example/", StringComparison.OrdinalIgnoreCase) || targetURL.StartsWith("redir.tracker-one.example/", StringComparison.OrdinalIgnoreCase))
                                {
                                    targetURL = "";
                                }
                            }

                            // A link that is blank after stripping, including the cleared redirect
                            // links above, is not written. That row keeps its old value.
                            if (!string.IsNullOrWhiteSpace(targetURL))
                            {
                                ChangedEventList = new List<PropertyChangedEventArgs>() {
                                    new PropertyChangedEventArgs()
                                    {
                                        Name = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl,
                                        Newvalue = targetURL,

                                        OldValue = row.CString(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl)
                                    }
                                };
                                SeniorValidateNetwork.WriteChangedEventArgsList(_DBHelper.Conn, param.rootUUID, param.rootTag, param.rootTagEmum, param.rootTempID, ChangedEventList);
                            }
                        }
                    }
                });

                if (aCommand.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorHeaderAtlas DelTrackPara:", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        /// <summary>
        /// 修正跟踪参数中http/https及域名
        /// </summary>
        /// <param name="a"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        static Boolean ChangeTrackPara(MSeniorHeaderAtlas a, List<String> aColumns)
        {
            try
            {
                var haschanged = false;
                if (a == null)
                {
                    return false;
                }
                foreach (var column in aColumns)
                {
                    if (column is null)
                    {
                        continue;
                    }
                    // Same contract as the domain change above, but query parameters are removed
                    // from TargetUrl instead of the domain being replaced.
                    if (column == Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl)
                    {
                        var UrlRes = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(a.TargetUrl);
                        if (UrlRes.Result)
                        {
                            a.TargetUrl = UrlRes.NewValue;
                            haschanged = true;
                        }
                    }
                }
                return haschanged;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorHeaderAtlas.ChangeTrackPara:", ex);
                return false;
            }
        }

        #region 增，删，复，修...做准备数据
#if HEADERATLAS_TAGEMUM_GRIDINDEX
        // Add and Restore rest on columns no part holds (TagEmum/ETagEmum, TagColum, GridIndex, TempID, DelTime on the
        // model (UpdateTime stands only as LastUpdateTime); FirstIndex/LastIndex/ChildCount/Author on the group) and on another data layer
        // (DBHelper.Reselect*/Replace*WithoutTransaction, MTreeEditStatus, EColumn, ENodeType); nothing calls them.
        /// <summary>
        /// 添加一条新的记录
        /// </summary>
        public static Boolean Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorHeaderAtlas aData)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                //父亲不允许选多个.
                SqlColumn[] _ParentSelectColumns = new SqlColumn[]
                {
                        new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID,TableName = JW_Group.TableName},
                        new SqlColumn{ColumnName = CN.TempID,TableName = JW_Group.TableName},
                        new SqlColumn{ColumnName = CN.SeqNum,TableName = JW_Group.TableName},
                        new SqlColumn{ColumnName = CN.GridIndex,TableName = JW_Group.TableName},
                };
                var _TaskTotalCount = aParents.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), (communlist) =>
                {
                    if (_DBHelper.ReselectJoin(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, communlist, out var result, _ParentSelectColumns) != null)
                    {
                        //查询出来的上级，
                        MSeniorHeaderAtlas item;
                        MGroup p, parent;
                        long rootUuid;
                        foreach (var row in result)
                        {
                            parent = new MGroup(row);

                            // Each parent gets its own copy of the template item, with a new
                            // TempID and UUID. Adding under three groups creates three separate
                            // rows.
                            item = new MSeniorHeaderAtlas(aData.ToEntityArray());
                            // Empty values are normalised before the ids and parent are set, so
                            // those assignments are not overwritten.
                            item.SetEmptyValue();

                            item.TempID = _DBHelper.NewTempID();
                            item.UUID = _DBHelper.NewUUID();
                            item.ParentUUID = parent.UUID;

                            // The new item takes its author from the parent group.
                            item.AddInit(parent.Author);

                            p = parent;

                            //检查树表信息是否可用
                            var hold = _TreeStatus.Max(parent.UUID, CN.SeniorHeaderAtlas);
                            rootUuid = _DBHelper.CheckState(parent, ENodeType.Group);

                            #region 根据属性构建数据
                            parent.ChildCount++;

                            

                            // If the parent's state enum counts as neither deleted nor paused, the
                            // parent becomes Mod. Otherwise it becomes Add, and its state enum is
                            // then adjusted by SetEPAndEMT.
                            parent.Tag = CheckProperty.NotDelAndNotPauseFromEnum(parent.TagEmum) ? ETagType.Update : ETagType.Add;
                            parent.TagEmum = CheckProperty.SetEPAndEMT(parent.TagEmum);
                            // A parent without FirstIndex has no children placed yet, so the grid
                            // range starts at 0.
                            if (CheckProperty.IsNullOrEmpty(parent.FirstIndex))
                            {
                                //这里父亲一定不是根节点
                                parent.GridIndex = 0;
                                parent.FirstIndex = 0;
                                MSeniorHeaderAtlas d = new MSeniorHeaderAtlas(aKey);
                                var r = _DBHelper.SelectByUUID(d, parent.GridIndex);
                                // If a row already exists at grid index 0, the new item goes to
                                // index 1 and the parent's GridIndex moves with it. Otherwise the
                                // item takes index 0.
                                if (r.Result && r.Data.CheckExistOne())
                                {
                                    parent.GridIndex += 1;
                                }
                                else
                                {
                                    item.GridIndex = 0;
                                }
                                item.GridIndex = parent.GridIndex;
                            }
                            else
                            {
                                //遍历下所有子节结点
                                item.GridIndex = parent.FirstIndex;
                                // When children already exist, this finds the largest grid index
                                // among siblings whose SeqNum is at most the parent's SeqNum,
                                // starting from FirstIndex, and the item is placed one after it.
                                // For example, FirstIndex 3 with siblings at 5 and 7 gives the
                                // item index 8.
                                if (_DBHelper.ReselectJoin(new SqlQueryFilter()
                                {
                                    OrderWord = () => { return CN.Table1 + CN._ + CN.SeqNum + CN.Desc; },
                                    MaxFields = 0,
                                    Script = () =>
                                    {
                                        string w = new SqlWordEncoder(CN.Table1)
                                        .And().Append(CN.Table1 + CN._ + CN.SeqNum).Append(CN.LessThanOrEqual + parent.SeqNum)
                                        .ToString();
                                        return w;
                                    }
                                }, CN.ParentUUID, parent.UUID, out var result2, new SqlColumn[] { new SqlColumn { TableName = CN.SeniorHeaderAtlas, ColumnName = CN.GridIndex } }) != null)
                                {
                                    foreach (var row2 in result2)
                                    {
                                        if (row2.CInt32(CN.GridIndex) > item.GridIndex)
                                        {
                                            item.GridIndex = row2.CInt32(CN.GridIndex);
                                        }
                                    }
                                }
                                item.GridIndex += 1;

                                // The parent's index range grows to cover the new item: LastIndex
                                // if it lands past the end, GridIndex if it lands before the
                                // start. A position inside the range needs no change.
                                if (item.GridIndex > parent.LastIndex)
                                {
                                    parent.LastIndex = item.GridIndex;
                                }
                                else if (item.GridIndex < parent.GridIndex)
                                {
                                    parent.GridIndex = item.GridIndex;
                                }
                                else
                                {
                                    //在何地方介入的不用处理
                                }
                            }
                            #endregion

                            #region 保存数据
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (!_DBHelper.AddWithoutTransaction(aComm.Message, item))
                                {
                                    _TaskResult = false;
                                }

                                // A failed grid placement cancels the whole add, so every parent
                                // in the batch is rolled back.
                                if (_GridAgent.AddBySeq(item, out var newdata) == false || aComm.IsCancel)
                                {
                                    aComm.IsCancel = true;
                                    return;
                                }

                                if (!_DBHelper.ReplaceWithoutTransaction(aComm.Message, parent))
                                {
                                    _TaskResult = false;
                                }
                            }
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                _DBHelper.Computer(CN.SeniorHeaderAtlas);
                            }
                            {
                                // The parent's tree status is set to the held value plus one and
                                // marked as edited by this item type. This relies on the hold
                                // taken before the index work.
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                //hold checked by first validate

                                if (!_TreeStatus.Replace(new MTreeEditStatus { UUID = parent.UUID, NodeType = ENodeType.Group, TreeStatus = hold.Data + 1, TreeEditStatus = ENodeType.SeniorHeaderAtlas }))
                                {
                                    _TaskResult = false;
                                }
                            }
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                // p refers to the same object as parent. It is written again only
                                // when the parent is not the root returned by CheckState.
                                if (p.UUID != rootUuid)
                                {
                                    if (!_DBHelper.ReplaceWithoutTransaction(aComm.Message, p))
                                    {
                                        _TaskResult = false;
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        aComm.IsCancel = true;
                        return;
                    }
                });

                // The database, grid and tree status commit in that order, and only after every
                // parent succeeded.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _GridAgent.Commit();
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
        /// <summary>
        /// 还原数据
        /// </summary>
        public static Boolean Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                //预先存下一个parent着色
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {   new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn{ColumnName = CN.TagEmum,TableName = JW_SeniorHeaderAtlas.TableName},
                };
                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _TaskTotalCount = aSelectUuids.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (communlist) =>
                {
                    MSeniorHeaderAtlas data;
                    MTreeEditStatus edit;
                    long uuid;
                    if (_DBHelper.ReselectBase(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, communlist, out var result, _SelectColumns) != null)
                    {
                        foreach (var row in result)
                        {
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            data = new MSeniorHeaderAtlas(row);
                            uuid = row.CInt64(Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID);
                            // Only deleted rows are restored. Rows in any other state are passed
                            // over without being counted as failures.
                            if (data.Tag == ETagType.Delete)
                            {
                                // A row edited after it was deleted comes back as Add. Otherwise
                                // it returns to Normal, and in both cases its error state is
                                // cleared.
                                if (data.UpdateTime > data.DelTime)
                                {
                                    data.Tag = ETagType.Add;
                                }
                                else
                                {
                                    data.Tag = ETagType.Default;
                                }
                                data.TagEmum = ETagEmum.Normal;
                                data.TagColum = EColumn.Default;
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (!_DBHelper.ReplaceWithoutTransaction(aComm.Message, data))
                                {
                                    _TaskResult = false;
                                }

                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                edit = new MTreeEditStatus(row);
                                // Only the first restored child of each parent is recorded. The
                                // keys are used later to re-check each parent group once.
                                if (_ParentDic.ContainsKey(edit.ParentUUID) == false)
                                    _ParentDic.TryAdd(edit.ParentUUID, edit.UUID);

                                if (_TaskResult == false)
                                {
                                    break;
                                }
                                // The restored row is placed back into the grid index from the
                                // same row data.
                                _TaskResult = _GridAgent.Add(edit, out data);
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                            }
                            if (_TaskResult == false)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        aComm.IsCancel = true;
                        return;
                    }
                });

                // The repeat check runs before the commit or rollback decision, on the same
                // connection, and only when restores happened and the check is enabled.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    //再统一着色
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // Any cancel or failure in a chunk undoes every restore in the selection.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _GridAgent.Commit();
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
        #endregion
    }
}
