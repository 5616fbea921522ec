/*
 * Applies the same find-and-replace, append or remove edit to card rows, but saves each row
 * through UpdateGObject and counts its progress total from aDataSrc. For every parse group from
 * ReplaceTaskFactory.ParseDate it builds the UUID or text filters, runs one or two select passes
 * over _SeniorCard, edits the selected columns in memory and saves the row. The stored copy is
 * then reloaded through bbSeniorCard_local, its LocalStatus is merged with the validation errors
 * computed on the edited row, and it is written again with the update command. No commit or
 * rollback call is made, and exceptions are swallowed into a SystemError result.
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
        /// Returns _EditResult with SuccessCount, or a result whose EditFeedback is SystemError. A
        /// cancel stops the loops and returns the rows done so far.
        /// </summary>
        private AdvEditResult TaskBatchReplace_LocalToLocal(TaskCommand aComm, WordByReplaceEditModel aData)
        {
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                List<string> _UpdateColumns = new List<string>();
                Dictionary<string, object> _UpdateData = new Dictionary<string, object>();
                Dictionary<string, object> _SetDefaultData = GetDefaultData();
                // isRemove is true for a null or empty ReplaceString and only affects checkColumn.
                bool isRemove = string.IsNullOrEmpty(aData.ReplaceString); //如果是空 说明是替换为空
                // Columns without an entry in GetDefaultData are left out of _UpdateColumns, so
                // they are not passed to GetUpdateCommand.
                foreach (string str in aData.Coloums)
                {
                    if (!_SetDefaultData.ContainsKey(str)) continue;
                    _UpdateData.Add(str, _SetDefaultData[str]);
                    _UpdateColumns.Add(str);
                }

                // A single timestamp, five seconds before the start, is used for every row's
                // LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now.AddSeconds(-5);

                bool _TaskResult = true;

                // There is one select pass when IgnoreCase is off and two when it is on, with x
                // false and then true.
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

                // Each inner setting holds three flags, used below as ignore-case, full-match and
                // regex.
                List<List<List<bool>>> dataParse = ReplaceTaskFactory.ParseDate(aData);

                List<SqlWhere> wheresAll = new List<SqlWhere>();
                if (aData.Uuids != null && aData.Uuids.Length > 0)
                {
                    wheresAll.Add(_SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", aData.Uuids));
                }


                // aDataSrc counts jw_paper_info rows for the UUIDs, or the whole table if none are
                // given. The extra one matches the counter starting at 1 before any row, so 4 rows
                // give 5 and the counter ends at 5.
                int _TaskTotalCount = aDataSrc.ExecuteCount("jw_paper_info", wheresAll) + 1;
                int _TaskCurrentCount = 0;

                for (int i = 0; i < dataParse.Count; i++)
                {
                    if (!_TaskResult) break;
                    if (aComm.IsCancel) break;
                    List<List<bool>> sort = dataParse[i];
                    // First group only: starts the counter at 1 and reports 0 of the total.
                    if (_TaskCurrentCount == 0)
                    {
                        _TaskCurrentCount = 1;
                        aComm.ReportValue(0, _TaskTotalCount);
                    }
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

                        // A non-empty UUID list from checkColumn replaces the text match for this
                        // setting; several UUIDs are passed through CutRegex(1000).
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
                            // Otherwise, one OR condition per column tests Find with Equality when
                            // full-match is set or Like when it is not, carrying the ignore-case
                            // and regex flags. The group is joined to wheres with And.
                            List<SqlWhere> whereCurrent = new List<SqlWhere>();
                            foreach (var col in aData.Coloums)
                            {
                                // '/' is the escape character in regex mode and '\0' otherwise.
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
                    // regex stays null unless list[2] is true. comparison is
                    // CurrentCultureIgnoreCase except when IgnoreCase is off in plain-text mode.
                    Regex regex = null;
                    StringComparison comparison = StringComparison.CurrentCultureIgnoreCase;
                    if (aData.IgnoreCase)
                    {
                        if (list[2])
                        {
                            // Singleline lets '.' match newlines, and IgnorePatternWhitespace
                            // drops unescaped spaces from Find, so "x y" matches "xy".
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
                        if (!_TaskResult) break;
                        if (aComm.IsCancel) break;
                        List<SqlWhere> wheresLast = new List<SqlWhere>();
                        wheresLast.AddRange(wheres);
                        // Rows tagged ConsiderUnNecessary are never selected.
                        wheresLast.Add(_SeniorCard.GetWhereContain(ESqlConnectionSign.Not, Resource.SqlWhere_Column_Tag, ETagType.ConsiderUnNecessary));
                        // When IgnoreCase is on, the x=false pass adds a Tag = Automatic filter,
                        // and the x=true pass uses only the shared filters.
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
                        using (DbCommand cmdUp = _SeniorCard.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        using (DbCommand cmdL = _SeniorCard.GetSelectCommand(this._DBHelper.Conn, wheresLast, null, null))
                        using (DbCommand cmdUpDefaultTag = _SeniorCard.GetDefaultTagCommand(this._DBHelper.Conn, 0))
                        using (DbDataReader reader = _SeniorCard.ExecuteReader(cmdL))
                        {
                            // A cancel or a cleared flag breaks the row loop, and the outer loops
                            // stop on the same checks.
                            while (reader != null && reader.Read())
                            {
                                if (!_TaskResult) break;
                                if (aComm.IsCancel) break;
                                GObject Info = new GObject();
                                ReaderToModel(reader, Info);

                                foreach (var str in aData.Coloums)
                                {
                                    // A missing value is read as "", so Append always yields a
                                    // string.
                                    string oldStr = (Info.GetAttrValue(str)?.ToString()) ?? "";
                                    string newStr = null;
                                    // Remove is Replace with an empty replacement. An ActionType
                                    // outside the three cases writes null to the column.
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
                                // The time is set before UpdateGObject, so the first save already
                                // carries it.
                                Info.LastUpdateTime = _UpdateTime;
        
                                // The edited row is saved before validation; the save further down
                                // then writes the merged status on top.
                                UpdateGObject(Info);

                                #region  实时质检
                                // Errors are taken from the edited in-memory row, then Info is
                                // replaced by the stored copy fetched by UUID and xuaKey. First()
                                // throws when no row comes back, which ends the run through the
                                // outer catch.
                                List<ValidResult> errors = ToValid(aKey, Info);
                                Info = bbSeniorCard_local.Query(Info.UUID, this.xuaKey).First();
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

                                // The status merge runs on the reloaded copy: entries for Coloums
                                // are replaced by this run's errors and the others are kept. For
                                // example, [A:e1, C:e4] with Coloums [A] and new [A:e2] becomes
                                // [C:e4, A:e2].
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
                                // The reloaded row, carrying its new LocalStatus, is written with
                                // the update command.
                                _SeniorCard.SetParameter(cmdUp,Info);

                                _SeniorCard.ExecuteNonQuery(cmdUp);
                                #endregion
                                

                                _TaskCurrentCount.CountIncrement();
                                _EditResult.SuccessCount.CountIncrement();
                                // Progress is only reported when the counter passes the total,
                                // which is then raised to the counter.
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
                     
                    // Rows saved so far stay saved; this method makes no commit or rollback call.
                    return _EditResult;
                }


            }
            catch (Exception ex)
            { 
            }
            // An exception, including an invalid regex or an empty reload, is discarded without
            // logging and reaches this fallback, which gives SystemError while EditFeedback is
            // None.
            return _EditResult.EditFeedback != EFeedBack.None ? _EditResult : new AdvEditResult() { EditFeedback = EFeedBack.SystemError };
        }

    }
}
