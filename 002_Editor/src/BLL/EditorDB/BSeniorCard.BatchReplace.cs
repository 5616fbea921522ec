/*
 * Finds text in chosen columns of card rows and replaces it, appends to it or removes it, then
 * re-validates and saves each changed row. ReplaceTaskFactory.ParseDate yields groups of match
 * settings. For each group the method builds SQL filters, either a UUID list from checkColumn or
 * an OR of per-column text matches, and then runs one or two select passes depending on
 * IgnoreCase. Every row a select returns is edited in memory, its LocalStatus is merged with the
 * new validation errors, and it is written with an update command and, when IgnoreTagCheck is 0, a
 * default-tag command. The work commits tran when the loops end and rolls it back when an
 * exception escapes.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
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
    partial class BSeniorCard
    {

        /// <summary>
        /// Runs as plain nested loops with no batching or waiting. The result is _EditResult with
        /// SuccessCount, a SystemError result, or, after an exception, the fallback at the end.
        /// </summary>
        private AdvEditResult TaskBatchReplace(TaskCommand aComm, WordByReplaceEditModel aData)
        {
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                List<string> _UpdateColumns = new List<string>();
                Dictionary<string, object> _UpdateData = new Dictionary<string, object>();
                Dictionary<string, object> _SetDefaultData = GetDefaultData();
                // isRemove is true for both a null and an empty ReplaceString, and it is only
                // handed to checkColumn.
                bool isRemove = string.IsNullOrEmpty(aData.ReplaceString); //如果是空 说明是替换为空
                // Only columns with a default in GetDefaultData reach _UpdateColumns, which is
                // what GetUpdateCommand receives for each pass.
                foreach (string str in aData.Coloums)
                {
                    if (!_SetDefaultData.ContainsKey(str)) continue;
                    _UpdateData.Add(str, _SetDefaultData[str]);
                    _UpdateColumns.Add(str);
                }

                // One timestamp, five seconds before the start, is shared by every row written in
                // this call.
                DateTime _UpdateTime = DateTime.Now.AddSeconds(-5);

                bool _TaskResult = true;

                // The list is [false] when IgnoreCase is off and [false, true] when it is on. Each
                // entry is one select pass per parse group; see the Tag filter below.
                List<bool> checkIgnoreCases = new List<bool>();
                if (aData.IgnoreCase)
                {
                    checkIgnoreCases.Add(false);
                    checkIgnoreCases.Add(true);
                }
                else
                {
                    checkIgnoreCases.Add(false);
                }

                // Each parse group is a list of match settings, and each setting is a list of
                // three flags read below as ignore-case, full-match and regex.
                List<List<List<bool>>> dataParse = ReplaceTaskFactory.ParseDate(aData);

                List<SqlWhere> wheresAll = new List<SqlWhere>();
                if (aData.Uuids != null && aData.Uuids.Length > 0)
                {
                    wheresAll.Add(_SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", aData.Uuids));
                }


                // The total is the row count of jw_paper_info for the given UUIDs (the whole table
                // when Uuids is empty) plus one, because the counter starts at 1 before the first
                // row. Example: 10 matching rows give a total of 11, and the counter runs 1, 2,
                // ... 11.
                int _TaskTotalCount = ((IBasic)this.DataInterface).ExecuteCount("jw_paper_info", wheresAll) + 1;
                int _TaskCurrentCount = 0;

                for (int i = 0; i < dataParse.Count; i++)
                {
                    if (!_TaskResult) break;
                    if (aComm.IsCancel) break;
                    List<List<bool>> sort = dataParse[i];
                    // This runs only on the first group: it moves the counter to 1 and reports 0
                    // of the total as the first progress value.
                    if (_TaskCurrentCount == 0)
                    {
                        _TaskCurrentCount = 1;
                        aComm.ReportValue(0, _TaskTotalCount);
                    }
                    // wheres is rebuilt for each group and starts with the same UUID filter used
                    // for the count.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    if (aData.Uuids != null && aData.Uuids.Length > 0)
                    {
                        wheres.Add(_SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", aData.Uuids));
                    }

                    foreach (var swhere in sort)
                    {
                        string destString = aData.Find;
                        string replaceString = aData.ReplaceString;
                        bool isIgnore = swhere[0];
                        bool isFullContain = swhere[1];
                        bool isRegex = swhere[2];

                        // checkColumn receives the settings and isRemove. A non-empty result
                        // narrows the select to those UUIDs: a single value is passed directly,
                        // and several go through CutRegex(1000).
                        List<string> valuess = checkColumn(aData.Coloums, destString, isIgnore, isFullContain, isRegex, isRemove);
                        if (valuess != null && valuess.Count > 0)
                        {
                            if (valuess.Count == 1)
                            {
                                wheres.Add(_SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", valuess[0]));
                            }
                            else
                            {
                                wheres.Add(_SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", valuess.CutRegex(1000) as object));
                            }
                        }
                        else
                        {
                            // With no UUIDs from checkColumn, the filter matches Find in any
                            // selected column. It uses one OR condition per column, Equality when
                            // full-match is set and Like otherwise, and the group is joined to
                            // wheres with And.
                            List<SqlWhere> whereCurrent = new List<SqlWhere>();
                            foreach (var col in aData.Coloums)
                            {
                                // The escape character passed to StringToEscape is '/' in regex
                                // mode and '\0' otherwise.
                                string destS = EncodingConvert.StringToEscape(destString, isRegex ? '/' : '\0');
                                string replaceS = EncodingConvert.StringToEscape(replaceString, isRegex ? '/' : '\0');

                                SqlWhere where = new SqlWhere(ESqlConnectionSign.OR,
                                                         col,
                                                         destS,
                                                         isFullContain ? ESqlStringEquation.Equality : ESqlStringEquation.Like, isIgnore, isRegex);
                                whereCurrent.Add(where);
                            }
                            wheres.Add(_SeniorCard.GetWhereGroup(whereCurrent, ESqlConnectionSign.And));
                        }
                    }
                    // When list[2] is true, a Regex is built from Find with Singleline, so '.'
                    // also matches newlines, and IgnorePatternWhitespace, so unescaped spaces in
                    // Find are ignored and "a b" matches "ab". IgnoreCase adds
                    // RegexOptions.IgnoreCase.
                    Regex regex = null;
                    // Plain-text replacement compares with CurrentCultureIgnoreCase. Only when
                    // IgnoreCase is off and list[2] is false does it switch to CurrentCulture.
                    StringComparison comparison = StringComparison.CurrentCultureIgnoreCase;
                    if (aData.IgnoreCase)
                    {
                        if (list[2])
                        {
                            regex = new Regex(aData.Find, RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                        }
                    }
                    else
                    {
                        if (list[2])
                        {
                            regex = new Regex(aData.Find, RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
                        }
                        else
                        {
                            comparison = StringComparison.CurrentCulture;
                        }
                    }
                    foreach (bool x in checkIgnoreCases)
                    {
                        if(!_TaskResult) break;
                        if (aComm.IsCancel) break;
                        List<SqlWhere> wheresLast = new List<SqlWhere>();
                        wheresLast.AddRange(wheres);
                        // Every pass excludes rows whose Tag is ConsiderUnNecessary.
                        wheresLast.Add(_SeniorCard.GetWhereContain(ESqlConnectionSign.Not, Resource.SqlWhere_Column_Tag, ETagType.ConsiderUnNecessary));
                        // With IgnoreCase on, the first pass (x false) also restricts Tag to
                        // Automatic, and the second pass (x true) adds no Tag filter. With
                        // IgnoreCase off, the single pass adds none.
                        if (x != aData.IgnoreCase)
                        {
                            if (!x)
                            {
                                wheresLast.Add(_SeniorCard.GetWhereContain(ESqlConnectionSign.And, Resource.SqlWhere_Column_Tag, ETagType.Automatic));
                            }
                            else
                            {
                                wheresLast.Add(_SeniorCard.GetWhereContain(ESqlConnectionSign.And, Resource.SqlWhere_Column_Tag, (ETagType.Automatic | ETagType.Manual)));
                            }
                        }
                        // The commands and the reader are created per pass and disposed when the
                        // pass ends. The update and default-tag commands are reused for every row
                        // by resetting their parameters.
                        using (DbCommand cmdUp = _SeniorCard.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        using (DbCommand cmdL = _SeniorCard.GetSelectCommand(this._DBHelper.Conn, wheresLast, null, null))
                        using (DbCommand cmdUpDefaultTag = _SeniorCard.GetDefaultTagCommand(this._DBHelper.Conn, 0))
                        using (DbDataReader reader = _SeniorCard.ExecuteReader(cmdL))
                        {
                            // A null reader ends the pass with no rows. A cancel or a cleared flag
                            // breaks this loop, and the outer loops check the same conditions.
                            while (reader != null && reader.Read())
                            {
                                if (!_TaskResult) break;
                                if (aComm.IsCancel) break;
                                GObject Info = new GObject(); 
                                ReaderToModel(reader, Info);

                                foreach (var str in aData.Coloums)
                                {
                                    // A null attribute is read as "", so Append on an empty column
                                    // yields just ReplaceString.
                                    string oldStr = (Info.GetAttrValue(str)?.ToString()) ?? "";
                                    string newStr = null;
                                    // Replace and Remove use the regex when list[2] is set, and
                                    // ReplaceEx with the chosen comparison otherwise; Remove is
                                    // Replace with "". Any other ActionType leaves newStr null,
                                    // and that null is what SetAttrValue receives.
                                    switch (aData.ActionType)
                                    {
                                        case EWordEditActionType.Replace:
                                            if (list[2]) //正则匹配  采用正则替换
                                            {
                                                newStr = regex.Replace(oldStr, replaceString);
                                            }
                                            else
                                            {
                                                newStr = oldStr.ReplaceEx(regex, aData.Find, replaceString, comparison, out bool result1);
                                            }
                                            break;
                                        case EWordEditActionType.Append:
                                            newStr = string.Concat(oldStr, replaceString);
                                            break;
                                        case EWordEditActionType.Remove:
                                            if (list[2]) //正则匹配  采用正则替换
                                            {
                                                newStr = regex.Replace(oldStr, "");
                                            }
                                            else
                                            {
                                                newStr = oldStr.ReplaceEx(regex, aData.Find, "", comparison, out bool result1);
                                            }
                                            break;
                                    }
                                    Info.SetAttrValue(this.APPID, this.aCurUser, str, newStr); 
                                    
                                }
                                Info.LastUpdateTime = _UpdateTime;
                                  
                                #region  实时质检
                                // Validation covers the whole row, but only errors on columns in
                                // Coloums become status entries.
                                List<ValidResult> errors = ToValid(aKey, Info); 
                                List<LocalStatusModel> statusList = null;
                                if (errors != null && errors.Count > 0)
                                {
                                    statusList = new List<LocalStatusModel>();
                                    foreach (var e in errors.Where(err => aData.Coloums.Contains(err.ColumnName)))
                                    {
                                        LocalStatusModel model = new LocalStatusModel();
                                        model.ColumnName = e.ColumnName;
                                        model.ErrorCode = e.ErrorCode;  statusList.Add(model);
                                    }
                                }

                                // Entries for the edited columns are dropped from the stored
                                // LocalStatus and the new ones appended. For example, stored
                                // [A:e1, B:e2] with Coloums [A] and no new errors becomes [B:e2].
                                // An empty list is saved as "".
                                List<LocalStatusModel> oldList = MyTools.Deserialize<List<LocalStatusModel>>(Info.LocalStatus);
                                if (statusList != null && statusList.Count > 0)
                                {
                                    //这里要注意的是  只有批量修改的字段 才进行验证 以及更新对应的属性
                                    if (oldList == null)
                                    {
                                        oldList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        oldList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }

                                    oldList.AddRange(statusList);
                                }
                                else  //此次验证为通过状态 则清空
                                {
                                    if (oldList != null)
                                    {
                                        oldList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                }

                                if (oldList == null || oldList.Count == 0)
                                {
                                    Info.LocalStatus = "";
                                }
                                else
                                {
                                    Info.LocalStatus = MyTools.SerializeObject(oldList);
                                }

                                if (Info.Tag == ETagType.Default)
                                {
                                    Info.Tag = ETagType.Default;
                                }
                                #endregion

                                // The whole edited GObject supplies the parameters of the update
                                // command.
                                _SeniorCard.SetParameter(cmdUp, Info);

                                _SeniorCard.ExecuteNonQuery(cmdUp);


                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    _SeniorCard.SetParameter(cmdUpDefaultTag, Resource.SqlIn_UUID, Info.UUID);
                                    _SeniorCard.ExecuteNonQuery(cmdUpDefaultTag);
                                }
                            
                                _TreeStatus.Add(this.DataInterface, Info.GroupUUID);
                             

                                _TaskCurrentCount.CountIncrement();
                                _EditResult.SuccessCount.CountIncrement();
                                // Progress is reported only when the counter passes the total, and
                                // the total then grows to match. Rows within the initial total are
                                // counted but not reported.
                                if (_TaskCurrentCount > _TaskTotalCount)
                                {
                                    _TaskTotalCount = _TaskCurrentCount;
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }


                }

                if (!_TaskResult)
                {
                    return new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
                }
                else
                {
                    // When the loops end normally, including when a cancel stops them early, tran
                    // is committed and _EditResult is returned with the rows written so far.
                    bSeniorCard_Local.CommitTransaction(tran);
                    return _EditResult;
                }


            }
            catch (Exception ex)
            {
                // Any exception above, such as an invalid regex pattern in Find, rolls back tran
                // without logging.
                bSeniorCard_Local.RollbackTransaction(tran);
            }
            // Falls back to SystemError when _EditResult.EditFeedback is still None.
            return _EditResult.EditFeedback != EFeedBack.None ? _EditResult : new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
        }

    }
}
