/*
 * Runs three bulk text edits (append, replace and delete) over GPIOAndroid rows in the editor
 * database. Each is a single streaming pass: it reads the rows matching the task's filter, lets a
 * per-operation predicate decide which rows change, revalidates the edited columns and writes each
 * changed row back. The three methods share one skeleton and differ only in the predicate, the
 * BakType code and how the edit model's Value fields are prepared. In backup mode rows are
 * re-inserted with an insert command and registered with _GridAgent; otherwise only the edited
 * columns plus RowVersion are updated by UUID. Each method reports progress through the
 * TaskCommand, returns null on cancellation, and logs then rethrows any exception.
 */
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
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
    public partial class BSeniorAndroid
    {
        #region 高级编辑-批量追加

        /// <summary>
        /// 成功更新数据
        /// </summary>
        /// <param name="aXML"></param>
        /// <param name="aComm"></param>
        /// <returns></returns>
        public AdvEditResult AddText(string aXML, TaskCommand aComm, WordInsertEditModel aData)
        {
            // The working key always targets GPIOAndroid data in the editor database. The backup
            // key comes from the cached user's ExpYear and TermType (cast to int), so the two keys
            // may point at different stores.
            DBKey aKey = new DBKey();
            aKey.DataType = EDataType.GPIOAndroid;
            aKey.DBType = EDBType.EditorDB;
            DBKey aBakKey = this._DBPathHelper.GetDBKey(this._Cache.UserInfo.ExpYear, (int)this._Cache.UserInfo.TermType);

            // The helper lives only for this call, and the using block disposes it on normal
            // return, on the early return for cancellation and when an exception is rethrown.
            using (DBHelper aDBHelper = new DBHelper())
            {
                try
                {
                    // The unit of work is marked not started and bound to both keys and this
                    // helper before any command is built. Reset is later called on this same
                    // object when the task is cancelled.
                    this._UnitWork.IsStart = false;
                    this._UnitWork.SetDBHelper(aKey, aBakKey, aDBHelper);

                    // Collects the GroupUUID of every row that is actually written; rows rejected
                    // by the predicate are never added.
                    TreeEditStatusFactory aTreeStatus = new TreeEditStatusFactory();
                    // Builds the helper's connection from the XML description. Every command below
                    // is created from aDBHelper.Conn, so this step must come first.
                    aDBHelper.CreateFrom(XmlHelper.FromXml(aXML));
                    //更新优先。下载优先
                    if (aData.Coloums.IndexOf("UpdateTime") == 0)
                        aData.Coloums.Remove("UpdateTime");
                    // UpdateTime has just been dropped, but only when it was the first entry:
                    // ["UpdateTime","Name"] becomes ["Name"], while ["Name","UpdateTime"] is kept
                    // whole. A copy is taken so that adding RowVersion affects only the write
                    // command, and aData.Coloums keeps the edited columns for validation and
                    // LocalStatus cleanup.
                    List<string> aUpdateColumns=new List<string>(aData.Coloums);
                    // RowVersion is added at most once: ["Name"] becomes ["Name","RowVersion"],
                    // and a list that already holds it is left unchanged.
                    if(!aUpdateColumns.Contains("RowVersion")) aUpdateColumns.Add("RowVersion");
                    AdvEditResult aEditResult = new AdvEditResult();
                    // Turns a null Value2 into "" so NeedAddText always receives a string.
                    aData.Value2 = aData.Value2 ?? "";
                    //追加替换匹配类，替换功能不单独做,防止追加逻辑改动导致影响到替换
                    aData.Value = "";
                    // Together with the empty Value set just above, this fixes the settings
                    // NeedAddText sees. Any Value or Value3 the caller sent is discarded.
                    aData.Value3 = "3";
                    DateTime aUpdateTime;
                    #region 处理数据
                    {
                        // Append runs stamp the model with BakType 2; ReplaceText uses 3 and
                        // DeleteText uses 4. The stamp is set before any row is read.
                        aData.BakType = 2;
                        // Captured once, so every row updated in this run gets the same
                        // LastUpdateTime.
                        aUpdateTime = DateTime.Now;

                        // The task supplies the filter for the select. NeedAddText then narrows
                        // the result row by row.
                        List<SqlWhere> aWheres = aComm.GetWhere(aKey.DataType, aDBHelper);

                        // Prepared once and reused for every row: in backup mode an insert of the
                        // full row, otherwise an update limited to aUpdateColumns. The column
                        // array given here must match the one bound per row below.
                        DbCommand aWriteCmd;
                        if (aData.NeedBackup)
                            aWriteCmd = mIDal.GetInsertCommand(aDBHelper.Conn);
                        else
                            aWriteCmd = mIDal.GetUpdateCommand(aDBHelper.Conn, 0, aUpdateColumns.ToArray());

                        // Both the select command and the default-tag command are disposed when
                        // the loop ends or the method returns early.
                        using (DbCommand aSelectCmd = mIDal.GetSelectCommand(aDBHelper.Conn, aWheres))
                        using (DbCommand aDefaultTagCmd = mIDal.GetDefaultTagCommand(aDBHelper.Conn, 0))
                        {
                            using (DbDataReader aDBReader = mIDal.ExecuteReader(aSelectCmd))
                            {
                                // When no reader comes back, the loop is skipped and the result
                                // returns with SuccessCount 0.
                                if (aDBReader != null)
                                {
                                    // Rows are handled one at a time while the reader stays open,
                                    // and the writes run through commands on the same connection.
                                    while (aDBReader.Read())
                                    {
                                        //任务被取消
                                        if (aComm.IsCancel)
                                        {
                                            // Checked before each row. On cancel, the unit of work
                                            // is reset and null is returned instead of a partial
                                            // result, so callers must handle null. Rows handled
                                            // earlier in the loop have already gone through
                                            // ExecuteNonQuery.
                                            this._UnitWork.Reset();
                                            return null;
                                        }
                                        MSeniorAndroid aRow = new MSeniorAndroid();
                                        // A fresh model is filled for every row, so no field
                                        // carries over from the previous row.
                                        ReaderToModel(aDBReader, aRow);

                                        //是否符合追加功能

                                        if (!NeedAddText(aRow, aData))
                                        {
                                            // Rejected rows still advance CurCount, so the
                                            // progress counts rows scanned rather than rows
                                            // changed.
                                            aComm.CurCount++;
                                            aComm.ReportValue(aComm.CurCount, aComm.TotalCount);
                                            continue;
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            // In backup mode the row gets the add defaults for
                                            // aKey and then goes through UpdateBak before
                                            // validation and insert. LastUpdateTime is set only in
                                            // the other branch.
                                            SetAddDefault(aKey,aRow);
                                            BSeniorAndroid.UpdateBak(aRow);
                                        }
                                        else
                                        {
                                            aRow.LastUpdateTime = aUpdateTime;
                                        }

                                        #region 执行验证

                                        // Only the edited columns are validated; RowVersion is not
                                        // in aData.Coloums. Each result is reduced to a column
                                        // name and an error code.
                                        List<ValidResult> aVaildRetList = ToValid(aKey, aRow, aData.Coloums, true);
                                        List<LocalStatusModel> aValidModel = null;
                                        if (aVaildRetList != null && aVaildRetList.Count > 0)
                                        {
                                            aValidModel = new List<LocalStatusModel>();
                                            foreach (ValidResult Item in aVaildRetList)
                                            {
                                                LocalStatusModel aLineModel = new LocalStatusModel();
                                                aLineModel.ColumnName = Item.ColumnName;
                                                aLineModel.ErrorCode = Item.ErrorCode;
                                                aValidModel.Add(aLineModel);
                                            }
                                        }

                                        // Example merge: the stored LocalStatus has entries for
                                        // Name and Desc, and the edited columns are [Name]. If
                                        // validation reports a Name error, the old Name entries
                                        // are removed and the new one is appended, giving [Desc,
                                        // Name]. If validation is clean, the result is [Desc].
                                        // Entries for columns that were not edited are always
                                        // kept.
                                        List<LocalStatusModel> newValidModel = JsonHelper.Deserialize<List<LocalStatusModel>>(aRow.LocalStatus);
                                        if (aValidModel != null && aValidModel.Count > 0)
                                        {
                                            if (newValidModel == null)
                                                newValidModel = new List<LocalStatusModel>();
                                            else
                                                newValidModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            newValidModel.AddRange(aValidModel);
                                        }
                                        else
                                        {
                                            if (newValidModel != null) newValidModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        // An empty or absent list is stored as "" rather than as
                                        // an empty JSON array, so a row with no remaining errors
                                        // has a blank LocalStatus.
                                        if (newValidModel == null || newValidModel.Count == 0)
                                        {
                                            aRow.LocalStatus = "";
                                        }
                                        else
                                        {
                                            aRow.LocalStatus = JsonHelper.SerializeObject(newValidModel);
                                        }
                                        #endregion

                                        #region 标记信封写入
                                        // Only an unmodified row is promoted to Update; any other
                                        // tag the row already carries is left as it is.
                                        if (aRow.Tag == ETagType.NotModified)
                                        {
                                            aRow.Tag = ETagType.Update;
                                        }

                                        #endregion

                                        #region 写入数据
                                        if (aData.NeedBackup)
                                        {
                                            // In backup mode the whole row model is bound to the
                                            // insert command.
                                            mIDal.SetParameter(aWriteCmd, aRow);
                                            mIDal.ExecuteNonQuery(aWriteCmd);
                                        }
                                        else
                                        {
                                            // The UUID is bound as the row key. Then only
                                            // aUpdateColumns are bound from the model, so the
                                            // row's other stored columns keep their values.
                                            mIDal.SetParameter(aWriteCmd, "UUID", aRow.UUID);
                                            mIDal.SetParameter(aWriteCmd, aRow, aUpdateColumns.ToArray());
                                            mIDal.ExecuteNonQuery(aWriteCmd);

                                            // Runs per updated row only when IgnoreTagCheck is 0,
                                            // and never in backup mode.
                                            if(EditorConfig.IgnoreTagCheck==0)
                                            {
                                                mIDal.SetParameter(aDefaultTagCmd, "UUID", aRow.UUID);
                                                mIDal.ExecuteNonQuery(aDefaultTagCmd);
                                            }

                                        }
                                        #endregion

                                        #region 填充树恢复状态列表
                                        if (aData.NeedBackup)
                                        {
                                            // Only rows written in backup mode are registered with
                                            // the grid agent, by group and row UUID.
                                            this._GridAgent.Add(EDataType.GPIOAndroid, aRow.GroupUUID, aRow.UUID);
                                        }
                                        aTreeStatus.Add(EDataType.GPIOAndroid, aRow.GroupUUID);
                                        //粗略统计，会形成进度超出
                                        aComm.CurCount++;
                                        aComm.ReportValue(aComm.CurCount, aComm.TotalCount);
                                        // Counts only rows that passed NeedAddText and were
                                        // written.
                                        aEditResult.SuccessCount++;
                                        #endregion
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                    // Reached once the reader is exhausted. SuccessCount can be lower than the
                    // amount CurCount advanced in this run, because rejected rows also advance
                    // progress.
                    return aEditResult;
                }
                catch (Exception ex)
                {
                    // Logged and rethrown with throw; so the caller sees the original stack trace.
                    // The using block still disposes the helper.
                    Logger.Error(ex);
                    throw;
                }
            }
        }
        
        #endregion

        #region 高级编辑-批量替换
        /// <summary>
        /// 成功更新数据-批量替换
        /// </summary>
        /// <param name="aXML"></param>
        /// <param name="aComm"></param>
        /// <returns></returns>
        public AdvEditResult ReplaceText(string aXML, TaskCommand aComm, WordReplaceEditModel aData)
        {
            // Same keys as AddText: GPIOAndroid in the editor database for writes, and a backup
            // key derived from the cached user's ExpYear and TermType.
            DBKey aKey = new DBKey();
            aKey.DataType = EDataType.GPIOAndroid;
            aKey.DBType = EDBType.EditorDB;
            DBKey aBakKey = this._DBPathHelper.GetDBKey(this._Cache.UserInfo.ExpYear, (int)this._Cache.UserInfo.TermType);

            using (DBHelper aDBHelper = new DBHelper())
            {
                try
                {
                    // As in AddText, the unit of work is marked not started and attached to both
                    // keys and this helper before commands are built.
                    this._UnitWork.IsStart = false;
                    this._UnitWork.SetDBHelper(aKey, aBakKey, aDBHelper);

                    TreeEditStatusFactory aTreeStatus = new TreeEditStatusFactory();
                    // The connection must exist before the select, write and default-tag commands
                    // are created below.
                    aDBHelper.CreateFrom(XmlHelper.FromXml(aXML));
                    //更新优先。下载优先
                    if (aData.Coloums.IndexOf("UpdateTime") == 0)
                        aData.Coloums.Remove("UpdateTime");
                    // Same column rule as AddText: UpdateTime is removed only when it is first,
                    // and RowVersion is added once to a copy that only the write command uses.
                    List<string> aUpdateColumns=new List<string>(aData.Coloums);
                    if(!aUpdateColumns.Contains("RowVersion")) aUpdateColumns.Add("RowVersion");
                    AdvEditResult aEditResult = new AdvEditResult();
                    aData.Value2 = aData.Value2 ?? "";
                    // Unlike AddText, the caller's Value is kept and only a null is replaced by
                    // "", so the search text reaches NeedReplaceText as given.
                    aData.Value = aData.Value ?? "";
                    DateTime aUpdateTime;
                    #region 处理数据
                    {
                        // The pattern is compiled once for the whole run, and only when Value is
                        // not blank and Value3 reads "4"; otherwise null is passed to
                        // NeedReplaceText. A malformed pattern makes the Regex constructor throw
                        // ArgumentException, which the catch below logs and rethrows before any
                        // row is read.
                        System.Text.RegularExpressions.Regex aRegex = null;
                        if (!string.IsNullOrWhiteSpace(aData.Value) && aData.Value3.ToString() == "4")
                        {
                            aRegex = new System.Text.RegularExpressions.Regex(aData.Value.ToString());
                        }
                        // Replace runs are stamped with BakType 3.
                        aData.BakType = 3;
                        // One timestamp is shared by every row updated in this run.
                        aUpdateTime = DateTime.Now;
                        List<SqlWhere> aWheres = aComm.GetWhere(aKey.DataType, aDBHelper);

                        // Chosen once per run, as in AddText: a full-row insert when backing up,
                        // otherwise an update of aUpdateColumns keyed by UUID.
                        DbCommand aWriteCmd;
                        if (aData.NeedBackup)
                            aWriteCmd = mIDal.GetInsertCommand(aDBHelper.Conn);
                        else
                            aWriteCmd = mIDal.GetUpdateCommand(aDBHelper.Conn, 0, aUpdateColumns.ToArray());

                        using (DbCommand aSelectCmd = mIDal.GetSelectCommand(aDBHelper.Conn, aWheres))
                        using (DbCommand aDefaultTagCmd = mIDal.GetDefaultTagCommand(aDBHelper.Conn, 0))
                        {
                            using (DbDataReader aDBReader = mIDal.ExecuteReader(aSelectCmd))
                            {
                                // A missing reader yields an empty result with SuccessCount 0
                                // rather than an error.
                                if (aDBReader != null)
                                {
                                    while (aDBReader.Read())
                                    {
                                        //任务被取消
                                        if (aComm.IsCancel)
                                        {
                                            // On cancellation the unit of work is reset and null
                                            // is returned. The using blocks dispose the reader,
                                            // the commands and the helper.
                                            this._UnitWork.Reset();
                                            return null;
                                        }
                                        MSeniorAndroid aRow = new MSeniorAndroid();
                                        ReaderToModel(aDBReader, aRow);

                                        //是否符合替换功能

                                        if (!NeedReplaceText(aRow, aRegex, aData))
                                        {
                                            // Rows that NeedReplaceText rejects (it receives the
                                            // same compiled regex, or null, for every row) only
                                            // advance progress.
                                            aComm.CurCount++;
                                            aComm.ReportValue(aComm.CurCount, aComm.TotalCount);
                                            continue;
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            // Backup mode applies the add defaults and UpdateBak;
                                            // the plain update path stamps LastUpdateTime instead.
                                            SetAddDefault(aKey,aRow);
                                            BSeniorAndroid.UpdateBak(aRow);
                                        }
                                        else
                                        {
                                            aRow.LastUpdateTime = aUpdateTime;
                                        }

                                        #region 执行验证

                                        // Validation covers only the caller's edited columns, not
                                        // the RowVersion added for the write.
                                        List<ValidResult> aVaildRetList = ToValid(aKey, aRow, aData.Coloums, true);
                                        List<LocalStatusModel> aValidModel = null;
                                        if (aVaildRetList != null && aVaildRetList.Count > 0)
                                        {
                                            aValidModel = new List<LocalStatusModel>();
                                            foreach (ValidResult Item in aVaildRetList)
                                            {
                                                LocalStatusModel aLineModel = new LocalStatusModel();
                                                aLineModel.ColumnName = Item.ColumnName;
                                                aLineModel.ErrorCode = Item.ErrorCode;
                                                aValidModel.Add(aLineModel);
                                            }
                                        }

                                        // Same merge as AddText: stored entries for edited columns
                                        // are replaced by the fresh results, and entries for other
                                        // columns survive.
                                        List<LocalStatusModel> newValidModel = JsonHelper.Deserialize<List<LocalStatusModel>>(aRow.LocalStatus);
                                        if (aValidModel != null && aValidModel.Count > 0)
                                        {
                                            if (newValidModel == null)
                                                newValidModel = new List<LocalStatusModel>();
                                            else
                                                newValidModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            newValidModel.AddRange(aValidModel);
                                        }
                                        else
                                        {
                                            if (newValidModel != null) newValidModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        // When nothing remains, the stored value becomes "".
                                        if (newValidModel == null || newValidModel.Count == 0)
                                        {
                                            aRow.LocalStatus = "";
                                        }
                                        else
                                        {
                                            aRow.LocalStatus = JsonHelper.SerializeObject(newValidModel);
                                        }
                                        #endregion

                                        #region 标记信封写入
                                        // Only NotModified becomes Update; any other tag stays as
                                        // it is.
                                        if (aRow.Tag == ETagType.NotModified)
                                        {
                                            aRow.Tag = ETagType.Update;
                                        }

                                        #endregion

                                        #region 写入数据
                                        if (aData.NeedBackup)
                                        {
                                            mIDal.SetParameter(aWriteCmd, aRow);
                                            mIDal.ExecuteNonQuery(aWriteCmd);
                                        }
                                        else
                                        {
                                            mIDal.SetParameter(aWriteCmd, "UUID", aRow.UUID);
                                            // UUID identifies the row, and only the columns in
                                            // aUpdateColumns are written from the model.
                                            mIDal.SetParameter(aWriteCmd, aRow, aUpdateColumns.ToArray());
                                            mIDal.ExecuteNonQuery(aWriteCmd);

                                            // The default-tag statement is skipped whenever
                                            // IgnoreTagCheck is non-zero.
                                            if(EditorConfig.IgnoreTagCheck==0)
                                            {
                                                mIDal.SetParameter(aDefaultTagCmd, "UUID", aRow.UUID);
                                                mIDal.ExecuteNonQuery(aDefaultTagCmd);
                                            }

                                        }
                                        #endregion

                                        #region 填充树恢复状态列表
                                        if (aData.NeedBackup)
                                        {
                                            // Backup-mode rows are recorded with the grid agent;
                                            // tree status is recorded for every written row.
                                            this._GridAgent.Add(EDataType.GPIOAndroid, aRow.GroupUUID, aRow.UUID);
                                        }
                                        aTreeStatus.Add(EDataType.GPIOAndroid, aRow.GroupUUID);
                                        //粗略统计，会形成进度超出
                                        aComm.CurCount++;
                                        aComm.ReportValue(aComm.CurCount, aComm.TotalCount);
                                        // SuccessCount counts only rows that NeedReplaceText
                                        // accepted and that were written.
                                        aEditResult.SuccessCount++;
                                        #endregion
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                    // Returns the count of written rows once all selected rows have been read.
                    return aEditResult;
                }
                catch (Exception ex)
                {
                    // Logged and rethrown unchanged, including a regex construction failure.
                    Logger.Error(ex);
                    throw;
                }
            }
        }
        #endregion

        #region 高级编辑-批量删除
        /// <summary>
        /// 成功更新数据
        /// </summary>
        /// <param name="aXML"></param>
        /// <param name="aComm"></param>
        /// <returns></returns>
        public AdvEditResult DeleteText(string aXML, TaskCommand aComm, WordDeleteEditModel aData)
        {
            // Same key setup as the other two edits.
            DBKey aKey = new DBKey();
            aKey.DataType = EDataType.GPIOAndroid;
            aKey.DBType = EDBType.EditorDB;
            DBKey aBakKey = this._DBPathHelper.GetDBKey(this._Cache.UserInfo.ExpYear, (int)this._Cache.UserInfo.TermType);

            using (DBHelper aDBHelper = new DBHelper())
            {
                try
                {
                    this._UnitWork.IsStart = false;
                    // The unit of work is bound to this helper and both keys before the connection
                    // is built from the XML.
                    this._UnitWork.SetDBHelper(aKey, aBakKey, aDBHelper);

                    TreeEditStatusFactory aTreeStatus = new TreeEditStatusFactory();
                    // Must run before any command is created from aDBHelper.Conn.
                    aDBHelper.CreateFrom(XmlHelper.FromXml(aXML));
                    //更新优先。下载优先
                    if (aData.Coloums.IndexOf("UpdateTime") == 0)
                        aData.Coloums.Remove("UpdateTime");
                    // The copy plus RowVersion drives the write command only; validation and
                    // LocalStatus cleanup use aData.Coloums.
                    List<string> aUpdateColumns=new List<string>(aData.Coloums);
                    if(!aUpdateColumns.Contains("RowVersion")) aUpdateColumns.Add("RowVersion");
                    AdvEditResult aEditResult = new AdvEditResult();
                    aData.Value2 = aData.Value2 ?? "";
                    // Value and Value2 are only null-coalesced, so the caller's delete criteria
                    // reach NeedDeleteText unchanged except that null becomes "".
                    aData.Value = aData.Value ?? "";
                    DateTime aUpdateTime;
                    #region 处理数据
                    {
                        // Delete runs are stamped with BakType 4.
                        aData.BakType = 4;
                        // A single timestamp is used for every updated row.
                        aUpdateTime = DateTime.Now;

                        // The task's filter limits which rows the reader returns; NeedDeleteText
                        // decides per row.
                        List<SqlWhere> aWheres = aComm.GetWhere(aKey.DataType, aDBHelper);

                        DbCommand aWriteCmd;
                        // The write command is chosen once per run from NeedBackup and reused for
                        // every row.
                        if (aData.NeedBackup)
                            aWriteCmd = mIDal.GetInsertCommand(aDBHelper.Conn);
                        else
                            aWriteCmd = mIDal.GetUpdateCommand(aDBHelper.Conn, 0, aUpdateColumns.ToArray());

                        using (DbCommand aSelectCmd = mIDal.GetSelectCommand(aDBHelper.Conn, aWheres))
                        using (DbCommand aDefaultTagCmd = mIDal.GetDefaultTagCommand(aDBHelper.Conn, 0))
                        {
                            using (DbDataReader aDBReader = mIDal.ExecuteReader(aSelectCmd))
                            {
                                // No reader means no rows and a zero SuccessCount.
                                if (aDBReader != null)
                                {
                                    while (aDBReader.Read())
                                    {
                                        //任务被取消
                                        if (aComm.IsCancel)
                                        {
                                            // Cancellation resets the unit of work and returns
                                            // null, which callers must handle.
                                            this._UnitWork.Reset();
                                            return null;
                                        }
                                        MSeniorAndroid aRow = new MSeniorAndroid();
                                        ReaderToModel(aDBReader, aRow);

                                        //是否符合删除功能

                                        if (!NeedDeleteText(aRow, aData))
                                        {
                                            // Rows NeedDeleteText rejects are counted in progress
                                            // but not written.
                                            aComm.CurCount++;
                                            aComm.ReportValue(aComm.CurCount, aComm.TotalCount);
                                            continue;
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            // In backup mode the row is prepared with the add
                                            // defaults and UpdateBak before it is inserted again.
                                            SetAddDefault(aKey,aRow);
                                            BSeniorAndroid.UpdateBak(aRow);
                                        }
                                        else
                                        {
                                            aRow.LastUpdateTime = aUpdateTime;
                                        }

                                        #region 执行验证

                                        // Only columns the caller edited are revalidated.
                                        List<ValidResult> aVaildRetList = ToValid(aKey, aRow, aData.Coloums, true);
                                        List<LocalStatusModel> aValidModel = null;
                                        if (aVaildRetList != null && aVaildRetList.Count > 0)
                                        {
                                            aValidModel = new List<LocalStatusModel>();
                                            foreach (ValidResult Item in aVaildRetList)
                                            {
                                                LocalStatusModel aLineModel = new LocalStatusModel();
                                                aLineModel.ColumnName = Item.ColumnName;
                                                aLineModel.ErrorCode = Item.ErrorCode;
                                                aValidModel.Add(aLineModel);
                                            }
                                        }

                                        // Prior entries for the edited columns are dropped and the
                                        // fresh results are appended; entries for other columns
                                        // are preserved.
                                        List<LocalStatusModel> newValidModel = JsonHelper.Deserialize<List<LocalStatusModel>>(aRow.LocalStatus);
                                        if (aValidModel != null && aValidModel.Count > 0)
                                        {
                                            if (newValidModel == null)
                                                newValidModel = new List<LocalStatusModel>();
                                            else
                                                newValidModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            newValidModel.AddRange(aValidModel);
                                        }
                                        else
                                        {
                                            if (newValidModel != null) newValidModel.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        // An empty merged list is stored as "".
                                        if (newValidModel == null || newValidModel.Count == 0)
                                        {
                                            aRow.LocalStatus = "";
                                        }
                                        else
                                        {
                                            aRow.LocalStatus = JsonHelper.SerializeObject(newValidModel);
                                        }
                                        #endregion

                                        #region 标记信封写入
                                        // A row already tagged as anything other than NotModified
                                        // keeps its tag.
                                        if (aRow.Tag == ETagType.NotModified)
                                        {
                                            aRow.Tag = ETagType.Update;
                                        }

                                        #endregion

                                        #region 写入数据
                                        if (aData.NeedBackup)
                                        {
                                            mIDal.SetParameter(aWriteCmd, aRow);
                                            mIDal.ExecuteNonQuery(aWriteCmd);
                                        }
                                        else
                                        {
                                            // The row is matched by UUID, and only aUpdateColumns
                                            // are written.
                                            mIDal.SetParameter(aWriteCmd, "UUID", aRow.UUID);
                                            mIDal.SetParameter(aWriteCmd, aRow, aUpdateColumns.ToArray());
                                            mIDal.ExecuteNonQuery(aWriteCmd);

                                            // Runs only when IgnoreTagCheck is 0, once per updated
                                            // row.
                                            if(EditorConfig.IgnoreTagCheck==0)
                                            {
                                                mIDal.SetParameter(aDefaultTagCmd, "UUID", aRow.UUID);
                                                mIDal.ExecuteNonQuery(aDefaultTagCmd);
                                            }

                                        }
                                        #endregion

                                        #region 填充树恢复状态列表
                                        if (aData.NeedBackup)
                                        {
                                            // Only backup-mode rows go to the grid agent; every
                                            // written row is added to the tree status.
                                            this._GridAgent.Add(EDataType.GPIOAndroid, aRow.GroupUUID, aRow.UUID);
                                        }
                                        aTreeStatus.Add(EDataType.GPIOAndroid, aRow.GroupUUID);
                                        //粗略统计，会形成进度超出
                                        aComm.CurCount++;
                                        aComm.ReportValue(aComm.CurCount, aComm.TotalCount);
                                        // Increments only for rows that were actually written.
                                        aEditResult.SuccessCount++;
                                        #endregion
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                    // SuccessCount counts rows written in this run.
                    return aEditResult;
                }
                catch (Exception ex)
                {
                    // Logged and rethrown with the original stack trace; the helper is still
                    // disposed by its using block.
                    Logger.Error(ex);
                    throw;
                }
            }
        }
        #endregion


    }
}
