/*
 * Runs batch text edits (replace, insert and delete) over SeniorGoodsWindow rows and reports
 * progress and counts through an AdvEditResult. Each edit has a Force method and a Fy method; a Fy
 * method hands the call to its Force twin when the requested style is the force style, and
 * otherwise uses the view and map UUID selections plus optional backup rows. Both kinds stage
 * UUIDs in a temporary table on the key's connection, count it, then pull UUID batches, read each
 * row, and apply a per-row edit function. Each changed row is re-validated, its LocalStatus and
 * Tag are set, it is written back, and it is recorded in tree status and, on the backup path, in
 * the grid index. The connection is closed in finally only when aInDB is false.
 */
#region 引用
using System;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;
using System.Collections.Generic;
using Editor.Domain.SQL.Enum;
using System.Data.Common;

using Pro.Common;
using System.Linq;
using Editor.Domain.Config;
using System.Text.RegularExpressions;
using Editor.DalInterface.Basic;
using App.Logging;

#endregion

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 双窗体 BLL
    /// </summary>
    public partial class BSeniorGoodsWindow
    {
        #region 批量编辑


        #region 替换所有

        /// <summary>
        /// 批量替换（替换所有）
        /// </summary>
        /// <param name="aComm">异步信息</param>
        /// <param name="aInDB"></param>
        /// <param name="aKey"></param>
        /// <param name="aCondition">自定义条件</param>
        /// <param name="aData">序列化后的操作数据</param>
        /// <returns></returns>
        public AdvEditResult WordReplaceForce(TaskCommand aComm, bool aInDB, DBKey aKey, WhereGroup aCondition, WordReplaceEditModel aData)
        {
            // 返回值
            AdvEditResult _EditResult = new AdvEditResult();

            // Everything runs inside one try, and this method has no per-batch catch. Any
            // exception, including one raised by a single row, ends the whole edit and goes to
            // BLLCom.ConfigException instead of reaching the caller. The caller gets the
            // AdvEditResult as filled so far, with SuccessCount holding only the rows written
            // before the failure.
            try
            {
                #region 设置参数
                // The check runs before aKey.DBHelper is read and before any database work. A key
                // that fails it sends control straight to the outer catch, so TotalCount and
                // SuccessCount both stay 0.
                aKey.CheckClientState();
                // First status text for the task. The empty first argument is passed as is, and
                // the message is looked up under the "ProcessingCondition" language key.
                aComm.FillModelS("", EditorLanguage.GetLanguage("ProcessingCondition"));

                // 数据库名
                DBHelper _DBHelper = aKey.DBHelper;

                // 换取主键和分区键
                GridIndexFactory _GridAgent = new GridIndexFactory(aKey, aCondition);
                // 网格聚合索引对象
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

                #endregion

                #region 获取UUID（同时会使用条件过滤）
                // (v2.16.30 本来批量修改使用 _GridConditionLinq "_" 下划线开头， 现统一使用不下划线的变量，方便管理)
                var _GridConditionLinq = aCondition;
                // The caller's WhereGroup instance is used directly, not a clone, so Criteria
                // records the text of the condition exactly as it was passed in; the Fy methods
                // clone it first.
                _EditResult.Criteria = _GridConditionLinq.ToString();   // 后面查询条件需要变化（这是默认条件）

                // 视图上选择的UUID
                List<long> _SelectUUIDs = null;
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<long> _MapSelectUUIDs = null;

                // 准备线程参数

                int _TaskTotalCount = 0;
                // Counts every row read, whether the edit function changed it or not, so progress
                // can reach the staged total even when nothing matches. It changes only through
                // MyTools.CountIncrement, which receives it by ref.
                int _TaskCurrentCount = 0;
                // Stop flag tested by both the batch loop and the row loop. Nothing in this method
                // sets it to false, so the loops end only on cancellation, when no batches are
                // left, or when an exception jumps to the outer catch.
                bool _TaskResult = true;
                #endregion

                #region 交由任务清理

                // 视图上选择的UUID
                List<List<long>> _SelectUUIDs_T = new List<List<long>>();
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<List<long>> _MapSelectUUIDs_T = new List<List<long>>();

                // Both selection lists are null in this method, so neither guard groups anything
                // and CreateTemporaryTablePKArr receives two empty group lists. Which rows are
                // then staged is decided inside that call.
                if (_MapSelectUUIDs != null)
                    TPLHelper.GroupTask(_MapSelectUUIDs, 10000).ForEach(c => _MapSelectUUIDs_T.Add(c));
                // When a list is present, GroupTask is called with 10000 and each returned group
                // is appended in the order returned. The temp-table call therefore receives UUIDs
                // as a list of groups, not as one flat list.
                if (_SelectUUIDs != null)
                    TPLHelper.GroupTask(_SelectUUIDs, 10000).ForEach(c => _SelectUUIDs_T.Add(c));

                // 正式线程参数
                _Parent.Record("FUpDataDB.WordReplaceForce  WordReplaceFy  before _DBHelper.CreateTemporaryTablePKArr(" + _SelectUUIDs_T.Count + ")");

                // The temporary table is built on _DBHelper.Conn. The count and the batch fetch
                // below receive the same connection object, so all three calls have to keep using
                // that one connection.
                _DBHelper.CreateTemporaryTablePKArr(_DBHelper.Conn, _SelectUUIDs_T, _MapSelectUUIDs_T);

                // The chained assignment stores one number in both the progress total and the
                // result's TotalCount. For example, 250 staged rows give reports starting at
                // 1/250, and TotalCount stays 250 whatever SuccessCount ends at.
                _TaskTotalCount = _EditResult.TotalCount = _DBHelper.CountTemporaryTableData(_DBHelper.Conn);

                #endregion

                #region 开线程准备需要修改的数据库字段

                // Read once before any batch, so every row written by this call carries the same
                // LastUpdateTime no matter how long the batches take.
                DateTime _UpdateTime = MyTools.GetCurrentTime();

                // 受影响列(多线程后合并数据)
                List<String> _UpdateColumns = new List<string> { };

                // If aData.Coloums is null, nothing is added here and the update command below is
                // built from an empty column array.
                if (aData.Coloums != null)
                {
                    // Copies the requested columns without duplicates, keeping first-seen order.
                    // For example, Coloums [Name, Name, Url] gives [Name, Url], and the three
                    // checks below extend it to [Name, Url, AuditStatus, Tag, LastUpdateTime].
                    foreach (String strTmp in aData.Coloums)
                    {
                        if (!_UpdateColumns.Contains(strTmp))
                        {
                            _UpdateColumns.Add(strTmp);
                        }
                    }
                    // AuditStatus joins the update even when not requested, so the value
                    // ReaderToModel read for it is written back together with the edited columns.
                    if (!_UpdateColumns.Contains(SysColumns.AuditStatus))
                    {
                        _UpdateColumns.Add(SysColumns.AuditStatus);
                    }
                    // Tag is written because the row loop may change it from Default before the
                    // update runs.
                    if (!_UpdateColumns.Contains(SysColumns.Tag))
                    {
                        _UpdateColumns.Add(SysColumns.Tag);
                    }
                    // LastUpdateTime is written because each row receives _UpdateTime just before
                    // its update.
                    if (!_UpdateColumns.Contains(SysColumns.LastUpdateTime))
                    {
                        _UpdateColumns.Add(SysColumns.LastUpdateTime);
                    }
                    // This changes the caller's aData.Coloums in place, after _UpdateColumns has
                    // been filled. LocalStatus therefore reaches ToValid and the LocalStatus
                    // pruning below, and the caller's model still holds the extra entry after this
                    // method returns.
                    if (!aData.Coloums.Contains(SysColumns.LocalStatus))
                    {
                        aData.Coloums.Add(SysColumns.LocalStatus);
                    }
                }

                #endregion

                #region 获得Key(EUUID_CONNECT)

                // Receives one batch of UUIDs from the temporary table on each successful fetch;
                // each fetch replaces the previous batch rather than adding to it.
                List<Int64> taskUuid;
                // Each call returns the next batch and returns false when none are left.
                // _TaskResult is part of the condition, so a cleared flag stops the loop before
                // another fetch is made.
                while (_DBHelper.GetKeyFromTemporaryTablePKArr(_DBHelper.Conn, out taskUuid) && _TaskResult)
                {
                    #region 

                    // Cancellation is checked once per batch before the select is built, and again
                    // for each row below. A cancel therefore takes effect at the next row rather
                    // than after the whole batch.
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    // Same stop flag as in the loop condition, tested again before this batch's
                    // commands are built.
                    if (!_TaskResult)
                    {
                        break;
                    }

                    #region 修改现有数据
                    // 库中查询条件(联合上面获取的UUID，取出相应的数据)

                    // 库中查询条件
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    // Builds a UUID IN (...) condition, joined with AND, from the current batch,
                    // so the select reads only rows of this batch. A staged UUID with no matching
                    // row simply produces no reader row.
                    SqlWhere _SqlWhereData1 = SQLHelper.GetWhereContain(ESqlConnectionSign.ANDSIGN, SysColumns.UUID, taskUuid);  // 序列ID IN (1,2,3)
                    _SqlWhere.Add(_SqlWhereData1);

                    // 多线程后合并数据                  
                    using (DbCommand _SelectCommand = SQLHelper.GetSelectCommand(_DBHelper.Conn, _SqlWhere))
                    {
                        // UPDATE
                        using (DbCommand _UpdateCommand = SQLHelper.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            #region 更新附加信息Tag 

                            // 更新附加信息Tag
                            DbCommand _TagCommand = null;
                            // The tag command is created only when IgnoreTagCheck is 0. Otherwise
                            // it stays null, and the per-row tag write is skipped by the null
                            // check further down.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                // Built once per batch and reused for every row; only its UUID
                                // parameter is reset for each row.
                                _TagCommand = SQLHelper.GetDefaultTagCommand(_DBHelper.Conn);
                            }

                            #endregion

                            // 集合列表
                            using (DbDataReader _Reader = SQLHelper.ExecuteReader(_SelectCommand))
                            {
                                // A null reader means no rows are handled for this batch; the loop
                                // moves on to the next batch without adding progress for it.
                                if (_Reader != null)
                                {
                                    // Rows are handled one at a time while the reader stays open,
                                    // and the update and tag commands run on the same connection
                                    // during the read.
                                    while (_Reader.Read())
                                    {
                                        // Stop flag checked for each row. The break ends only this
                                        // batch's row loop; the outer loop condition then ends the
                                        // batch loop.
                                        if (!_TaskResult)
                                        {
                                            break;
                                        }
                                        // A cancel leaves the row loop; the batch loop sees
                                        // IsCancel at its next pass and stops there too.
                                        if (aComm.IsCancel)
                                        {
                                            break;
                                        }

                                        #region 开始修改数据库 单独数据
                                        // 单个数据
                                        MSeniorGoodsWindow _SeniorGoodsWindow = new MSeniorGoodsWindow();

                                        // A fresh model is filled for each row, so no values carry
                                        // over from the previous row. The null third argument is
                                        // passed unchanged.
                                        ReaderToModel(_Reader, _SeniorGoodsWindow, null);

                                        // 根据具体的条件执行编辑操作
                                        if (!URLEdit(_SeniorGoodsWindow, aData))
                                        {
                                            // 提示进度
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            // Rows that URLEdit reports as unchanged still advance
                                            // progress, which keeps current and total in step.
                                            // They are not counted in SuccessCount.
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                            // Skipping here leaves unchanged rows untouched in the
                                            // database: their LocalStatus, Tag and LastUpdateTime
                                            // are not rewritten, and they are not added to tree
                                            // status.
                                            continue;
                                        }

                                        // 【替换字段功能】对替换字段后数据校验是否合法也放开

                                        List<ValidResult> _reValue = ToValid(aKey, _SeniorGoodsWindow, aData.Coloums, true);
                                        // Validation runs only on rows that were edited. It checks
                                        // the columns in aData.Coloums, which by now also contains
                                        // LocalStatus, and true is passed as the last argument.
                                        List<LocalStatusModel> _reValueSys = null;
                                        // A null or empty validation result leaves _reValueSys
                                        // null, which sends the merge below to its clearing
                                        // branch.
                                        if (_reValue != null && _reValue.Count > 0)
                                        {
                                            _reValueSys = new List<LocalStatusModel>();
                                            foreach (ValidResult _item in _reValue)
                                            {
                                                // Each validation result becomes one LocalStatus
                                                // entry carrying only its column name and error
                                                // code.
                                                LocalStatusModel _reValueSys3 = new LocalStatusModel();
                                                _reValueSys3.ColumnName = _item.ColumnName;
                                                _reValueSys3.ErrorCode = _item.ErrorCode;
                                                _reValueSys.Add(_reValueSys3);
                                            }
                                        }
                                        // The row's stored LocalStatus is parsed back into a list
                                        // of entries. Both merge branches below cope with a null
                                        // result from this parse.
                                        List<LocalStatusModel> _S = JsonHelper.Deserialize<List<LocalStatusModel>>(_SeniorGoodsWindow.LocalStatus);
                                        // When there are new errors, old entries for the edited
                                        // columns are dropped and the new ones appended. For
                                        // example, stored [Url:E1, Price:E2], edited columns [Url,
                                        // LocalStatus] and a new Url:E3 give [Price:E2, Url:E3].
                                        if (_reValueSys != null && _reValueSys.Count > 0)
                                        {
                                            // When nothing was stored, the merge starts from an
                                            // empty list, so RemoveAll has nothing to drop and the
                                            // result holds only the new errors.
                                            if (_S == null) _S = new List<LocalStatusModel>();
                                            _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            _S.AddRange(_reValueSys);
                                        }
                                        else
                                        {
                                            // With no new errors, entries for the edited columns
                                            // are removed, so a column that now validates loses
                                            // its old error mark while entries for other columns
                                            // stay.
                                            if (_S != null)
                                                _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        // A missing or emptied list is stored as an empty string,
                                        // not as a serialized empty array.
                                        if (_S == null || _S.Count == 0)
                                        {
                                            _SeniorGoodsWindow.LocalStatus = "";
                                        }
                                        else
                                        {
                                            // The remaining entries are serialized back into the
                                            // model, which the update parameters are filled from
                                            // below.
                                            _SeniorGoodsWindow.LocalStatus = JsonHelper.SerializeObject(_S);
                                        }

                                        // Only a Tag still at Default is changed; any other Tag
                                        // value is kept exactly as read.
                                        if (_SeniorGoodsWindow.Tag == ETagType.Default)
                                        {
                                            // aInDB picks the replacement tag: true gives
                                            // ClientAdd and false gives ServerAdd.
                                            _SeniorGoodsWindow.Tag = aInDB ? ETagType.ClientAdd : ETagType.ServerAdd;
                                        }

                                        // Every written row gets the single timestamp captured
                                        // before the batch loop.
                                        _SeniorGoodsWindow.LastUpdateTime = _UpdateTime;

                                        // 赋值并执行

                                        SQLHelper.SetParameter(_UpdateCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);

                                        // Fills the update's column parameters from the model for
                                        // each name in _UpdateColumns; the UUID parameter set on
                                        // the line before identifies the row.
                                        SQLHelper.SetParameter(_UpdateCommand, _SeniorGoodsWindow, _UpdateColumns.ToArray());
                                        // One update runs per edited row, and the same command
                                        // object is reused for every row of the batch.
                                        SQLHelper.ExecuteNonQuery(_UpdateCommand);


                                        // Runs only when the tag command was created, that is,
                                        // when IgnoreTagCheck was 0 at the start of this batch.
                                        if (_TagCommand != null)
                                        {
                                            SQLHelper.SetParameter(_TagCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);
                                            // The tag command takes only the UUID, so it touches
                                            // just the row that was updated.
                                            SQLHelper.ExecuteNonQuery(_TagCommand);
                                        }

                                        // 变动了聚合索引                                        
                                        _TreeStatus.Add(EDataType.SeniorGoodsWindow, _SeniorGoodsWindow.GroupUUID);

                                        // 提示进度
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        // Progress for a written row. Together with the
                                        // skipped-row path, each row read adds exactly one to the
                                        // current count.
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        // 成功计数
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        #endregion                                 
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #endregion
                }

                #endregion

            }
            catch (Exception e)
            {
                // Any failure, including one inside a batch, ends up here. Later batches are not
                // attempted, and rows written before the failure remain written as far as this
                // method is concerned.
                BLLCom.ConfigException(e);
            }
            finally
            {
                // The connection is closed only when aInDB is false; when it is true, the
                // connection is left open for the caller.
                if (!aInDB)
                {
                    // Runs on success, on cancellation and after a handled exception alike,
                    // because it sits in finally.
                    aKey.CloseConn();
                }
            }

            // Returned in every outcome; TotalCount and SuccessCount together show how far the
            // edit got.
            return _EditResult;

        }

        /// <summary>
        /// 替换文本(WordEdit 多线程)
        /// 目前只替换字符串类型
        /// </summary>
        /// <param name="aComm">线程通讯信息</param>
        /// <param name="aInDB">是否服务器</param>
        /// <param name="aKey">数据库链接</param>
        /// <param name="aCondition">自定义条件</param>
        /// <param name="aData">操作数据</param>
        /// <returns></returns>
        public AdvEditResult WordReplaceFy(TaskCommand aComm, bool aInDB, DBKey aKey, WhereGroup aCondition, WordReplaceEditModel aData)
        {
            // 返回值
            AdvEditResult _EditResult = new AdvEditResult();

            // Outer try as in the Force methods. Here, though, each batch also has its own try
            // below, so a failing batch is logged and stops further batches without reaching this
            // block's catch.
            try
            {
                #region 设置参数
                // The check runs before the force-style hand-off, so it runs on both paths;
                // WordReplaceForce then performs its own check as well.
                aKey.CheckClientState();
                // First status text, posted before the style decision.
                aComm.FillModelS("", EditorLanguage.GetLanguage("ProcessingCondition"));

                // 数据库名
                DBHelper _DBHelper = aKey.DBHelper;
                // Log line with the helper's text form, written before the style is examined.
                _Parent.Record("FUpDataDB.WordReplaceFy 000 " + _DBHelper.ToString());

                // 强制替换(替换所有数据)
                if (aData.ReplaceStyle == EReplaceStyle.ForceReplace)
                {
                    // Force style passes the same key, condition and model to WordReplaceForce and
                    // returns its result. That method ignores aData.UUIDs and aData.MapUUIDs,
                    // writes only with updates, and uses URLEdit rather than the regex below.
                    return WordReplaceForce(aComm, aInDB, aKey, aCondition, aData);
                }

                // 换取主键和分区键
                GridIndexFactory _GridAgent = new GridIndexFactory(aKey, aCondition);
                // 网格聚合索引对象
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

                #endregion

                #region 获取UUID（同时会使用条件过滤）
                // (v2.16.30 本来批量修改使用 _GridConditionLinq "_" 下划线开头， 现统一使用不下划线的变量，方便管理)
                WhereGroup _GridConditionLinq = (WhereGroup)aCondition.Clone();
                // The condition is cloned before use. Criteria records the clone's text, so the
                // caller's WhereGroup object is not the one kept here.
                _EditResult.Criteria = _GridConditionLinq.ToString();   // 后面查询条件需要变化（这是默认条件）

                // Second status text, shown while the selected UUIDs are staged.
                aComm.FillModelS("", EditorLanguage.GetLanguage("LaGettingselecteddata"));

                // 视图上选择的UUID
                List<long> _SelectUUIDs = aData.UUIDs;
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<long> _MapSelectUUIDs = aData.MapUUIDs;


                // 准备线程参数

                int _TaskTotalCount = 0;
                // Counts rows read, changed or not, and is reported against the staged total.
                int _TaskCurrentCount = 0;
                // Set to false by the per-batch catch below. Both loops test it, so after one
                // failing batch no further row or batch is processed.
                bool _TaskResult = true;
                #endregion

                #region 交由任务清理

                // 视图上选择的UUID
                List<List<long>> _SelectUUIDs_T = new List<List<long>>();
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<List<long>> _MapSelectUUIDs_T = new List<List<long>>();

                // The map and view selections are grouped separately and passed as two lists,
                // leaving CreateTemporaryTablePKArr to decide how they combine. A null list
                // contributes no groups.
                if (_MapSelectUUIDs != null)
                    TPLHelper.GroupTask(_MapSelectUUIDs, 10000).ForEach(c => _MapSelectUUIDs_T.Add(c));
                // The view selection taken from aData.UUIDs is grouped with 10000 as the argument,
                // just like the map selection.
                if (_SelectUUIDs != null)
                    TPLHelper.GroupTask(_SelectUUIDs, 10000).ForEach(c => _SelectUUIDs_T.Add(c));

                // 正式线程参数
                _Parent.Record("FUpDataDB.WordReplaceFy BinaryWriter before _DBHelper.CreateTemporaryTablePKArr(" + _SelectUUIDs_T.Count + ")");

                // Staged on _DBHelper.Conn, which the count and the batch fetch also use.
                _DBHelper.CreateTemporaryTablePKArr(_DBHelper.Conn, _SelectUUIDs_T, _MapSelectUUIDs_T);

                // The staged count becomes both the progress total and TotalCount. For example, 3
                // staged UUIDs that all have rows give reports of 1/3, 2/3 and 3/3.
                _TaskTotalCount = _EditResult.TotalCount = _DBHelper.CountTemporaryTableData(_DBHelper.Conn);

                #endregion

                #region 开线程准备需要修改的数据库字段

                // One timestamp for the whole call. It is applied only on the non-backup path
                // below.
                DateTime _UpdateTime = MyTools.GetCurrentTime();

                // 受影响列(多线程后合并数据)
                List<String> _UpdateColumns = new List<string> { };

                // The column list is built as in the Force methods: requested columns without
                // duplicates, followed by AuditStatus, Tag and LastUpdateTime if missing.
                if (aData.Coloums != null)
                {
                    foreach (String strTmp in aData.Coloums)
                    {
                        if (!_UpdateColumns.Contains(strTmp))
                        {
                            _UpdateColumns.Add(strTmp);
                        }
                    }
                    if (!_UpdateColumns.Contains(SysColumns.AuditStatus))
                    {
                        _UpdateColumns.Add(SysColumns.AuditStatus);
                    }
                    if (!_UpdateColumns.Contains(SysColumns.Tag))
                    {
                        _UpdateColumns.Add(SysColumns.Tag);
                    }
                    if (!_UpdateColumns.Contains(SysColumns.LastUpdateTime))
                    {
                        _UpdateColumns.Add(SysColumns.LastUpdateTime);
                    }
                    // LocalStatus is appended to the caller's aData.Coloums. It then feeds ToValid
                    // and the LocalStatus pruning, and it stays in the caller's model after this
                    // method returns.
                    if (!aData.Coloums.Contains(SysColumns.LocalStatus))
                    {
                        aData.Coloums.Add(SysColumns.LocalStatus);
                    }
                }

                #endregion

                #region 执行正则替换(从临时表里获取)

                // 正则替换-  注意：C#使用\\，其它语言使用单个\；『注意：以后正则表达式都走这一步』
                Regex _Regex = new Regex(aData.Pattern);

                // 获得Key(EUUID_CONNECT)
                List<Int64> taskUuid;
                // The Regex built from aData.Pattern above is created once and reused for every
                // row. A null or invalid pattern throws before any batch is fetched, so it ends in
                // the outer catch with nothing written.
                while (_DBHelper.GetKeyFromTemporaryTablePKArr(_DBHelper.Conn, out taskUuid) && _TaskResult)
                {                    
                    // Cancellation is checked here for each batch and again inside the row loop
                    // for each row.
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    // Same stop flag as in the loop condition, tested again before the batch query
                    // is built.
                    if (!_TaskResult)
                    {
                        break;
                    }

                    // Per-batch try. An exception is logged, _TaskResult becomes false, and the
                    // loop condition then stops further fetches. Rows already written, in this
                    // batch or earlier ones, are not undone here.
                    try
                    {
                        #region 修改现有数据
                        // 库中查询条件(联合上面获取的UUID，取出相应的数据)

                        // 库中查询条件
                        List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                        // Restricts the select to rows whose UUID belongs to the current batch.
                        SqlWhere _SqlWhereData1 = SQLHelper.GetWhereContain(ESqlConnectionSign.ANDSIGN, SysColumns.UUID, taskUuid);  // 序列ID IN (1,2,3)
                        _SqlWhere.Add(_SqlWhereData1);

                        // 多线程后合并数据                  
                        using (DbCommand _SelectCommand = SQLHelper.GetSelectCommand(_DBHelper.Conn, _SqlWhere))
                        {
                            // UPDATE

                            DbCommand _UpdateCommand = null;
                            DbCommand _InsertCommand = null;
                            // NeedBackup chooses how rows are written: an insert of the whole
                            // model, or an update of _UpdateColumns only. Just one of the two
                            // commands is built per batch; the other stays null.
                            if (aData.NeedBackup)
                            {
                                _InsertCommand = SQLHelper.GetInsertCommand(_DBHelper.Conn);
                            }
                            else
                            {
                                _UpdateCommand = SQLHelper.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                            }
                            // 更新附加信息Tag
                            using (DbCommand _TagCommand = SQLHelper.GetDefaultTagCommand(_DBHelper.Conn))
                            {
                                // 集合列表
                                using (DbDataReader _Reader = SQLHelper.ExecuteReader(_SelectCommand))
                                {
                                    // A null reader means nothing is handled for this batch.
                                    if (_Reader != null)
                                    {
                                        // The update or insert runs on the same connection while
                                        // this reader is still open.
                                        while (_Reader.Read())
                                        {
                                            // Per-row test of the stop flag; it stays true within
                                            // a batch unless set elsewhere.
                                            if (!_TaskResult)
                                            {
                                                break;
                                            }
                                            // A cancel ends the row loop, and the batch loop stops
                                            // at its next IsCancel check.
                                            if (aComm.IsCancel)
                                            {
                                                break;
                                            }

                                            #region 开始修改数据库 单独数据
                                            // 单个数据
                                            MSeniorGoodsWindow _SeniorGoodsWindow = new MSeniorGoodsWindow();

                                            // A fresh model for each row, so no field values carry
                                            // over between rows.
                                            ReaderToModel(_Reader, _SeniorGoodsWindow, null);

                                            // 根据具体的条件执行编辑操作
                                            if (!OldReplaceFun(_SeniorGoodsWindow, _Regex, aData))
                                            {
                                                // 提示进度
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                // Rows that OldReplaceFun leaves unchanged still
                                                // count toward progress but not toward SuccessCount.
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                // Unchanged rows are not validated, written, or
                                                // added to grid or tree status.
                                                continue;
                                            }

                                            // 【加入操作痕迹】
                                            if (aData.NeedBackup)
                                            {
                                                // LocalStatus is saved before SetAddDefault and
                                                // UpdateBak and restored right after them. Whatever
                                                // those calls do to it is undone, so the row's
                                                // stored status is the input to the merge below.
                                                string nLocalStatus = _SeniorGoodsWindow.LocalStatus;
                                                // SetAddDefault runs before UpdateBak, on the
                                                // already edited model. On this path LastUpdateTime
                                                // is not set from _UpdateTime.
                                                SetAddDefault(aKey, _SeniorGoodsWindow);
                                                UpdateBak(_SeniorGoodsWindow);
                                                // Restores the saved status after the two backup
                                                // calls.
                                                _SeniorGoodsWindow.LocalStatus = nLocalStatus;
                                            }
                                            else
                                            {
                                                // Only the update path applies the shared timestamp.
                                                _SeniorGoodsWindow.LastUpdateTime = _UpdateTime;
                                            }
                                            // 【替换字段功能】对替换字段后数据校验是否合法也放开

                                            List<ValidResult> _reValue = ToValid(aKey, _SeniorGoodsWindow, aData.Coloums, true);
                                            // A null or empty validation result leaves this null
                                            // and selects the clearing branch below.
                                            List<LocalStatusModel> _reValueSys = null;
                                            if (_reValue != null && _reValue.Count > 0)
                                            {
                                                _reValueSys = new List<LocalStatusModel>();
                                                foreach (ValidResult _item in _reValue)
                                                {
                                                    // Only the column name and error code are carried
                                                    // into each status entry.
                                                    LocalStatusModel _reValueSys3 = new LocalStatusModel();
                                                    _reValueSys3.ColumnName = _item.ColumnName;
                                                    _reValueSys3.ErrorCode = _item.ErrorCode;
                                                    _reValueSys.Add(_reValueSys3);
                                                }
                                            }
                                            // Stored LocalStatus parsed back into entries; both
                                            // branches below cope with a null result.
                                            List<LocalStatusModel> _S = JsonHelper.Deserialize<List<LocalStatusModel>>(_SeniorGoodsWindow.LocalStatus);
                                            // New errors replace the old entries for the edited
                                            // columns. For example, nothing stored and a new
                                            // Name:E5 gives [Name:E5]; stored [Name:E1, Url:E2]
                                            // with Name edited gives [Url:E2, Name:E5].
                                            if (_reValueSys != null && _reValueSys.Count > 0)
                                            {
                                                // RemoveAll runs only when a stored list existed; a
                                                // newly created list has nothing to remove.
                                                if (_S == null) _S = new List<LocalStatusModel>();
                                                else _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                _S.AddRange(_reValueSys);
                                            }
                                            else
                                            {
                                                // No new errors: stale entries for the edited
                                                // columns are removed, and entries for other columns
                                                // stay.
                                                if (_S != null)
                                                    _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            // A missing or emptied list is written as an empty
                                            // string.
                                            if (_S == null || _S.Count == 0)
                                            {
                                                _SeniorGoodsWindow.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _SeniorGoodsWindow.LocalStatus = JsonHelper.SerializeObject(_S);
                                            }


                                            // A Default tag becomes ServerAdd here whatever the
                                            // value of aInDB.
                                            if (_SeniorGoodsWindow.Tag == ETagType.Default)
                                            {
                                                _SeniorGoodsWindow.Tag = ETagType.ServerAdd;
                                            }

                                            // 赋值并执行
                                            if (aData.NeedBackup)
                                            {
                                                // The backup path fills the insert from the whole
                                                // model. No tag command runs on this path.
                                                SQLHelper.SetParameter(_InsertCommand, _SeniorGoodsWindow);
                                                SQLHelper.ExecuteNonQuery(_InsertCommand);
                                            }
                                            else
                                            {
                                                // The update path identifies the row by UUID, then
                                                // fills only the _UpdateColumns parameters from the
                                                // model.
                                                SQLHelper.SetParameter(_UpdateCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);

                                                SQLHelper.SetParameter(_UpdateCommand, _SeniorGoodsWindow, _UpdateColumns.ToArray());
                                                SQLHelper.ExecuteNonQuery(_UpdateCommand);


                                                // IgnoreTagCheck is read for each row; the tag
                                                // command itself is created for every batch in the
                                                // using block above.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    SQLHelper.SetParameter(_TagCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);
                                                    SQLHelper.ExecuteNonQuery(_TagCommand);
                                                }
                                            }



                                            // 备份需变动网格
                                            if (aData.NeedBackup)
                                            {
                                                // Grid-index changes are recorded only for backup
                                                // inserts, keyed by GroupUUID and the row's UUID.
                                                _GridAgent.Add(EDataType.SeniorGoodsWindow, _SeniorGoodsWindow.GroupUUID, _SeniorGoodsWindow.UUID);
                                            }

                                            // 变动了聚合索引                                        
                                            _TreeStatus.Add(EDataType.SeniorGoodsWindow, _SeniorGoodsWindow.GroupUUID);

                                            // 提示进度
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            // Progress for a written row; tree status for its
                                            // GroupUUID was recorded just before.
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                            // 成功计数
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            #endregion                                 
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and then the stop flag is cleared; the batch
                        // loop ends at its next condition check.
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }

                #endregion

            }
            catch (Exception e)
            {
                // Exceptions from outside the batch try, such as the regex constructor or staging,
                // end here.
                BLLCom.ConfigException(e);
            }
            finally
            {
                // Closes the connection only when aInDB is false. On the force path the return
                // inside the try still passes through this finally.
                if (!aInDB)
                {
                    aKey.CloseConn();
                }
            }

            // Returned after normal completion, cancellation, a stopped batch loop, or a handled
            // exception.
            return _EditResult;
        }

        #endregion

        #region 插入字段

        /// <summary>
        /// 批量插入（默认替换所有）
        /// </summary>
        /// <param name="aComm">异步信息</param>
        /// <param name="aInDB"></param>
        /// <param name="aKey"></param>
        /// <param name="aCondition">自定义条件</param>
        /// <param name="aData">序列化后的操作数据</param>
        /// <returns></returns>
        public AdvEditResult WordInsertForce(TaskCommand aComm, bool aInDB, DBKey aKey, WhereGroup aCondition, WordInsertEditModel aData)
        {
            // 返回值
            AdvEditResult _EditResult = new AdvEditResult();

            // One outer try; unlike WordReplaceForce, each batch below also has its own try that
            // logs the error and stops the batch loop.
            try
            {
                #region 设置参数
                // Client-state check before the helper is read; any failure goes to the outer
                // catch with empty counts.
                aKey.CheckClientState();
                // First status text, looked up by the "ProcessingCondition" key.
                aComm.FillModelS("", EditorLanguage.GetLanguage("ProcessingCondition"));

                // 数据库名
                DBHelper _DBHelper = aKey.DBHelper;

                // 换取主键和分区键
                GridIndexFactory _GridAgent = new GridIndexFactory(aKey, aCondition);
                // 网格聚合索引对象
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

                #endregion

                #region 获取UUID（同时会使用条件过滤）
                // (v2.16.30 本来批量修改使用 _GridConditionLinq "_" 下划线开头， 现统一使用不下划线的变量，方便管理)
                var _GridConditionLinq = aCondition;
                // The caller's WhereGroup is used directly, and Criteria records its text.
                _EditResult.Criteria = _GridConditionLinq.ToString();   // 后面查询条件需要变化（这是默认条件）

                // 视图上选择的UUID
                List<long> _SelectUUIDs = null;
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<long> _MapSelectUUIDs = null;

                // 准备线程参数

                int _TaskTotalCount = 0;
                // Counts every row read, whether changed or not.
                int _TaskCurrentCount = 0;
                // Cleared only by the per-batch catch below, which ends both loops.
                bool _TaskResult = true;
                #endregion

                #region 交由任务清理

                // 视图上选择的UUID
                List<List<long>> _SelectUUIDs_T = new List<List<long>>();
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<List<long>> _MapSelectUUIDs_T = new List<List<long>>();

                // Both selections are null in this method, so no groups are built and
                // CreateTemporaryTablePKArr receives two empty lists; what it then stages is
                // decided inside that call.
                if (_MapSelectUUIDs != null)
                    TPLHelper.GroupTask(_MapSelectUUIDs, 10000).ForEach(c => _MapSelectUUIDs_T.Add(c));
                // Each group returned by GroupTask would be appended in order; here the guard
                // never passes.
                if (_SelectUUIDs != null)
                    TPLHelper.GroupTask(_SelectUUIDs, 10000).ForEach(c => _SelectUUIDs_T.Add(c));

                // 正式线程参数
                _Parent.Record("FUpDataDB.WordInsertForce  WordReplaceFy  before _DBHelper.CreateTemporaryTablePKArr(" + _SelectUUIDs_T.Count + ")");

                // Staged on the same connection that is counted and fetched from below.
                _DBHelper.CreateTemporaryTablePKArr(_DBHelper.Conn, _SelectUUIDs_T, _MapSelectUUIDs_T);

                // One staged count feeds both the progress total and the result's TotalCount.
                _TaskTotalCount = _EditResult.TotalCount = _DBHelper.CountTemporaryTableData(_DBHelper.Conn);

                #endregion

                #region 开线程准备需要修改的数据库字段

                // Single timestamp applied to every row this method updates.
                DateTime _UpdateTime = MyTools.GetCurrentTime();

                // 受影响列(多线程后合并数据)
                List<String> _UpdateColumns = new List<string> { };

                // Builds the deduplicated update column list, then adds AuditStatus, Tag and
                // LastUpdateTime when they are missing.
                if (aData.Coloums != null)
                {
                    // For example, Coloums [Title] gives [Title, AuditStatus, Tag,
                    // LastUpdateTime].
                    foreach (String strTmp in aData.Coloums)
                    {
                        if (!_UpdateColumns.Contains(strTmp))
                        {
                            _UpdateColumns.Add(strTmp);
                        }
                    }
                    if (!_UpdateColumns.Contains(SysColumns.AuditStatus))
                    {
                        _UpdateColumns.Add(SysColumns.AuditStatus);
                    }
                    if (!_UpdateColumns.Contains(SysColumns.Tag))
                    {
                        _UpdateColumns.Add(SysColumns.Tag);
                    }
                    if (!_UpdateColumns.Contains(SysColumns.LastUpdateTime))
                    {
                        _UpdateColumns.Add(SysColumns.LastUpdateTime);
                    }
                    // Adds LocalStatus to the caller's aData.Coloums in place, after the update
                    // list has been built.
                    if (!aData.Coloums.Contains(SysColumns.LocalStatus))
                    {
                        aData.Coloums.Add(SysColumns.LocalStatus);
                    }
                }

                #endregion

                #region 获得Key(EUUID_CONNECT)

                List<Int64> taskUuid;
                // Fetches batches until none are left or the stop flag is cleared.
                while (_DBHelper.GetKeyFromTemporaryTablePKArr(_DBHelper.Conn, out taskUuid) && _TaskResult)
                {
                    #region 

                    // Per-batch cancellation check, repeated for each row below.
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    if (!_TaskResult)
                    {
                        break;
                    }

                    // Per-batch try: a failure is logged, and the stop flag it clears ends the
                    // batch loop at its next check.
                    try
                    {
                        #region 修改现有数据
                        // 库中查询条件(联合上面获取的UUID，取出相应的数据)

                        // 库中查询条件
                        List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                        // Selects only rows in the current UUID batch.
                        SqlWhere _SqlWhereData1 = SQLHelper.GetWhereContain(ESqlConnectionSign.ANDSIGN, SysColumns.UUID, taskUuid);  // 序列ID IN (1,2,3)
                        _SqlWhere.Add(_SqlWhereData1);

                        // 多线程后合并数据                  
                        using (DbCommand _SelectCommand = SQLHelper.GetSelectCommand(_DBHelper.Conn, _SqlWhere))
                        {
                            // UPDATE
                            using (DbCommand _UpdateCommand = SQLHelper.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                // 更新附加信息Tag
                                using (DbCommand _TagCommand = SQLHelper.GetDefaultTagCommand(_DBHelper.Conn))
                                {
                                    // 集合列表
                                    using (DbDataReader _Reader = SQLHelper.ExecuteReader(_SelectCommand))
                                    {
                                        // A null reader leaves this batch without any processed
                                        // rows.
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                // The row-level stop check ends this batch's rows
                                                // only; the batch loop condition does the rest.
                                                if (!_TaskResult)
                                                {
                                                    break;
                                                }
                                                // A cancel ends the row loop; the batch loop sees it
                                                // on its next pass.
                                                if (aComm.IsCancel)
                                                {
                                                    break;
                                                }

                                                #region 开始修改数据库 单独数据
                                                // 单个数据
                                                MSeniorGoodsWindow _SeniorGoodsWindow = new MSeniorGoodsWindow();

                                                // A fresh model for each row.
                                                ReaderToModel(_Reader, _SeniorGoodsWindow, null);

                                                // 根据具体的条件执行编辑操作
                                                if (!URLEditFun(_SeniorGoodsWindow, aData))
                                                {
                                                    // 提示进度
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    // Rows that URLEditFun leaves unchanged advance
                                                    // progress but not SuccessCount, and are not
                                                    // written.
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                    continue;
                                                }

                                                // 【替换字段功能】对替换字段后数据校验是否合法也放开

                                                List<ValidResult> _reValue = ToValid(aKey, _SeniorGoodsWindow, aData.Coloums, true);
                                                // Stays null when validation reports nothing, which
                                                // selects the clearing branch below.
                                                List<LocalStatusModel> _reValueSys = null;
                                                if (_reValue != null && _reValue.Count > 0)
                                                {
                                                    _reValueSys = new List<LocalStatusModel>();
                                                    foreach (ValidResult _item in _reValue)
                                                    {
                                                        LocalStatusModel _reValueSys3 = new LocalStatusModel();
                                                        _reValueSys3.ColumnName = _item.ColumnName;
                                                        _reValueSys3.ErrorCode = _item.ErrorCode;
                                                        _reValueSys.Add(_reValueSys3);
                                                    }
                                                }
                                                // Parses the stored status so that entries for the
                                                // edited columns can be replaced or removed.
                                                List<LocalStatusModel> _S = JsonHelper.Deserialize<List<LocalStatusModel>>(_SeniorGoodsWindow.LocalStatus);
                                                // Old entries for the edited columns give way to the
                                                // new errors. For example, stored [Url:E1] with Url
                                                // edited and a new Url:E4 gives [Url:E4].
                                                if (_reValueSys != null && _reValueSys.Count > 0)
                                                {
                                                    if (_S == null) _S = new List<LocalStatusModel>();
                                                    else _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    _S.AddRange(_reValueSys);
                                                }
                                                else
                                                {
                                                    // No new errors: entries for the edited columns are
                                                    // removed, others stay.
                                                    if (_S != null)
                                                        _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                // An empty result is stored as an empty string.
                                                if (_S == null || _S.Count == 0)
                                                {
                                                    _SeniorGoodsWindow.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _SeniorGoodsWindow.LocalStatus = JsonHelper.SerializeObject(_S);
                                                }

                                                // Only a Default tag is changed, and here it always
                                                // becomes ServerAdd regardless of aInDB.
                                                if (_SeniorGoodsWindow.Tag == ETagType.Default)
                                                {
                                                    _SeniorGoodsWindow.Tag = ETagType.ServerAdd;
                                                }

                                                // Shared timestamp on every updated row.
                                                _SeniorGoodsWindow.LastUpdateTime = _UpdateTime;

                                                // 赋值并执行

                                                SQLHelper.SetParameter(_UpdateCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);

                                                // Column parameters come from the model for each
                                                // name in _UpdateColumns; the row is identified by
                                                // the UUID parameter set just before.
                                                SQLHelper.SetParameter(_UpdateCommand, _SeniorGoodsWindow, _UpdateColumns.ToArray());
                                                SQLHelper.ExecuteNonQuery(_UpdateCommand);


                                                // IgnoreTagCheck is read for each row; the tag
                                                // command is created for every batch by the using
                                                // block above.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    SQLHelper.SetParameter(_TagCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);
                                                    SQLHelper.ExecuteNonQuery(_TagCommand);
                                                }

                                                // 变动了聚合索引                                        
                                                _TreeStatus.Add(EDataType.SeniorGoodsWindow, _SeniorGoodsWindow.GroupUUID);

                                                // 提示进度
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                // Progress for a written row, after its tree status
                                                // has been recorded.
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                // 成功计数
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                                #endregion                                 
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Logs the batch failure before clearing the stop flag.
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }

                    #endregion
                }

                #endregion

            }
            catch (Exception e)
            {
                // Failures outside the per-batch try, such as staging or counting, end here.
                BLLCom.ConfigException(e);
            }
            finally
            {
                // The connection is closed only when aInDB is false.
                if (!aInDB)
                {
                    aKey.CloseConn();
                }
            }

            // Returned in every outcome, with the counts reached so far.
            return _EditResult;
        }

        /// <summary>
        /// 插入文本(WordEdit 多线程)
        /// 目前只插入字符串类型
        /// </summary>
        /// <param name="aComm">线程通讯信息</param>
        /// <param name="aInDB">是否服务器</param>
        /// <param name="aKey">数据库链接</param>
        /// <param name="aCondition">自定义条件</param>
        /// <param name="aData">操作数据</param>
        /// <returns></returns>
        public AdvEditResult WordInsertFy(TaskCommand aComm, bool aInDB, DBKey aKey, WhereGroup aCondition, WordInsertEditModel aData)
        {
            // 返回值
            AdvEditResult _EditResult = new AdvEditResult();

            // Outer try; the batches below have their own try, so one failing batch stops the run
            // without reaching this catch.
            try
            {
                #region 设置参数
                // Checked before the style hand-off, so the force path is checked here and again
                // in WordInsertForce.
                aKey.CheckClientState();
                aComm.FillModelS("", EditorLanguage.GetLanguage("ProcessingCondition"));

                // 数据库名
                DBHelper _DBHelper = aKey.DBHelper;
                // Log line with the helper's text form, written before the style is examined.
                _Parent.Record("FUpDataDB.WordInsertFy 000 " + _DBHelper.ToString());

                // 强制替换(替换所有数据)
                if (aData.InsertStyle == EInsertStyle.ForceInsert)
                {
                    // Force style delegates to WordInsertForce and returns its result. That method
                    // uses URLEditFun, ignores the UUID selections, and writes only with updates.
                    return WordInsertForce(aComm, aInDB, aKey, aCondition, aData);
                }

                // 换取主键和分区键
                GridIndexFactory _GridAgent = new GridIndexFactory(aKey, aCondition);
                // 网格聚合索引对象
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

                #endregion

                #region 获取UUID（同时会使用条件过滤）
                // (v2.16.30 本来批量修改使用 _GridConditionLinq "_" 下划线开头， 现统一使用不下划线的变量，方便管理)
                WhereGroup _GridConditionLinq = (WhereGroup)aCondition.Clone();
                // Criteria records the text of a clone of the caller's condition.
                _EditResult.Criteria = _GridConditionLinq.ToString();   // 后面查询条件需要变化（这是默认条件）

                // Second status text, shown while the selections are staged.
                aComm.FillModelS("", EditorLanguage.GetLanguage("LaGettingselecteddata"));

                // 视图上选择的UUID
                List<long> _SelectUUIDs = aData.UUIDs;
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<long> _MapSelectUUIDs = aData.MapUUIDs;


                // 准备线程参数

                int _TaskTotalCount = 0;
                // Counts rows read, changed or not.
                int _TaskCurrentCount = 0;
                // Cleared by the per-batch catch, which stops both loops.
                bool _TaskResult = true;
                #endregion

                #region 交由任务清理

                // 视图上选择的UUID
                List<List<long>> _SelectUUIDs_T = new List<List<long>>();
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<List<long>> _MapSelectUUIDs_T = new List<List<long>>();

                // Map and view selections are grouped separately; a null list contributes no
                // groups.
                if (_MapSelectUUIDs != null)
                    TPLHelper.GroupTask(_MapSelectUUIDs, 10000).ForEach(c => _MapSelectUUIDs_T.Add(c));
                if (_SelectUUIDs != null)
                    TPLHelper.GroupTask(_SelectUUIDs, 10000).ForEach(c => _SelectUUIDs_T.Add(c));

                // 正式线程参数
                _Parent.Record("FUpDataDB.WordInsertFy  WordReplaceFy  before _DBHelper.CreateTemporaryTablePKArr(" + _SelectUUIDs_T.Count + ")");

                // Staged on the connection that the count and the fetch also use.
                _DBHelper.CreateTemporaryTablePKArr(_DBHelper.Conn, _SelectUUIDs_T, _MapSelectUUIDs_T);

                // For example, 40 staged rows give a total of 40, and reports run up to 40/40 if
                // every row is read.
                _TaskTotalCount = _EditResult.TotalCount = _DBHelper.CountTemporaryTableData(_DBHelper.Conn);

                #endregion

                #region 开线程准备需要修改的数据库字段

                // Applied only on the non-backup path.
                DateTime _UpdateTime = MyTools.GetCurrentTime();

                // 受影响列(多线程后合并数据)
                List<String> _UpdateColumns = new List<string> { };

                // Same column preparation as the other methods: requested columns deduplicated,
                // then the three system columns.
                if (aData.Coloums != null)
                {
                    foreach (String strTmp in aData.Coloums)
                    {
                        if (!_UpdateColumns.Contains(strTmp))
                        {
                            _UpdateColumns.Add(strTmp);
                        }
                    }
                    if (!_UpdateColumns.Contains(SysColumns.AuditStatus))
                    {
                        _UpdateColumns.Add(SysColumns.AuditStatus);
                    }
                    if (!_UpdateColumns.Contains(SysColumns.Tag))
                    {
                        _UpdateColumns.Add(SysColumns.Tag);
                    }
                    if (!_UpdateColumns.Contains(SysColumns.LastUpdateTime))
                    {
                        _UpdateColumns.Add(SysColumns.LastUpdateTime);
                    }
                    // LocalStatus goes into the caller's aData.Coloums in place; ToValid and the
                    // pruning below see it.
                    if (!aData.Coloums.Contains(SysColumns.LocalStatus))
                    {
                        aData.Coloums.Add(SysColumns.LocalStatus);
                    }
                }

                #endregion

                #region 执行插入(从临时表里获取)

                // 获得Key(EUUID_CONNECT)
                List<Int64> taskUuid;
                // Batch loop over the staged UUIDs, stopped by an empty fetch or a cleared flag.
                while (_DBHelper.GetKeyFromTemporaryTablePKArr(_DBHelper.Conn, out taskUuid) && _TaskResult)
                {

                    // Cancellation is checked per batch and per row.
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    if (!_TaskResult)
                    {
                        break;
                    }

                    // Per-batch try: a failure is logged and clears the stop flag, which ends the
                    // loop at its next test.
                    try
                    {
                        #region 修改现有数据
                        // 库中查询条件(联合上面获取的UUID，取出相应的数据)

                        // 库中查询条件
                        List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                        // Only rows of the current batch are selected.
                        SqlWhere _SqlWhereData1 = SQLHelper.GetWhereContain(ESqlConnectionSign.ANDSIGN, SysColumns.UUID, taskUuid);  // 序列ID IN (1,2,3)
                        _SqlWhere.Add(_SqlWhereData1);

                        // 多线程后合并数据                  
                        DbCommand _SelectCommand = SQLHelper.GetSelectCommand(_DBHelper.Conn, _SqlWhere);
                        // UPDATE

                        DbCommand _UpdateCommand = null;
                        DbCommand _InsertCommand = null;
                        // Backup mode inserts the whole model; otherwise only _UpdateColumns are
                        // updated. Just one command is built per batch.
                        if (aData.NeedBackup)
                        {
                            _InsertCommand = SQLHelper.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            _UpdateCommand = SQLHelper.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }
                        // 更新附加信息Tag
                        using (DbCommand _TagCommand = SQLHelper.GetDefaultTagCommand(_DBHelper.Conn))
                        {
                            // 集合列表
                            using (DbDataReader _Reader = SQLHelper.ExecuteReader(_SelectCommand))
                            {
                                // A null reader means no rows for this batch.
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Per-row test of the stop flag.
                                        if (!_TaskResult)
                                        {
                                            break;
                                        }
                                        // A cancel ends this batch's rows; the batch loop stops on
                                        // its next check.
                                        if (aComm.IsCancel)
                                        {
                                            break;
                                        }

                                        #region 开始修改数据库 单独数据
                                        // 单个数据
                                        MSeniorGoodsWindow _SeniorGoodsWindow = new MSeniorGoodsWindow();

                                        // A fresh model for each row.
                                        ReaderToModel(_Reader, _SeniorGoodsWindow, null);

                                        // 根据具体的条件执行编辑操作
                                        if (!OldInsertFun(_SeniorGoodsWindow, aData))
                                        {
                                            // 提示进度
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            // Rows that OldInsertFun leaves unchanged count for
                                            // progress only.
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                            // No validation, write or status recording for
                                            // unchanged rows.
                                            continue;
                                        }

                                        // 【加入操作痕迹】
                                        if (aData.NeedBackup)
                                        {
                                            // The saved LocalStatus is put back after the two
                                            // backup calls, so they cannot change the status used
                                            // in the merge.
                                            string nLocalStatus = _SeniorGoodsWindow.LocalStatus;
                                            // SetAddDefault runs before UpdateBak on the edited
                                            // model; LastUpdateTime is not taken from _UpdateTime
                                            // on this path.
                                            SetAddDefault(aKey, _SeniorGoodsWindow);
                                            UpdateBak(_SeniorGoodsWindow);
                                            _SeniorGoodsWindow.LocalStatus = nLocalStatus;
                                        }
                                        else
                                        {
                                            // Only the update path uses the shared timestamp.
                                            _SeniorGoodsWindow.LastUpdateTime = _UpdateTime;
                                        }
                                        // 【替换字段功能】对替换字段后数据校验是否合法也放开

                                        List<ValidResult> _reValue = ToValid(aKey, _SeniorGoodsWindow, aData.Coloums, true);
                                        // Null unless validation reported at least one result.
                                        List<LocalStatusModel> _reValueSys = null;
                                        if (_reValue != null && _reValue.Count > 0)
                                        {
                                            _reValueSys = new List<LocalStatusModel>();
                                            foreach (ValidResult _item in _reValue)
                                            {
                                                LocalStatusModel _reValueSys3 = new LocalStatusModel();
                                                _reValueSys3.ColumnName = _item.ColumnName;
                                                _reValueSys3.ErrorCode = _item.ErrorCode;
                                                _reValueSys.Add(_reValueSys3);
                                            }
                                        }
                                        // Stored status parsed back into entries for the merge.
                                        List<LocalStatusModel> _S = JsonHelper.Deserialize<List<LocalStatusModel>>(_SeniorGoodsWindow.LocalStatus);
                                        // New errors replace the entries for the edited columns; a
                                        // stored list that was null starts empty.
                                        if (_reValueSys != null && _reValueSys.Count > 0)
                                        {
                                            if (_S == null) _S = new List<LocalStatusModel>();
                                            else _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            _S.AddRange(_reValueSys);
                                        }
                                        else
                                        {
                                            // Without new errors, entries for the edited columns
                                            // are cleared.
                                            if (_S != null)
                                                _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        // An empty result is stored as an empty string.
                                        if (_S == null || _S.Count == 0)
                                        {
                                            _SeniorGoodsWindow.LocalStatus = "";
                                        }
                                        else
                                        {
                                            _SeniorGoodsWindow.LocalStatus = JsonHelper.SerializeObject(_S);
                                        }


                                        // A Default tag becomes ServerAdd whatever the value of
                                        // aInDB.
                                        if (_SeniorGoodsWindow.Tag == ETagType.Default)
                                        {
                                            _SeniorGoodsWindow.Tag = ETagType.ServerAdd;
                                        }

                                        // 赋值并执行
                                        if (aData.NeedBackup)
                                        {
                                            // Backup insert of the whole model; no tag write on
                                            // this path.
                                            SQLHelper.SetParameter(_InsertCommand, _SeniorGoodsWindow);
                                            SQLHelper.ExecuteNonQuery(_InsertCommand);
                                        }
                                        else
                                        {
                                            // Update keyed by UUID, with columns from
                                            // _UpdateColumns.
                                            SQLHelper.SetParameter(_UpdateCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);

                                            SQLHelper.SetParameter(_UpdateCommand, _SeniorGoodsWindow, _UpdateColumns.ToArray());
                                            SQLHelper.ExecuteNonQuery(_UpdateCommand);


                                            // IgnoreTagCheck is read for each row; when it is 0
                                            // the tag command runs for this UUID.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                SQLHelper.SetParameter(_TagCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);
                                                SQLHelper.ExecuteNonQuery(_TagCommand);
                                            }
                                        }



                                        // 备份需变动网格
                                        if (aData.NeedBackup)
                                        {
                                            // Grid-index changes are recorded for backup inserts
                                            // only.
                                            _GridAgent.Add(EDataType.SeniorGoodsWindow, _SeniorGoodsWindow.GroupUUID, _SeniorGoodsWindow.UUID);
                                        }

                                        // 变动了聚合索引                                        
                                        _TreeStatus.Add(EDataType.SeniorGoodsWindow, _SeniorGoodsWindow.GroupUUID);

                                        // 提示进度
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        // Progress for a written row.
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        // 成功计数
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        #endregion                                 
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Logs the exception, then clears the flag that ends the batch loop.
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }

                #endregion

            }
            catch (Exception e)
            {
                // Failures outside the per-batch try end here.
                BLLCom.ConfigException(e);
            }
            finally
            {
                // The connection is closed only when aInDB is false, including after the
                // force-path return.
                if (!aInDB)
                {
                    aKey.CloseConn();
                }
            }

            // Returned in every outcome.
            return _EditResult;
        }

        #endregion

        #region 删除文本

        /// <summary>
        /// 批量清除（清除所有）
        /// </summary>
        /// <param name="aComm">异步信息</param>
        /// <param name="aInDB"></param>
        /// <param name="aKey"></param>
        /// <param name="aCondition">自定义条件</param>
        /// <param name="aData">序列化后的操作数据</param>
        /// <returns></returns>
        public AdvEditResult WordDeleteForce(TaskCommand aComm, bool aInDB, DBKey aKey, WhereGroup aCondition, WordDeleteEditModel aData)
        {
            // 返回值
            AdvEditResult _EditResult = new AdvEditResult();

            // One outer try and no per-batch catch: any exception, including one from a single
            // row, ends the edit here.
            try
            {
                #region 设置参数
                // Client-state check before the helper is read.
                aKey.CheckClientState();
                // First status text.
                aComm.FillModelS("", EditorLanguage.GetLanguage("ProcessingCondition"));

                // 数据库名
                DBHelper _DBHelper = aKey.DBHelper;

                // 换取主键和分区键
                GridIndexFactory _GridAgent = new GridIndexFactory(aKey, aCondition);
                // 网格聚合索引对象
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

                #endregion

                #region 获取UUID（同时会使用条件过滤）
                // (v2.16.30 本来批量修改使用 _GridConditionLinq "_" 下划线开头， 现统一使用不下划线的变量，方便管理)
                var _GridConditionLinq = aCondition;
                // Criteria records the caller's condition object directly, without a clone.
                _EditResult.Criteria = _GridConditionLinq.ToString();   // 后面查询条件需要变化（这是默认条件）

                // 视图上选择的UUID
                List<long> _SelectUUIDs = null;
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<long> _MapSelectUUIDs = null;

                // 准备线程参数

                int _TaskTotalCount = 0;
                // Advanced only for rows that are written; see the skip path below.
                int _TaskCurrentCount = 0;
                // Never set to false in this method; the loops end on cancellation, when no
                // batches are left, or on an exception.
                bool _TaskResult = true;
                #endregion

                #region 交由任务清理

                // 视图上选择的UUID
                List<List<long>> _SelectUUIDs_T = new List<List<long>>();
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<List<long>> _MapSelectUUIDs_T = new List<List<long>>();

                // Both selections are null here, so CreateTemporaryTablePKArr receives two empty
                // group lists.
                if (_MapSelectUUIDs != null)
                    TPLHelper.GroupTask(_MapSelectUUIDs, 10000).ForEach(c => _MapSelectUUIDs_T.Add(c));
                if (_SelectUUIDs != null)
                    TPLHelper.GroupTask(_SelectUUIDs, 10000).ForEach(c => _SelectUUIDs_T.Add(c));

                // 正式线程参数
                _DBHelper.CreateTemporaryTablePKArr(_DBHelper.Conn, _SelectUUIDs_T, _MapSelectUUIDs_T);

                // The staged count becomes both the progress total and TotalCount.
                _TaskTotalCount = _EditResult.TotalCount = _DBHelper.CountTemporaryTableData(_DBHelper.Conn);

                #endregion

                #region 开线程准备需要修改的数据库字段

                // One timestamp for every updated row.
                DateTime _UpdateTime = MyTools.GetCurrentTime();

                // 受影响列(多线程后合并数据)
                List<String> _UpdateColumns = new List<string> { };

                // Same column preparation: requested columns deduplicated, then AuditStatus, Tag
                // and LastUpdateTime.
                if (aData.Coloums != null)
                {
                    foreach (String strTmp in aData.Coloums)
                    {
                        if (!_UpdateColumns.Contains(strTmp))
                        {
                            _UpdateColumns.Add(strTmp);
                        }
                    }
                    if (!_UpdateColumns.Contains(SysColumns.AuditStatus))
                    {
                        _UpdateColumns.Add(SysColumns.AuditStatus);
                    }
                    if (!_UpdateColumns.Contains(SysColumns.Tag))
                    {
                        _UpdateColumns.Add(SysColumns.Tag);
                    }
                    if (!_UpdateColumns.Contains(SysColumns.LastUpdateTime))
                    {
                        _UpdateColumns.Add(SysColumns.LastUpdateTime);
                    }
                    // LocalStatus goes into the caller's aData.Coloums in place, after the update
                    // list has been built.
                    if (!aData.Coloums.Contains(SysColumns.LocalStatus))
                    {
                        aData.Coloums.Add(SysColumns.LocalStatus);
                    }
                }

                #endregion

                #region 获得Key(EUUID_CONNECT)

                List<Int64> taskUuid;
                // Batch loop over the staged UUIDs.
                while (_DBHelper.GetKeyFromTemporaryTablePKArr(_DBHelper.Conn, out taskUuid) && _TaskResult)
                {
                    #region 

                    // Per-batch cancellation check, repeated for each row.
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    if (!_TaskResult)
                    {
                        break;
                    }

                    #region 修改现有数据
                    // 库中查询条件(联合上面获取的UUID，取出相应的数据)

                    // 库中查询条件
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    // Only rows of the current batch are selected.
                    SqlWhere _SqlWhereData1 = SQLHelper.GetWhereContain(ESqlConnectionSign.ANDSIGN, SysColumns.UUID, taskUuid);  // 序列ID IN (1,2,3)
                    _SqlWhere.Add(_SqlWhereData1);

                    // 多线程后合并数据                  
                    using (DbCommand _SelectCommand = SQLHelper.GetSelectCommand(_DBHelper.Conn, _SqlWhere))
                    {
                        // UPDATE
                        using (DbCommand _UpdateCommand = SQLHelper.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            #region 更新附加信息Tag 

                            // 更新附加信息Tag
                            DbCommand _TagCommand = null;
                            // The tag command exists only when IgnoreTagCheck is 0 at batch start;
                            // a null command skips the tag write for every row.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                _TagCommand = SQLHelper.GetDefaultTagCommand(_DBHelper.Conn);
                            }

                            #endregion

                            // 集合列表
                            using (DbDataReader _Reader = SQLHelper.ExecuteReader(_SelectCommand))
                            {
                                // A null reader means nothing is processed for this batch.
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Per-row stop check.
                                        if (!_TaskResult)
                                        {
                                            break;
                                        }
                                        // A cancel ends the row loop; the batch loop stops on its
                                        // next check.
                                        if (aComm.IsCancel)
                                        {
                                            break;
                                        }

                                        #region 开始修改数据库 单独数据
                                        // 单个数据
                                        MSeniorGoodsWindow _SeniorGoodsWindow = new MSeniorGoodsWindow();

                                        // A fresh model for each row.
                                        ReaderToModel(_Reader, _SeniorGoodsWindow, null);

                                        // 根据具体的条件执行编辑操作
                                        if (!DeleteTextURLEdit(_SeniorGoodsWindow, aData))
                                        {
                                            // In this method, rows that DeleteTextURLEdit leaves
                                            // unchanged are skipped without any progress report,
                                            // so the reported current value counts written rows
                                            // only and can stay below the total.
                                            continue;
                                        }

                                        // 【替换字段功能】对替换字段后数据校验是否合法也放开

                                        List<ValidResult> _reValue = ToValid(aKey, _SeniorGoodsWindow, aData.Coloums, true);
                                        // Null unless validation reported results.
                                        List<LocalStatusModel> _reValueSys = null;
                                        if (_reValue != null && _reValue.Count > 0)
                                        {
                                            _reValueSys = new List<LocalStatusModel>();
                                            foreach (ValidResult _item in _reValue)
                                            {
                                                LocalStatusModel _reValueSys3 = new LocalStatusModel();
                                                _reValueSys3.ColumnName = _item.ColumnName;
                                                _reValueSys3.ErrorCode = _item.ErrorCode;
                                                _reValueSys.Add(_reValueSys3);
                                            }
                                        }
                                        // Stored status parsed for the merge.
                                        List<LocalStatusModel> _S = JsonHelper.Deserialize<List<LocalStatusModel>>(_SeniorGoodsWindow.LocalStatus);
                                        // New errors replace the entries for the edited columns.
                                        // For example, stored [Memo:E1] with Memo edited and a new
                                        // Memo:E2 gives [Memo:E2].
                                        if (_reValueSys != null && _reValueSys.Count > 0)
                                        {
                                            if (_S == null) _S = new List<LocalStatusModel>();
                                            _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            _S.AddRange(_reValueSys);
                                        }
                                        else
                                        {
                                            // Without new errors, entries for the edited columns
                                            // are cleared.
                                            if (_S != null)
                                                _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        // An empty result is stored as an empty string.
                                        if (_S == null || _S.Count == 0)
                                        {
                                            _SeniorGoodsWindow.LocalStatus = "";
                                        }
                                        else
                                        {
                                            _SeniorGoodsWindow.LocalStatus = JsonHelper.SerializeObject(_S);
                                        }

                                        // Only a Default tag is changed.
                                        if (_SeniorGoodsWindow.Tag == ETagType.Default)
                                        {
                                            // aInDB true gives ClientAdd, false gives ServerAdd.
                                            _SeniorGoodsWindow.Tag = aInDB ? ETagType.ClientAdd : ETagType.ServerAdd;
                                        }

                                        // Shared timestamp for the update.
                                        _SeniorGoodsWindow.LastUpdateTime = _UpdateTime;

                                        // 赋值并执行

                                        SQLHelper.SetParameter(_UpdateCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);

                                        // Column parameters come from the model for each name in
                                        // _UpdateColumns.
                                        SQLHelper.SetParameter(_UpdateCommand, _SeniorGoodsWindow, _UpdateColumns.ToArray());
                                        // One update per changed row, reusing the batch's command.
                                        SQLHelper.ExecuteNonQuery(_UpdateCommand);


                                        // The tag write runs only when the command was built for
                                        // this batch.
                                        if (_TagCommand != null)
                                        {
                                            SQLHelper.SetParameter(_TagCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);
                                            SQLHelper.ExecuteNonQuery(_TagCommand);
                                        }

                                        // 变动了聚合索引                                        
                                        _TreeStatus.Add(EDataType.SeniorGoodsWindow, _SeniorGoodsWindow.GroupUUID);

                                        // 提示进度
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        // Progress here counts written rows only, because skipped
                                        // rows do not report.
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        // 成功计数
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        #endregion                                 
                                    }
                                }
                            }
                        }
                    }

                    #endregion

                    #endregion
                }

                #endregion

            }
            catch (Exception e)
            {
                // Failures anywhere in the run end here; no further batches are tried.
                BLLCom.ConfigException(e);
            }
            finally
            {
                // The connection is closed only when aInDB is false.
                if (!aInDB)
                {
                    aKey.CloseConn();
                }
            }

            // Returned in every outcome.
            return _EditResult;
        }

        /// <summary>
        /// 删除文本(WordEdit 多线程)
        /// 目前只删除字符串类型
        /// </summary>
        /// <param name="aComm">线程通讯信息</param>
        /// <param name="aInDB">是否服务器</param>
        /// <param name="aKey">数据库链接</param>
        /// <param name="aCondition">自定义条件</param>
        /// <param name="aData">操作数据</param>
        /// <returns></returns>
        public AdvEditResult WordDeleteFy(TaskCommand aComm, bool aInDB, DBKey aKey, WhereGroup aCondition, WordDeleteEditModel aData)
        {
            // 返回值
            AdvEditResult _EditResult = new AdvEditResult();

            // Outer try only: this method has no per-batch catch, so any row or batch failure ends
            // the edit in the catch below.
            try
            {
                #region 设置参数
                // Checked before the style hand-off; WordDeleteForce checks again on the force
                // path.
                aKey.CheckClientState();
                // First status text, before the style decision.
                aComm.FillModelS("", EditorLanguage.GetLanguage("ProcessingCondition"));

                // 数据库名
                DBHelper _DBHelper = aKey.DBHelper;

                // 强制替换(替换所有数据)
                if (aData.DeleteStyle == EDeleteStyle.ForceDelete)
                {
                    // Force style delegates to WordDeleteForce and returns its result; that path
                    // ignores the UUID selections and the backup option.
                    return WordDeleteForce(aComm, aInDB, aKey, aCondition, aData);
                }

                // 换取主键和分区键
                GridIndexFactory _GridAgent = new GridIndexFactory(aKey, aCondition);
                // 网格聚合索引对象
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

                #endregion

                #region 获取UUID（同时会使用条件过滤）
                // (v2.16.30 本来批量修改使用 _GridConditionLinq "_" 下划线开头， 现统一使用不下划线的变量，方便管理)
                WhereGroup _GridConditionLinq = (WhereGroup)aCondition.Clone();
                // Criteria records the text of a clone of the caller's condition.
                _EditResult.Criteria = _GridConditionLinq.ToString();   // 后面查询条件需要变化（这是默认条件）

                // Second status text, shown while the selections are staged.
                aComm.FillModelS("", EditorLanguage.GetLanguage("LaGettingselecteddata"));

                // 视图上选择的UUID
                List<long> _SelectUUIDs = aData.UUIDs;
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<long> _MapSelectUUIDs = aData.MapUUIDs;


                // 准备线程参数

                int _TaskTotalCount = 0;
                // Counts every row read, including the ones OldDeleteFun leaves unchanged.
                int _TaskCurrentCount = 0;
                // Nothing in this method clears the flag; the loops end on cancellation, when no
                // batches are left, or on an exception.
                bool _TaskResult = true;
                #endregion

                #region 交由任务清理

                // 视图上选择的UUID
                List<List<long>> _SelectUUIDs_T = new List<List<long>>();
                // 地图上选择的UUID（在视图上没选中时进行合并）
                List<List<long>> _MapSelectUUIDs_T = new List<List<long>>();

                // Map and view selections are grouped separately; a null list adds no groups.
                if (_MapSelectUUIDs != null)
                    TPLHelper.GroupTask(_MapSelectUUIDs, 10000).ForEach(c => _MapSelectUUIDs_T.Add(c));
                if (_SelectUUIDs != null)
                    TPLHelper.GroupTask(_SelectUUIDs, 10000).ForEach(c => _SelectUUIDs_T.Add(c));

                // 正式线程参数
                _DBHelper.CreateTemporaryTablePKArr(_DBHelper.Conn, _SelectUUIDs_T, _MapSelectUUIDs_T);

                // One staged count feeds both the progress total and TotalCount.
                _TaskTotalCount = _EditResult.TotalCount = _DBHelper.CountTemporaryTableData(_DBHelper.Conn);

                #endregion

                #region 开线程准备需要修改的数据库字段

                // Shared timestamp, used only when rows are updated rather than inserted.
                DateTime _UpdateTime = MyTools.GetCurrentTime();

                // 受影响列(多线程后合并数据)
                List<String> _UpdateColumns = new List<string> { };

                // Same column preparation as the other methods.
                if (aData.Coloums != null)
                {
                    foreach (String strTmp in aData.Coloums)
                    {
                        if (!_UpdateColumns.Contains(strTmp))
                        {
                            _UpdateColumns.Add(strTmp);
                        }
                    }
                    if (!_UpdateColumns.Contains(SysColumns.AuditStatus))
                    {
                        _UpdateColumns.Add(SysColumns.AuditStatus);
                    }
                    if (!_UpdateColumns.Contains(SysColumns.Tag))
                    {
                        _UpdateColumns.Add(SysColumns.Tag);
                    }
                    if (!_UpdateColumns.Contains(SysColumns.LastUpdateTime))
                    {
                        _UpdateColumns.Add(SysColumns.LastUpdateTime);
                    }
                    // LocalStatus is added to the caller's aData.Coloums in place.
                    if (!aData.Coloums.Contains(SysColumns.LocalStatus))
                    {
                        aData.Coloums.Add(SysColumns.LocalStatus);
                    }
                }

                #endregion

                #region 获得Key(EUUID_CONNECT)

                List<Int64> taskUuid;
                // Batch loop over the staged UUIDs.
                while (_DBHelper.GetKeyFromTemporaryTablePKArr(_DBHelper.Conn, out taskUuid) && _TaskResult)
                {
                    // Cancellation is checked per batch and per row.
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    if (!_TaskResult)
                    {
                        break;
                    }

                    #region 修改现有数据
                    // 库中查询条件(联合上面获取的UUID，取出相应的数据)

                    // 库中查询条件
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    // Only rows of the current batch are selected.
                    SqlWhere _SqlWhereData1 = SQLHelper.GetWhereContain(ESqlConnectionSign.ANDSIGN, SysColumns.UUID, taskUuid);  // 序列ID IN (1,2,3)
                    _SqlWhere.Add(_SqlWhereData1);

                    // 多线程后合并数据                  
                    DbCommand _SelectCommand = SQLHelper.GetSelectCommand(_DBHelper.Conn, _SqlWhere);
                    // UPDATE

                    DbCommand _UpdateCommand = null;
                    DbCommand _InsertCommand = null;
                    // Backup mode inserts the whole model; otherwise only _UpdateColumns are
                    // updated. Just one command is built per batch.
                    if (aData.NeedBackup)
                    {
                        _InsertCommand = SQLHelper.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        _UpdateCommand = SQLHelper.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    // 更新附加信息Tag
                    DbCommand _TagCommand = null;
                    // The tag command is built only when IgnoreTagCheck is 0 at batch start; the
                    // write below checks it for null.
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        _TagCommand = SQLHelper.GetDefaultTagCommand(_DBHelper.Conn);
                    }

                    // 集合列表
                    using (DbDataReader _Reader = SQLHelper.ExecuteReader(_SelectCommand))
                    {
                        // A null reader means no rows for this batch.
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                // Per-row stop check.
                                if (!_TaskResult)
                                {
                                    break;
                                }
                                // A cancel ends this batch's rows; the batch loop stops on its
                                // next check.
                                if (aComm.IsCancel)
                                {
                                    break;
                                }

                                #region 开始修改数据库 单独数据
                                // 单个数据
                                MSeniorGoodsWindow _SeniorGoodsWindow = new MSeniorGoodsWindow();

                                // A fresh model for each row.
                                ReaderToModel(_Reader, _SeniorGoodsWindow, null);

                                // 根据具体的条件执行编辑操作
                                if (!OldDeleteFun(_SeniorGoodsWindow, aData))
                                {
                                    // 提示进度
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    // Rows that OldDeleteFun leaves unchanged advance progress but
                                    // not SuccessCount.
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                    // Unchanged rows are not validated, written or recorded.
                                    continue;
                                }

                                // 【加入操作痕迹】
                                if (aData.NeedBackup)
                                {
                                    // The saved LocalStatus is restored after SetAddDefault and
                                    // UpdateBak, so those calls do not alter the status used in
                                    // the merge.
                                    string nLocalStatus = _SeniorGoodsWindow.LocalStatus;
                                    SetAddDefault(aKey, _SeniorGoodsWindow);
                                    UpdateBak(_SeniorGoodsWindow);
                                    _SeniorGoodsWindow.LocalStatus = nLocalStatus;
                                }
                                else
                                {
                                    // Only the update path uses the shared timestamp.
                                    _SeniorGoodsWindow.LastUpdateTime = _UpdateTime;
                                }

                                // 【替换字段功能】对替换字段后数据校验是否合法也放开

                                List<ValidResult> _reValue = ToValid(aKey, _SeniorGoodsWindow, aData.Coloums, true);
                                // Null unless validation reported results.
                                List<LocalStatusModel> _reValueSys = null;
                                if (_reValue != null && _reValue.Count > 0)
                                {
                                    _reValueSys = new List<LocalStatusModel>();
                                    foreach (ValidResult _item in _reValue)
                                    {
                                        LocalStatusModel _reValueSys3 = new LocalStatusModel();
                                        _reValueSys3.ColumnName = _item.ColumnName;
                                        _reValueSys3.ErrorCode = _item.ErrorCode;
                                        _reValueSys.Add(_reValueSys3);
                                    }
                                }
                                // Stored status parsed back for the merge.
                                List<LocalStatusModel> _S = JsonHelper.Deserialize<List<LocalStatusModel>>(_SeniorGoodsWindow.LocalStatus);
                                // New errors replace the entries for the edited columns; a missing
                                // stored list starts empty.
                                if (_reValueSys != null && _reValueSys.Count > 0)
                                {
                                    if (_S == null) _S = new List<LocalStatusModel>();
                                    _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    _S.AddRange(_reValueSys);
                                }
                                else
                                {
                                    // Without new errors, entries for the edited columns are
                                    // cleared.
                                    if (_S != null)
                                        _S.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }
                                // An empty result is stored as an empty string.
                                if (_S == null || _S.Count == 0)
                                {
                                    _SeniorGoodsWindow.LocalStatus = "";
                                }
                                else
                                {
                                    _SeniorGoodsWindow.LocalStatus = JsonHelper.SerializeObject(_S);
                                }

                                if (_SeniorGoodsWindow.Tag == ETagType.Default)
                                {
                                    // Unlike the Fy replace and insert methods, a Default tag here
                                    // follows aInDB: true gives ClientAdd, false gives ServerAdd.
                                    _SeniorGoodsWindow.Tag = aInDB ? ETagType.ClientAdd : ETagType.ServerAdd;
                                }

                                // 赋值并执行
                                if (aData.NeedBackup)
                                {
                                    // Backup insert of the whole model; no tag write on this path.
                                    SQLHelper.SetParameter(_InsertCommand, _SeniorGoodsWindow);
                                    SQLHelper.ExecuteNonQuery(_InsertCommand);
                                }
                                else
                                {
                                    // Update keyed by UUID, with columns from _UpdateColumns.
                                    SQLHelper.SetParameter(_UpdateCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);

                                    SQLHelper.SetParameter(_UpdateCommand, _SeniorGoodsWindow, _UpdateColumns.ToArray());
                                    SQLHelper.ExecuteNonQuery(_UpdateCommand);


                                    // The tag write runs only when the command was built for this
                                    // batch.
                                    if (_TagCommand != null)
                                    {
                                        SQLHelper.SetParameter(_TagCommand, SysColumns.UUID, _SeniorGoodsWindow.UUID);
                                        SQLHelper.ExecuteNonQuery(_TagCommand);
                                    }
                                }



                                // 备份需变动网格
                                if (aData.NeedBackup)
                                {
                                    // Grid-index changes are recorded for backup inserts only,
                                    // keyed by GroupUUID and UUID.
                                    _GridAgent.Add(EDataType.SeniorGoodsWindow, _SeniorGoodsWindow.GroupUUID, _SeniorGoodsWindow.UUID);
                                }

                                // 变动了聚合索引                                        
                                _TreeStatus.Add(EDataType.SeniorGoodsWindow, _SeniorGoodsWindow.GroupUUID);

                                // 提示进度
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                // Progress for a written row.
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                // 成功计数
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                #endregion                                 
                            }
                        }
                    }
                    #endregion
                }

                #endregion

            }
            catch (Exception e)
            {
                // Any failure in staging or in any batch ends here; later batches are not tried.
                BLLCom.ConfigException(e);
            }
            finally
            {
                // The connection is closed only when aInDB is false, including after the
                // force-path return.
                if (!aInDB)
                {
                    aKey.CloseConn();
                }
            }

            // Returned in every outcome, with the counts reached so far.
            return _EditResult;
        }

        #endregion 

        #endregion
    }


}
