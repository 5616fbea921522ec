/*
 * Copies or edits rows of the senior goods card sub-chain table in batches, reading each batch
 * through a data reader and writing rows back one at a time. Every method counts its target rows,
 * fetches the UUID column, splits it with CommTask.GetTaskUuid, and selects one batch at a time by
 * UUID. Each row is loaded by ReaderToModel, changed, checked with ToValid, its LocalStatus JSON
 * merged with the new errors, then inserted or updated, and the grid cache and tree status
 * factories are told. A captured _TaskResult flag and aComm.IsCancel are checked before each batch
 * and row.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级商品关联表 BLL
    /// </summary>
    public partial class BSeniorGoodsCardSubChain
    {
        #region 从一级组织

        /// <summary>
        /// 从一级组织复制数据到指定组
        /// </summary>
        public void AddFromToLevleOnce
            (
            TaskCommand aComm
            , DBHelper _DBHelper
            , URLEditModel aData
            , DBKey aKey
            , GridIndexFactory _GridAgent
            , TreeEditStatusFactory _TreeStatus
            , MGroup _ParentGroup
            , AdvEditResult _EditResult
            )
        {
            // Copies every row of the table into _ParentGroup. Each row read gets the parent
            // group's ID, UUID, PlanID and PlanUUID, then SetAddDefault, then validation of four
            // fixed columns, and is inserted through one insert command that is reused for the
            // whole batch. The flag starts true and is cleared only in the catch below. Because
            // the batch delegate captures it, a failure in one batch makes every later batch
            // return at its first check.
            bool _TaskResult = true;//标识此方法中，一系列批量操作是否失败。如果任一批量操作失败，则此变量为false
            // The counter is captured by the delegate and shared by all batches, so progress keeps
            // rising from batch to batch instead of restarting. It moves once for each row read.
            int _TaskCurrentCount = 0;//当前已操作条数
            // Counts all rows with no filter and takes the Answer of the first result entry. This
            // call is outside the try block, so any exception here, including one from an empty
            // result list, goes to the caller and not to BLLCom.FormatException.
            int _TaskTotalCount = iDal.GetCount(_DBHelper.Conn)[0].Answer;//需要操作的总条数

            if (!_TaskResult)
            {
                return;
            }

            // With zero rows to copy, the method ends before fetching any UUIDs, so no batches,
            // inserts or cache updates happen.
            if (_TaskTotalCount <= 0)
            {
                return;
            }

            // Cancel is checked here, again after the UUID fetch, before each batch and before
            // each row. Any of these returns leaves the rows already inserted in place.
            if (aComm.IsCancel)
            {
                return;
            }

            //获取UUID列
            List<string> _UUID = iDal.GetSingleColumn(_DBHelper.Conn, "UUID");

            if (!_TaskResult)
            {
                return;
            }

            if (aComm.IsCancel)
            {
                return;
            }

            // GetTaskUuid turns the UUID strings into batches of longs. Each inner list becomes
            // one select filtered by a UUID contains condition, so the reader only holds one batch
            // at a time.
            List<List<long>> _TaskUuids = CommTask.GetTaskUuid(_UUID, aComm);

            //分批处理
            _TaskUuids.ForEach(delegate (List<long> taskUuid)
            {
                // The try covers one batch only. On an exception the error goes to
                // BLLCom.FormatException and the shared flag is cleared. ForEach still calls the
                // delegate for the remaining batches, and each of them returns at once.
                try
                {
                    // A return inside this delegate ends only the current batch and ForEach moves
                    // on. The flag and the cancel check are what keep later batches from doing
                    // work.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> _Where = new List<SqlWhere>();

                    //获取指定范围 相关表中指定未删除的数据
                    SqlWhere _SelectWhere = iDal.GetWhereContain
                        (
                        ESqlConnectionSign.And
                        , JW_SeniorGoodsCardSubChain.UUID
                        , taskUuid
                        );

                    // Only the batch condition is applied, so every row in the batch is copied.
                    // This matches the unfiltered total counted above.
                    _Where.Add(_SelectWhere);

                    // The select command, the insert command and the reader are created once per
                    // batch. The using blocks dispose them when the batch ends, also when a check
                    // below returns early or an exception jumps to the catch.
                    using (DbCommand _Source = iDal.GetSelectCommand(_DBHelper.Conn, _Where))
                    {
                        using (DbCommand _Target = iDal.GetInsertCommand(_DBHelper.Conn))
                        {
                            using (DbDataReader _DR = iDal.ExecuteReader(_Source))
                            {
                                // A null reader is treated as an empty batch: nothing is inserted
                                // and the counter does not move for it.
                                if (_DR != null)
                                {
                                    //读取当前任务内数据集
                                    while (_DR.Read())
                                    {
                                        // Returning from inside the reader loop leaves through all
                                        // the using blocks, so the reader and both commands are
                                        // disposed before the delegate exits.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }

                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        //转为实体类
                                        MSeniorGoodsCardSubChain _Data = new MSeniorGoodsCardSubChain();

                                        // A new model for each row keeps values read from one row
                                        // from carrying over into the next.
                                        ReaderToModel(_DR, _Data);

                                        //更新所属计划、组的ID与UUID值
                                        _Data.GroupID = _ParentGroup.ID;
                                        // The group and plan fields are overwritten before
                                        // SetAddDefault runs, so the defaults are applied to a row
                                        // that already belongs to the target group. The grid and
                                        // tree updates below use this new GroupUUID.
                                        _Data.GroupUUID = _ParentGroup.UUID;
                                        _Data.PlanID = _ParentGroup.PlanID;
                                        _Data.PlanUUID = _ParentGroup.PlanUUID;

                                        // This copy is taken before SetAddDefault. Both branches
                                        // of the status output below overwrite it before it is
                                        // written back, so the value read here never reaches the
                                        // insert.
                                        string _LocalStatus = _Data.LocalStatus;

                                        //为执行增加方法一系列数据赋予规范初始值
                                        SetAddDefault(aKey, _Data);

                                        //验证数据，限定不修改验证列
                                        List<string> _Cols = new List<string>() {
                                        JW_SeniorGoodsCardSubChain.SubStandardName
                                        , JW_SeniorGoodsCardSubChain.LocalStatus
                                        , JW_SeniorGoodsCardSubChain.Tag
                                        , JW_SeniorGoodsCardSubChain.FinalTag
                                        };

                                        // Only these four columns are validated. The same list
                                        // later decides which entries of the stored LocalStatus
                                        // JSON are dropped, so the status entry of any column not
                                        // in the list stays as it was.
                                        List<ValidResult> _VaResult = ToValid(aKey, _Data, _Cols);

                                        //验证出错列提示列表
                                        List<LocalStatusModel> _VaStatusModel = new List<LocalStatusModel>();

                                        // Each validation result becomes one LocalStatusModel that
                                        // carries only its column name and error code. When there
                                        // are no errors the list stays empty.
                                        if (_VaResult != null && _VaResult.Count > 0)
                                        {
                                            foreach (ValidResult _Item in _VaResult)
                                            {
                                                LocalStatusModel _MDL = new LocalStatusModel();
                                                _MDL.ColumnName = _Item.ColumnName;
                                                _MDL.ErrorCode = _Item.ErrorCode;
                                                _VaStatusModel.Add(_MDL);
                                            }
                                        }

                                        //原表已存在提示信息
                                        List<LocalStatusModel> _OldResult = JsonHelper.Deserialize<List<LocalStatusModel>>(_Data.LocalStatus);

                                        // Merge example: the stored status has entries for Tag and
                                        // for a column X that is not in the list, and validation
                                        // reports SubStandardName. The Tag entry is removed, X
                                        // stays and SubStandardName is appended, giving two
                                        // entries. With no new errors, only the listed columns'
                                        // entries are removed. With no stored status and no
                                        // errors, _OldResult stays null.
                                        if (_VaStatusModel != null && _VaStatusModel.Count > 0)
                                        {
                                            if (_OldResult == null)
                                            {
                                                _OldResult = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                //清除需要再次验证的列提示列表
                                                _OldResult.RemoveAll
                                                 (
                                                 e => _Cols.Contains(e.ColumnName)
                                                 );
                                            }
                                            //重写原表已存在提示信息
                                            _OldResult.AddRange(_VaStatusModel);
                                        }
                                        else if (_OldResult != null)
                                        {
                                            //清除原表已存在提示信息
                                            _OldResult.RemoveAll
                                                (
                                                e => _Cols.Contains(e.ColumnName)
                                                );
                                        }

                                        //输出最终提示信息
                                        if (_OldResult == null || _OldResult.Count == 0)
                                        {
                                            // An empty merged list is stored as an empty string
                                            // rather than as an empty JSON array. A row whose
                                            // listed errors have all cleared therefore ends with
                                            // no status text.
                                            _LocalStatus = "";
                                        }
                                        else
                                        {
                                            _LocalStatus = JsonHelper.SerializeObject(_OldResult);
                                        }

                                        //回写最终提示信息
                                        _Data.LocalStatus = _LocalStatus;

                                        // UpdateTrackPara gets the key, the model, _ValidColumns
                                        // and _Para just before the model is bound to the insert
                                        // parameters. Any change it makes to the model therefore
                                        // reaches the insert.
                                        UpdateTrackPara(aKey, _Data, _ValidColumns, _Para);

                                        // Binds the whole model to the reused insert command,
                                        // giving one insert for each row.
                                        iDal.SetParameter(_Target, _Data);

                                        // After the insert, the grid cache is given the table
                                        // type, the new group UUID and the row UUID, so the copied
                                        // row is listed under the target group.
                                        iDal.ExecuteNonQuery(_Target);

                                        //更新行缓存
                                        _GridAgent.Add
                                            (
                                            EDataType.SqliteTable
                                            , _Data.GroupUUID
                                            , _Data.UUID
                                            );
                                        //更新树节点状态
                                        //根据内存占位模式属性
                                        if (ConfigEditRef.EditResultTreeEnum == EEditResultTree.NonShow)
                                        {
                                            // Tree status is updated for each row. NonShow records
                                            // the group through Add, Immediately records it
                                            // through AddImmediately with the key, and any other
                                            // EditResultTreeEnum value updates no tree status.
                                            _TreeStatus.Add
                                                    (
                                                    EDataType.SqliteTable
                                                    , _Data.GroupUUID
                                                    );
                                        }
                                        else if (ConfigEditRef.EditResultTreeEnum == EEditResultTree.Immediately)
                                        {
                                            // AddImmediately is the only tree call that also gets
                                            // aKey. Every row in this copy passes the same group
                                            // UUID, because all rows were moved into _ParentGroup.
                                            _TreeStatus.AddImmediately
                                                     (
                                                    aKey
                                                    , EDataType.SqliteTable
                                                    , _Data.GroupUUID
                                                    );
                                        }

                                        //更新计数
                                        MyTools.CountIncrement(ref _TaskCurrentCount);

                                        // Progress is reported as rows done against the total
                                        // counted at the start, for example 40 of 250 after the
                                        // fortieth row. No success count is kept for this copy.
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }

                    }
                }
                catch (Exception _Ex)
                {
                    // The error is formatted with the add-error message. Rows inserted earlier in
                    // this batch or in earlier batches are not removed here.
                    BLLCom.FormatException(_Ex, ConstMessage.Basic.AddError);

                    //标识方法整体失败
                    _TaskResult = false;

                    // This return ends only the failing batch's delegate. The cleared flag is what
                    // stops the batches after it.
                    return;
                }
            }
            );
        }

        #endregion

        #region 高级编辑

        /// <summary>
        /// 批量修改
        /// </summary>
        public void EditReplaceOnce
            (
            TaskCommand aComm
            , DBHelper _DBHelper
            , WordReplaceEditModel aData
            , Regex _Regex
            , DBKey aKey
            , GridIndexFactory _GridAgent
            , TreeEditStatusFactory _TreeStatus
            , AdvEditResult _EditResult
            )
        {
            // Applies a word edit to the rows that match aData.Where. WordReplaceFun is given each
            // row, and rows it rejects are counted and skipped. Accepted rows are revalidated and
            // then either inserted as new backup rows or updated in place, depending on
            // aData.NeedBackup.
            bool _TaskResult = true;//标识此方法中，一系列批量操作是否失败。如果任一批量操作失败，则此变量为false
            // The update command writes the caller's columns plus LocalStatus, Tag and
            // LastUpdateTime, which this method always rewrites. For example, two names in Coloums
            // give five columns, and a null Coloums gives just the three.
            List<string> _UpdateColumns = new List<string>(aData.Coloums ?? Enumerable.Empty<string>()) { JW_SeniorGoodsCardSubChain.LocalStatus, JW_SeniorGoodsCardSubChain.Tag, JW_SeniorGoodsCardSubChain.LastUpdateTime };
            // One timestamp is taken before the loop, so every row updated in place during this
            // run gets the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;//当前已操作条数
            // The total is the number of rows that match aData.Where. Each batch select adds the
            // same filter, so the progress total and the rows read agree.
            int _TaskTotalCount = iDal.GetCount(_DBHelper.Conn, new List<SqlWhere>() { aData.Where })[0].Answer;//需要操作的总条数

            if (!_TaskResult)
            {
                return;
            }

            // If no rows match, the run ends before any command is built.
            if (_TaskTotalCount <= 0)
            {
                return;
            }

            if (aComm.IsCancel)
            {
                return;
            }

            //获取UUID列
            List<string> _UUID = iDal.GetSingleColumn(_DBHelper.Conn, "UUID");

            if (!_TaskResult)
            {
                return;
            }

            if (aComm.IsCancel)
            {
                return;
            }

            // The UUID list is fetched without aData.Where, so the batches cover the whole table
            // and the filter is applied in each batch's select. A batch with no matching rows
            // simply reads nothing.
            List<List<long>> _TaskUuids = CommTask.GetTaskUuid(_UUID, aComm);

            //分批处理
            _TaskUuids.ForEach(delegate (List<long> taskUuid)
            {
                try
                {
                    // Once a batch has failed, this check makes every later batch return before it
                    // builds its commands.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> _Where = new List<SqlWhere>();

                    //获取指定范围 相关表中指定未删除的数据
                    SqlWhere _SelectWhere = iDal.GetWhereContain
                        (
                        ESqlConnectionSign.And
                        , JW_SeniorGoodsCardSubChain.UUID
                        , taskUuid
                        );

                    _Where.Add(_SelectWhere);

                    // Only the batch rows that match aData.Where, which the total counts, are read.
                    _Where.Add(aData.Where);

                    //需要备份则增加备份行
                    DbCommand _Target;

                    // The target is chosen before the using blocks so that one using disposes
                    // either kind of command. With a backup, each changed row is inserted as a new
                    // row. Otherwise an update command over _UpdateColumns rewrites the existing
                    // row, keyed by UUID.
                    if (aData.NeedBackup)
                    {
                        _Target = iDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        _Target = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    using (DbCommand _Source = iDal.GetSelectCommand(_DBHelper.Conn, _Where))
                    {
                        using (_Target)
                        {
                            // The tag command is built even when NeedBackup is set, but only the
                            // in-place branch below runs it.
                            using (DbCommand _Default = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0)) //创建修改数据标志位操作类
                            {
                                using (DbDataReader _DR = iDal.ExecuteReader(_Source))
                                {
                                    // A null reader skips the batch without counting progress, so
                                    // the reported value can then end below the total.
                                    if (_DR != null)
                                    {
                                        //读取当前任务内数据集
                                        while (_DR.Read())
                                        {
                                            // Returning here disposes the reader and all three
                                            // commands through the surrounding using blocks.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            //转为实体类
                                            MSeniorGoodsCardSubChain _Data = new MSeniorGoodsCardSubChain();

                                            ReaderToModel(_DR, _Data);

                                            // WordReplaceFun gets the model, the regex and the
                                            // edit settings. A false result leaves the row
                                            // unwritten and does not add to SuccessCount.
                                            bool _Check = WordReplaceFun(_Data, _Regex, aData);

                                            // Skipped rows still move the progress counter, so the
                                            // reported value can still reach the total. For
                                            // example, 250 matching rows with 30 skipped still
                                            // ends at 250 of 250.
                                            if (!_Check)
                                            {
                                                //更新计数
                                                MyTools.CountIncrement(ref _TaskCurrentCount);

                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                // Continue moves to the next reader row. The backup
                                                // or timestamp step that follows runs only for rows
                                                // the edit accepted.
                                                continue;
                                            }

                                            //需要备份则插入当前行为新行
                                            if (aData.NeedBackup)
                                            {
                                                //为备份增加方法一系列数据赋予规范初始值
                                                SetAddDefault(aKey, _Data);

                                                //备份当前数据
                                                UpdateBak(_Data);
                                            }
                                            else
                                            {
                                                //赋予系统时间
                                                _Data.LastUpdateTime = _UpdateTime;
                                            }

                                            //验证数据，可以增加指定修改列验证
                                            List<ValidResult> _VaResult = ToValid(aKey, _Data, aData.Coloums);

                                            //验证出错列提示列表
                                            List<LocalStatusModel> _VaStatusModel = null;

                                            // Validation covers only aData.Coloums. In the backup
                                            // path it runs after SetAddDefault and UpdateBak, so
                                            // it checks the row as it will be inserted.
                                            if (_VaResult != null && _VaResult.Count > 0)
                                            {
                                                // The error list stays null when validation finds
                                                // nothing, and the merge below treats that the same
                                                // as no new errors.
                                                _VaStatusModel = new List<LocalStatusModel>();

                                                foreach (ValidResult _Item in _VaResult)
                                                {
                                                    LocalStatusModel _MDL = new LocalStatusModel();
                                                    _MDL.ColumnName = _Item.ColumnName;
                                                    _MDL.ErrorCode = _Item.ErrorCode;
                                                    _VaStatusModel.Add(_MDL);
                                                }
                                            }

                                            //原表已存在提示信息
                                            List<LocalStatusModel> _OldResult = JsonHelper.Deserialize<List<LocalStatusModel>>(_Data.LocalStatus);

                                            //修改、验证后的异常状态
                                            if (_VaStatusModel != null && _VaStatusModel.Count > 0)
                                            {
                                                // Stored entries for columns in aData.Coloums are
                                                // replaced by the new errors, and entries for other
                                                // columns are kept. For example, stored errors for A
                                                // and C, with Coloums [A, B] and a new error on B,
                                                // leave C and B.
                                                if (_OldResult == null)
                                                {
                                                    _OldResult = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    //清除需要再次验证的列提示列表
                                                    _OldResult.RemoveAll
                                                     (
                                                     e => aData.Coloums.Contains(e.ColumnName)
                                                     );
                                                }
                                                //重写原表已存在提示信息
                                                _OldResult.AddRange(_VaStatusModel);
                                            }
                                            else if (_OldResult != null)
                                            {
                                                //清除原表已存在提示信息
                                                _OldResult.RemoveAll
                                                    (
                                                    e => aData.Coloums.Contains(e.ColumnName)
                                                    );
                                            }

                                            //输出最终提示信息
                                            if (_OldResult == null || _OldResult.Count == 0)
                                            {
                                                // Clearing to an empty string when no entries remain
                                                // lets a row whose edited columns now pass
                                                // validation drop its status text.
                                                _Data.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Data.LocalStatus = JsonHelper.SerializeObject(_OldResult);
                                            }

                                            // Only a Default tag is raised to Update. A row that
                                            // already has another tag keeps it, so repeated edits
                                            // leave a non-default tag as it is.
                                            if (_Data.Tag == ETagType.Default)
                                            {
                                                _Data.Tag = ETagType.Update;
                                            }

                                            // In the backup path the whole model is bound to the
                                            // insert command, so the new row carries every column.
                                            if (aData.NeedBackup)
                                            {
                                                iDal.SetParameter(_Target, _Data);

                                                iDal.ExecuteNonQuery(_Target);
                                            }
                                            else
                                            {
                                                // For an in-place update the UUID is bound first as
                                                // the row key, and then only the _UpdateColumns
                                                // values. These are the same columns the update
                                                // command was built with.
                                                iDal.SetParameter(_Target, JW_SeniorGoodsCardSubChain.UUID, _Data.UUID);

                                                iDal.SetParameter(_Target, _Data, _UpdateColumns.ToArray());

                                                iDal.ExecuteNonQuery(_Target);

                                                // When IgnoreTagCheck is 0, the tag command runs for
                                                // the same UUID right after the update. Any other
                                                // value skips it, and the backup insert never runs
                                                // it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    //修改数据标志位
                                                    iDal.SetParameter(_Default, JW_SeniorGoodsCardSubChain.UUID, _Data.UUID);

                                                    iDal.ExecuteNonQuery(_Default);
                                                }
                                            }

                                            //更新行缓存
                                            if (aData.NeedBackup)
                                            {
                                                // Only a backup creates a new row, so only that path
                                                // registers a row with the grid cache. An in-place
                                                // update is keyed by the UUID the row already had.
                                                _GridAgent.Add
                                                (
                                                    EDataType.SqliteTable
                                                    , _Data.GroupUUID
                                                    , _Data.UUID
                                                );
                                            }
                                            //更新树节点状态
                                            //根据内存占位模式属性
                                            if (ConfigEditRef.EditResultTreeEnum == EEditResultTree.NonShow)
                                            {
                                                // Tree status uses the edited row's own GroupUUID,
                                                // so rows from several groups update several groups.
                                                // Any enum value other than these two updates none.
                                                _TreeStatus.Add
                                                        (
                                                        EDataType.SqliteTable
                                                        , _Data.GroupUUID
                                                        );
                                            }
                                            else if (ConfigEditRef.EditResultTreeEnum == EEditResultTree.Immediately)
                                            {
                                                _TreeStatus.AddImmediately
                                                         (
                                                        aKey,
                                                        EDataType.SqliteTable
                                                        , _Data.GroupUUID
                                                        );
                                            }

                                            //更新计数
                                            MyTools.CountIncrement(ref _TaskCurrentCount);

                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                            // SuccessCount grows only for rows that passed
                                            // WordReplaceFun and were written. This is the only
                                            // place this method adds to _EditResult.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception _Ex)
                {
                    // Errors are formatted with the advanced-edit message. Rows written before the
                    // exception stay written.
                    BLLCom.FormatException(_Ex, ConstMessage.Basic.AdvEditError);

                    //标识方法整体失败
                    _TaskResult = false;

                    // Only this batch's delegate ends here. Later batches stop at the flag check
                    // at their start.
                    return;
                }
            }
            );
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        public void URLEditOnce
            (
            TaskCommand aComm
            , DBHelper _DBHelper
            , URLEditModel aData
            , DBKey aKey
            , TreeEditStatusFactory _TreeStatus
            , AdvEditResult _EditResult
            )
        {
            // Runs URLEditFun over the rows that match aData.Where and updates each accepted row
            // in place by UUID. There is no backup branch and no grid cache call. LastUpdateTime
            // is set after validation and tag promotion, just before binding.
            bool _TaskResult = true;//标识此方法中，一系列批量操作是否失败。如果任一批量操作失败，则此变量为false
            // The same column set builds the update command below and is bound for each row, so
            // the bound values line up with the command's columns. A null Coloums leaves just the
            // three fixed columns.
            List<string> _UpdateColumns = new List<string>(aData.Coloums ?? Enumerable.Empty<string>()) { JW_SeniorGoodsCardSubChain.LocalStatus, JW_SeniorGoodsCardSubChain.Tag, JW_SeniorGoodsCardSubChain.LastUpdateTime };
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;//当前已操作条数
            // Counting with aData.Where keeps the total in step with the rows that each filtered
            // batch select returns.
            int _TaskTotalCount = iDal.GetCount(_DBHelper.Conn, new List<SqlWhere>() { aData.Where })[0].Answer;//需要操作的总条数

            if (!_TaskResult)
            {
                return;
            }

            // With nothing matching, the method returns before fetching the UUID column.
            if (_TaskTotalCount <= 0)
            {
                return;
            }

            if (aComm.IsCancel)
            {
                return;
            }

            //获取UUID列
            List<string> _UUID = iDal.GetSingleColumn(_DBHelper.Conn, "UUID");

            if (!_TaskResult)
            {
                return;
            }

            if (aComm.IsCancel)
            {
                return;
            }

            // Batches come from the full UUID column. A batch whose UUIDs have no row matching
            // aData.Where gives an empty reader and the loop moves on.
            List<List<long>> _TaskUuids = CommTask.GetTaskUuid(_UUID, aComm);

            //分批处理
            _TaskUuids.ForEach(delegate (List<long> taskUuid)
            {
                try
                {
                    // The captured flag, once cleared by a failing batch, makes each later batch
                    // return at this point.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> _Where = new List<SqlWhere>();

                    //获取指定范围 相关表中指定未删除的数据
                    SqlWhere _SelectWhere = iDal.GetWhereContain
                        (
                        ESqlConnectionSign.And
                        , JW_SeniorGoodsCardSubChain.UUID
                        , taskUuid
                        );

                    _Where.Add(_SelectWhere);

                    // Only the batch rows that match aData.Where, which the total counts, are read.
                    _Where.Add(aData.Where);

                    using (DbCommand _Source = iDal.GetSelectCommand(_DBHelper.Conn, _Where))
                    {
                        // The update command, the tag command and the reader live for one batch.
                        // Their parameters are rebound before every execution, so one set serves
                        // every row of the batch.
                        using (DbCommand _Target = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand _Default = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0)) //创建修改数据标志位操作类
                            {
                                using (DbDataReader _DR = iDal.ExecuteReader(_Source))
                                {
                                    // A null reader leaves the batch unprocessed and its rows
                                    // uncounted.
                                    if (_DR != null)
                                    {
                                        //读取当前任务内数据集
                                        while (_DR.Read())
                                        {
                                            // Returning here disposes the reader and all three
                                            // commands through the using blocks.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            //转为实体类
                                            MSeniorGoodsCardSubChain _MDL = new MSeniorGoodsCardSubChain();

                                            ReaderToModel(_DR, _MDL);

                                            // URLEditFun receives the model and aData. On false
                                            // the row is counted for progress and skipped, which
                                            // leaves it unwritten.
                                            bool _Check = URLEditFun(_MDL, aData);

                                            if (!_Check)
                                            {
                                                //更新计数
                                                MyTools.CountIncrement(ref _TaskCurrentCount);

                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                continue;
                                            }

                                            //验证数据，可以增加指定修改列验证
                                            List<ValidResult> _VaResult = ToValid(aKey, _MDL, aData.Coloums);

                                            //验证出错列提示列表
                                            List<LocalStatusModel> _VaStatusModel = null;

                                            // Validation is limited to aData.Coloums, and each
                                            // error becomes a LocalStatusModel with its column
                                            // name and error code.
                                            if (_VaResult != null && _VaResult.Count > 0)
                                            {
                                                _VaStatusModel = new List<LocalStatusModel>();

                                                foreach (ValidResult _Item in _VaResult)
                                                {
                                                    LocalStatusModel _Data = new LocalStatusModel();
                                                    _Data.ColumnName = _Item.ColumnName;
                                                    _Data.ErrorCode = _Item.ErrorCode;
                                                    _VaStatusModel.Add(_Data);
                                                }
                                            }

                                            //原表已存在提示信息
                                            List<LocalStatusModel> _OldResult = JsonHelper.Deserialize<List<LocalStatusModel>>(_MDL.LocalStatus);

                                            //修改、验证后的异常状态
                                            if (_VaStatusModel != null && _VaStatusModel.Count > 0)
                                            {
                                                // With Coloums [A] and stored errors for A and D, a
                                                // clean validation leaves only D, while a new error
                                                // on A leaves D plus the new A entry.
                                                if (_OldResult == null)
                                                {
                                                    _OldResult = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    //清除需要再次验证的列提示列表
                                                    _OldResult.RemoveAll
                                                     (
                                                     e => aData.Coloums.Contains(e.ColumnName)
                                                     );
                                                }
                                                //重写原表已存在提示信息
                                                _OldResult.AddRange(_VaStatusModel);
                                            }
                                            else if (_OldResult != null)
                                            {
                                                //清除原表已存在提示信息
                                                _OldResult.RemoveAll
                                                    (
                                                    e => aData.Coloums.Contains(e.ColumnName)
                                                    );
                                            }

                                            //输出最终提示信息
                                            if (_OldResult == null || _OldResult.Count == 0)
                                            {
                                                // No remaining entries give an empty status string
                                                // rather than an empty JSON array.
                                                _MDL.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _MDL.LocalStatus = JsonHelper.SerializeObject(_OldResult);
                                            }

                                            // Tag promotion happens after the status merge and
                                            // before binding, so rows that were Default are
                                            // written with Update.
                                            if (_MDL.Tag == ETagType.Default)
                                            {
                                                _MDL.Tag = ETagType.Update;
                                            }

                                            //赋予修改时间
                                            _MDL.LastUpdateTime = _UpdateTime;

                                            // The UUID is bound as the key, then the model values
                                            // for the update columns. LastUpdateTime was just set,
                                            // so all rows updated in this run share the start
                                            // timestamp.
                                            iDal.SetParameter(_Target, JW_SeniorGoodsCardSubChain.UUID, _MDL.UUID);

                                            iDal.SetParameter(_Target, _MDL, _UpdateColumns.ToArray());

                                            iDal.ExecuteNonQuery(_Target);

                                            // The tag command runs for the same UUID only while
                                            // IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                //修改数据标志位
                                                iDal.SetParameter(_Default, JW_SeniorGoodsCardSubChain.UUID, _MDL.UUID);

                                                iDal.ExecuteNonQuery(_Default);
                                            }

                                            //更新树节点状态
                                            //根据内存占位模式属性
                                            if (ConfigEditRef.EditResultTreeEnum == EEditResultTree.NonShow)
                                            {
                                                // NonShow and Immediately each record the row's
                                                // group. Any other setting skips tree status.
                                                _TreeStatus.Add
                                                        (
                                                        EDataType.SqliteTable
                                                        , _MDL.GroupUUID
                                                        );
                                            }
                                            else if (ConfigEditRef.EditResultTreeEnum == EEditResultTree.Immediately)
                                            {
                                                _TreeStatus.AddImmediately
                                                         (
                                                        aKey,
                                                        EDataType.SqliteTable
                                                        , _MDL.GroupUUID
                                                        );
                                            }

                                            //更新计数
                                            MyTools.CountIncrement(ref _TaskCurrentCount);

                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                            // Only rows that URLEditFun accepted and that were
                                            // updated reach this count.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception _Ex)
                {
                    // Rows already updated before the exception are left as they are. The flag
                    // below stops the remaining batches.
                    BLLCom.FormatException(_Ex, ConstMessage.Basic.AdvEditError);

                    //标识方法整体失败
                    _TaskResult = false;

                    return;
                }
            }
            );
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        public void EditReplaceOnce
            (
            TaskCommand aComm
            , DBHelper _DBHelper
            , WordInsertEditModel aData
            , DBKey aKey
            , GridIndexFactory _GridAgent
            , TreeEditStatusFactory _TreeStatus
            , AdvEditResult _EditResult
            )
        {
            // This overload takes a WordInsertEditModel and follows the in-place flow of
            // URLEditOnce. It passes the model and aData to URLEditFun, always updates by UUID,
            // and never inserts backup rows or calls the grid cache.
            bool _TaskResult = true;//标识此方法中，一系列批量操作是否失败。如果任一批量操作失败，则此变量为false
            // The written columns are the caller's Coloums plus the three columns this method
            // always sets. Two names in Coloums therefore give five parameters for each update.
            List<string> _UpdateColumns = new List<string>(aData.Coloums ?? Enumerable.Empty<string>()) { JW_SeniorGoodsCardSubChain.LocalStatus, JW_SeniorGoodsCardSubChain.Tag, JW_SeniorGoodsCardSubChain.LastUpdateTime };
            // Taken once, so every row updated in this run carries the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;//当前已操作条数
            // The total uses aData.Where, the same filter each batch select applies, so progress
            // can reach it when no row fails.
            int _TaskTotalCount = iDal.GetCount(_DBHelper.Conn, new List<SqlWhere>() { aData.Where })[0].Answer;//需要操作的总条数

            if (!_TaskResult)
            {
                return;
            }

            // A zero count returns before any UUID or command work.
            if (_TaskTotalCount <= 0)
            {
                return;
            }

            if (aComm.IsCancel)
            {
                return;
            }

            //获取UUID列
            List<string> _UUID = iDal.GetSingleColumn(_DBHelper.Conn, "UUID");

            if (!_TaskResult)
            {
                return;
            }

            if (aComm.IsCancel)
            {
                return;
            }

            // Batches are cut from the whole UUID column, and the filter is applied per batch in
            // the select.
            List<List<long>> _TaskUuids = CommTask.GetTaskUuid(_UUID, aComm);

            //分批处理
            _TaskUuids.ForEach(delegate (List<long> taskUuid)
            {
                try
                {
                    // A cleared flag or a cancel ends this batch before any command is created.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> _Where = new List<SqlWhere>();

                    //获取指定范围 相关表中指定未删除的数据
                    SqlWhere _SelectWhere = iDal.GetWhereContain
                        (
                        ESqlConnectionSign.And
                        , JW_SeniorGoodsCardSubChain.UUID
                        , taskUuid
                        );

                    _Where.Add(_SelectWhere);

                    // Only the batch rows that match aData.Where, which the total counts, are read.
                    _Where.Add(aData.Where);

                    using (DbCommand _Source = iDal.GetSelectCommand(_DBHelper.Conn, _Where))
                    {
                        // The update command is built over exactly _UpdateColumns, the same array
                        // bound for each row below.
                        using (DbCommand _Target = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand _Default = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0)) //创建修改数据标志位操作类
                            {
                                using (DbDataReader _DR = iDal.ExecuteReader(_Source))
                                {
                                    // A null reader adds nothing to progress for this batch.
                                    if (_DR != null)
                                    {
                                        //读取当前任务内数据集
                                        while (_DR.Read())
                                        {
                                            // Returning here disposes the reader and the three
                                            // commands.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            //转为实体类
                                            MSeniorGoodsCardSubChain _MDL = new MSeniorGoodsCardSubChain();

                                            ReaderToModel(_DR, _MDL);

                                            // A false result from URLEditFun means the row is
                                            // counted for progress but not written and not added
                                            // to SuccessCount.
                                            bool _Check = URLEditFun(_MDL, aData);

                                            if (!_Check)
                                            {
                                                //更新计数
                                                MyTools.CountIncrement(ref _TaskCurrentCount);

                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                continue;
                                            }

                                            //验证数据，可以增加指定修改列验证
                                            List<ValidResult> _VaResult = ToValid(aKey, _MDL, aData.Coloums);

                                            //验证出错列提示列表
                                            List<LocalStatusModel> _VaStatusModel = null;

                                            // New errors come only from the columns in
                                            // aData.Coloums, one LocalStatusModel for each
                                            // ValidResult.
                                            if (_VaResult != null && _VaResult.Count > 0)
                                            {
                                                _VaStatusModel = new List<LocalStatusModel>();

                                                foreach (ValidResult _Item in _VaResult)
                                                {
                                                    LocalStatusModel _Data = new LocalStatusModel();
                                                    _Data.ColumnName = _Item.ColumnName;
                                                    _Data.ErrorCode = _Item.ErrorCode;
                                                    _VaStatusModel.Add(_Data);
                                                }
                                            }

                                            //原表已存在提示信息
                                            List<LocalStatusModel> _OldResult = JsonHelper.Deserialize<List<LocalStatusModel>>(_MDL.LocalStatus);

                                            //修改、验证后的异常状态
                                            if (_VaStatusModel != null && _VaStatusModel.Count > 0)
                                            {
                                                // Stored entries for the edited columns are replaced
                                                // by the fresh errors. Entries for columns outside
                                                // Coloums survive both branches.
                                                if (_OldResult == null)
                                                {
                                                    _OldResult = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    //清除需要再次验证的列提示列表
                                                    _OldResult.RemoveAll
                                                     (
                                                     e => aData.Coloums.Contains(e.ColumnName)
                                                     );
                                                }
                                                //重写原表已存在提示信息
                                                _OldResult.AddRange(_VaStatusModel);
                                            }
                                            else if (_OldResult != null)
                                            {
                                                //清除原表已存在提示信息
                                                _OldResult.RemoveAll
                                                    (
                                                    e => aData.Coloums.Contains(e.ColumnName)
                                                    );
                                            }

                                            //输出最终提示信息
                                            if (_OldResult == null || _OldResult.Count == 0)
                                            {
                                                // An empty result clears the status text instead of
                                                // storing an empty array.
                                                _MDL.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _MDL.LocalStatus = JsonHelper.SerializeObject(_OldResult);
                                            }

                                            // Only a Default tag changes, to Update. Other tags
                                            // are written back unchanged.
                                            if (_MDL.Tag == ETagType.Default)
                                            {
                                                _MDL.Tag = ETagType.Update;
                                            }

                                            //赋予修改时间
                                            _MDL.LastUpdateTime = _UpdateTime;

                                            // The key is bound first, then the update columns
                                            // taken from the model. The shared timestamp was set
                                            // just above.
                                            iDal.SetParameter(_Target, JW_SeniorGoodsCardSubChain.UUID, _MDL.UUID);

                                            iDal.SetParameter(_Target, _MDL, _UpdateColumns.ToArray());

                                            iDal.ExecuteNonQuery(_Target);

                                            // The tag command follows the update only when
                                            // IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                //修改数据标志位
                                                iDal.SetParameter(_Default, JW_SeniorGoodsCardSubChain.UUID, _MDL.UUID);

                                                iDal.ExecuteNonQuery(_Default);
                                            }

                                            //更新树节点状态
                                            //根据内存占位模式属性
                                            if (ConfigEditRef.EditResultTreeEnum == EEditResultTree.NonShow)
                                            {
                                                // Tree status is keyed by each row's own GroupUUID.
                                                // Settings other than NonShow and Immediately record
                                                // nothing.
                                                _TreeStatus.Add
                                                        (
                                                        EDataType.SqliteTable
                                                        , _MDL.GroupUUID
                                                        );
                                            }
                                            else if (ConfigEditRef.EditResultTreeEnum == EEditResultTree.Immediately)
                                            {
                                                _TreeStatus.AddImmediately
                                                         (
                                                        aKey,
                                                        EDataType.SqliteTable
                                                        , _MDL.GroupUUID
                                                        );
                                            }

                                            //更新计数
                                            MyTools.CountIncrement(ref _TaskCurrentCount);

                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                            // The success count grows once for each updated row,
                                            // after progress has been reported.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception _Ex)
                {
                    // Formats the error with the advanced-edit message. Earlier updates in this
                    // and prior batches remain.
                    BLLCom.FormatException(_Ex, ConstMessage.Basic.AdvEditError);

                    //标识方法整体失败
                    _TaskResult = false;

                    // Ends this batch only. The cleared flag makes the later batches return at
                    // once.
                    return;
                }
            }
            );
        }
        #endregion
    }
}
