/*
 * Applies bulk edits to the Ios records of one data group, meaning the rows whose DataUUID matches
 * aData.Uuid. The edits come either from a template of per-column conditions (UpdateConditions) or
 * from a word-replacement map and word library file (ReplaceWord). Both methods follow the same
 * path: open a progress report on aComm, check the input, count the matching rows, build the list
 * of columns to write, then split the rows into pages of 1000. Parallel.For hands each page to a
 * local worker, which reads the rows by UUID, edits each model, re-validates it, merges its
 * LocalStatus errors and writes it back. Workers share the captured _TaskResult flag and
 * _TaskCurrentCount counter, and the instance members _PatternColumns, _ReplaceWords, _GridAgent,
 * _TreeStatus and _EditResult. When aData.NeedBackup is set, each edited row goes through the
 * command from GetInsertCommand instead of an update command.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BIos
    {
        /// <summary>
        /// Turns the template's conditions into two kinds of edit: fixed values in _UpdateColumns,
        /// which are the same for every row, and pattern edits in the instance field
        /// _PatternColumns, which ReplaceAllColume applies to each row's own values. It then pages
        /// through the matching rows in parallel and writes every row that passes the filters.
        /// Returns true only when no worker threw and the run was not cancelled; every other exit
        /// returns false, most of them after reporting a reason.
        /// </summary>
        public bool UpdateConditions(Domain.Common.MConditionTemplate aTemplate, Domain.Common.WordCommonEditModel aData)
        {
            // Opens the progress report for this method; the closing message reads aComm.StartTime
            // to show the elapsed time.
            aComm.ReportStart(Pro.Common.MethodInfoHelper.GetMethodBySignature(this));

            // When CheckCanUse_ReportEnd returns false, the method returns false at once without
            // touching the database.
            if (aComm.CheckCanUse_ReportEnd())
            {
                // A null template, a null condition list or an empty one ends the run with
                // NoConditions; an empty template is not treated as success.
                if (aTemplate == null || aTemplate.Conditions == null || aTemplate.Conditions.Count == 0)
                {
                    aComm.ReportEnd(Editor.Resource.Resource_Editor_BLL.NoConditions);
                    return false;
                }

                // Status text shown while the conditions are prepared; the progress value stays at
                // 0 until the total is known.
                aComm.ReportValue(0, Editor.Resource.Resource_Editor_Lib.DataPreparation, aLock: this);

                // Maps a JW_Ios property name to the value written to that column on every matched
                // row. Values are folded in template order, so a later condition for the same
                // column builds on or overwrites the earlier result, never the value stored in the
                // row.
                Dictionary<string, object> _UpdateColumns = new Dictionary<string, object>();
                // Captured by the worker closures: any worker that throws sets it to false, and
                // each page, each worker start and each row checks it before going on.
                bool _TaskResult = true;
                // Counts rows handled, both edited and filtered out, across all workers; it is
                // passed by ref to MyTools.CountIncrement and reported against _TaskTotalCount.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                // Taken once, so without backup every row edited in this run gets the same
                // LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;

                // The only filter is DataUUID equal to aData.Uuid; the same list drives the count
                // and the paged UUID reads, so both look at the same set of rows.
                List<Domain.SQL.Model.SqlWhere> aWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere aWhereDataGroup = IosDal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, Domain.Config.EditorDBConfig.Field_DataUUID, aData.Uuid);
                aWheres.Add(aWhereDataGroup);

                aComm.ReportValue(0, Editor.Resource.Resource_Editor_Lib.CountingMatches, aLock: this);
                // Stop and connection checks around the count query end the run before any row is
                // read.
                if (isStop(aComm)) { return false; }
                if (isCanNotUse(_DBHelper, aComm)) { return false; }

                int _Total = 0;
                // The using block disposes the count command; its result, obtained through
                // ExecuteNonQuery with the command passed by ref, is taken as the number of
                // matching rows.
                DbCommand _CountCommand = IosDal.GetRecordCountCommand(_DBHelper.Conn, aWheres);
                using (_CountCommand)
                {
                    _Total = IosDal.ExecuteNonQuery(ref _CountCommand);
                }
                if (isStop(aComm)) { return false; }
                // With no matching rows nothing is prepared, and the method reports NoMatches and
                // returns false.
                if(_Total == 0)
                {
                    aComm.ReportEnd(Editor.Resource.Resource_Editor_Word.NoMatches, aLock: this);
                    return false;
                }

                aComm.ReportValue(0, Editor.Resource.Resource_Editor_Word.PreparingUpdate, aLock: this);
                // Each condition is looked up by exact property name on JW_Ios. A name with no
                // property aborts the whole run before any row is written. A property of any type
                // other than int or string is skipped without a message.
                foreach (Domain.Common.MConditionItem _Item in aTemplate.Conditions)
                {
                    PropertyInfo _PropertyInfo = typeof(Editor.Domain.EditorDB.JW_Ios).GetProperty(_Item.Column);
                    if (_PropertyInfo != null)
                    {
                        // Int conditions whose value is empty or does not convert to a number are
                        // skipped by continue, which moves to the next template item. Keywords
                        // other than Equal, Add and Minus change nothing.
                        if (_PropertyInfo.PropertyType == typeof(int))
                        {
                            if (string.IsNullOrEmpty(_Item.Value)) { continue; }

                            int? _Value = Editor.Domain.Common.BaseConvertTool.ToNullableInt(_Item.Value);
                            if (_Value == null) { continue; }

                            // Worked example for one column: Equal 5 stores 5, Add 3 then stores
                            // 8, Minus 2 then stores 6, and 6 is written to every matched row. Add
                            // or Minus on a column with no earlier entry stores the given value as
                            // it is, so a lone Minus 2 stores 2.
                            switch (_Item.Keyword)
                            {
                                case Editor.Domain.CommEnum.EUpdateWordType.Equal:
                                    if (_UpdateColumns.ContainsKey(_Item.Column))
                                    {
                                        _UpdateColumns[_Item.Column] = _Value;
                                    }
                                    else
                                    {
                                        _UpdateColumns.Add(_Item.Column, _Value);
                                    }
                                    break;
                                case Editor.Domain.CommEnum.EUpdateWordType.Add:
                                    if (_UpdateColumns.ContainsKey(_Item.Column))
                                    {
                                        // ToInt reads the earlier folded value. The sum is an int?
                                        // but is non-null because _Value was checked, so it is
                                        // boxed as a plain int.
                                        _UpdateColumns[_Item.Column] = _Value + Domain.Common.BaseConvertTool.ToInt(_UpdateColumns[_Item.Column]);
                                    }
                                    else
                                    {
                                        _UpdateColumns.Add(_Item.Column, _Value);
                                    }
                                    break;
                                case Editor.Domain.CommEnum.EUpdateWordType.Minus:
                                    if (_UpdateColumns.ContainsKey(_Item.Column))
                                    {
                                        _UpdateColumns[_Item.Column] = Domain.Common.BaseConvertTool.ToInt(_UpdateColumns[_Item.Column]) - _Value;
                                    }
                                    else
                                    {
                                        _UpdateColumns.Add(_Item.Column, _Value);
                                    }
                                    break;
                            }
                        }
                        else if (_PropertyInfo.PropertyType == typeof(string))
                        {
                            // String conditions either fold into _UpdateColumns or register a
                            // per-row pattern in _PatternColumns. Folding happens for Equal,
                            // BeforeAdd, AfterAdd, for RemoveBefore and RemoveAfter with condition
                            // None, and for ReplaceFirst and ReplaceAll with any condition other
                            // than StartWith, EndWith or Contains. Keywords not listed in this
                            // switch change nothing.
                            switch (_Item.Keyword)
                            {
                                case Editor.Domain.CommEnum.EUpdateWordType.Equal:
                                    // Equal has no empty check here, so an empty or null Value is
                                    // stored and later written to the column.
                                    if (_UpdateColumns.ContainsKey(_Item.Column))
                                    {
                                        _UpdateColumns[_Item.Column] = _Item.Value;
                                    }
                                    else
                                    {
                                        _UpdateColumns.Add(_Item.Column, _Item.Value);
                                    }
                                    break;
                                case Editor.Domain.CommEnum.EUpdateWordType.BeforeAdd:
                                    // BeforeAdd prepends to the earlier entry: Equal "abc"
                                    // followed by BeforeAdd "x" stores "xabc". With no earlier
                                    // entry, "x" alone is stored. An empty value skips the item.
                                    if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                    if (_UpdateColumns.ContainsKey(_Item.Column))
                                    {
                                        _UpdateColumns[_Item.Column] = _Item.Value + Domain.Common.BaseConvertTool.ToString(_UpdateColumns[_Item.Column]);
                                    }
                                    else
                                    {
                                        _UpdateColumns.Add(_Item.Column, _Item.Value);
                                    }
                                    break;
                                case Editor.Domain.CommEnum.EUpdateWordType.AfterAdd:
                                    // AfterAdd is the mirror case: Equal "abc" followed by
                                    // AfterAdd "x" stores "abcx".
                                    if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                    if (_UpdateColumns.ContainsKey(_Item.Column))
                                    {
                                        _UpdateColumns[_Item.Column] = Domain.Common.BaseConvertTool.ToString(_UpdateColumns[_Item.Column]) + _Item.Value;
                                    }
                                    else
                                    {
                                        _UpdateColumns.Add(_Item.Column, _Item.Value);
                                    }
                                    break;
                                case Editor.Domain.CommEnum.EUpdateWordType.RemoveBefore:
                                    // With condition None, RemoveBefore works only on the folded
                                    // value. String.Replace removes every occurrence, so "a-b-c"
                                    // with Value "-" becomes "abc", and a value without the text
                                    // is left alone. With no earlier entry, the Value itself is
                                    // stored. StartWith, EndWith and Contains register a pattern
                                    // instead, and any other condition does nothing.
                                    if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.None)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_UpdateColumns.ContainsKey(_Item.Column))
                                        {
                                            if (Domain.Common.BaseConvertTool.ToString(_UpdateColumns[_Item.Column]).Contains(_Item.Value))
                                            {
                                                _UpdateColumns[_Item.Column] = Domain.Common.BaseConvertTool.ToString(_UpdateColumns[_Item.Column]).Replace(_Item.Value, "");
                                            }
                                        }
                                        else if (_Item.Value != "")
                                        {
                                            _UpdateColumns.Add(_Item.Column, _Item.Value);
                                        }
                                    }
                                    else if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.StartWith)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        // The percent signs are stripped on the template item
                                        // itself, so the caller's template object keeps the
                                        // stripped value after this call.
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        // Remove followed by Add keeps at most one pattern per
                                        // column: a later pattern condition for the same column
                                        // replaces the earlier one whatever its keyword. Both
                                        // branches add the same entry, so the result does not
                                        // depend on whether an entry existed.
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternStartWith, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternStartWith, _Item.Value));
                                        }
                                    }
                                    else if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.EndWith)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternEndWith, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternEndWith, _Item.Value));
                                        }
                                    }
                                    else if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.Contains)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternContains, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternContains, _Item.Value));
                                        }
                                    }
                                    break;
                                case Editor.Domain.CommEnum.EUpdateWordType.RemoveAfter:
                                    // With condition None, RemoveAfter cuts the folded value only
                                    // when it ends with Value: "abcxyz" with Value "xyz" becomes
                                    // "abc", while "xyzabc" stays as it is.
                                    if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.None)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_UpdateColumns.ContainsKey(_Item.Column))
                                        {
                                            if (Domain.Common.BaseConvertTool.ToString(_UpdateColumns[_Item.Column]).EndsWith(_Item.Value))
                                            {
                                                string _SrcValue = Domain.Common.BaseConvertTool.ToString(_UpdateColumns[_Item.Column]);
                                                // Because EndsWith has just matched, LastIndexOf
                                                // finds that trailing occurrence, and Substring
                                                // keeps everything before it.
                                                _UpdateColumns[_Item.Column] = _SrcValue.Substring(0, _SrcValue.LastIndexOf(_Item.Value));
                                            }
                                        }
                                        else if (_Item.Value != "")
                                        {
                                            _UpdateColumns.Add(_Item.Column, _Item.Value);
                                        }
                                    }
                                    else if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.StartWith)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternStartWith, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternStartWith, _Item.Value));
                                        }
                                    }
                                    else if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.EndWith)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternEndWith, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternEndWith, _Item.Value));
                                        }
                                    }
                                    else if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.Contains)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternContains, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternContains, _Item.Value));
                                        }
                                    }
                                    break;
                                case Editor.Domain.CommEnum.EUpdateWordType.RemoveAll:
                                    // RemoveAll registers PatternAll for the column whatever the
                                    // condition field holds. The only checks are that the value is
                                    // not empty and has no percent signs.
                                    if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                    if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                    if (_PatternColumns.Remove(_Item.Column))
                                    {
                                        _PatternColumns.Add(_Item.Column, (PatternAll, _Item.Value));
                                    }
                                    else
                                    {
                                        _PatternColumns.Add(_Item.Column, (PatternAll, _Item.Value));
                                    }
                                    break;
                                case Editor.Domain.CommEnum.EUpdateWordType.ReplaceFirst:
                                    // ReplaceFirst maps StartWith to PatternReplaceFirst and
                                    // EndWith to PatternReplaceEnd. Contains and the fallback
                                    // branch both need the value to split on '|' into exactly two
                                    // parts, old text and new text, such as "foo|bar"; "a|b|c" or
                                    // "ab" skips the item.
                                    if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.StartWith)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternReplaceFirst, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternReplaceFirst, _Item.Value));
                                        }
                                    }
                                    else if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.EndWith)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternReplaceEnd, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternReplaceEnd, _Item.Value));
                                        }
                                    }
                                    else if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.Contains)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        // The split here only checks the format; the pattern entry
                                        // keeps the whole "old|new" string.
                                        string[] _Array = _Item.Value.Split('|');
                                        if (_Array.Length != 2) { continue; }
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternReplaceFirstContains, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternReplaceFirstContains, _Item.Value));
                                        }
                                    }
                                    else
                                    {
                                        // With no pattern condition, the old and new parts go to
                                        // the ReplaceFirst extension on the folded value. With no
                                        // earlier entry, the raw "old|new" string itself is stored
                                        // as the column value.
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        string[] _Array = _Item.Value.Split('|');
                                        if (_Array.Length != 2) { continue; }
                                        if (_UpdateColumns.ContainsKey(_Item.Column))
                                        {
                                            _UpdateColumns[_Item.Column] = Domain.Common.BaseConvertTool.ToString(_UpdateColumns[_Item.Column]).ReplaceFirst(_Array[0], _Array[1]);
                                        }
                                        else
                                        {
                                            _UpdateColumns.Add(_Item.Column, _Item.Value);
                                        }
                                    }
                                    break;
                                case Editor.Domain.CommEnum.EUpdateWordType.ReplaceAll:
                                    // ReplaceAll with StartWith or EndWith registers PatternAll,
                                    // the same marker RemoveAll uses. Contains registers
                                    // PatternReplaceAllContains with the full "old|new" string
                                    // after the two-part check.
                                    if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.StartWith)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternAll, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternAll, _Item.Value));
                                        }
                                    }
                                    else if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.EndWith)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternAll, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternAll, _Item.Value));
                                        }
                                    }
                                    else if (_Item.Condition == Editor.Domain.CommEnum.EUpdateConditionType.Contains)
                                    {
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        string[] _Array = _Item.Value.Split('|');
                                        if (_Array.Length != 2) { continue; }
                                        if (_PatternColumns.Remove(_Item.Column))
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternReplaceAllContains, _Item.Value));
                                        }
                                        else
                                        {
                                            _PatternColumns.Add(_Item.Column, (PatternReplaceAllContains, _Item.Value));
                                        }
                                    }
                                    else
                                    {
                                        // With no pattern condition, String.Replace swaps every
                                        // occurrence in the folded value: Equal "a-a" followed by
                                        // ReplaceAll "a|b" stores "b-b". Without an earlier entry,
                                        // the raw "old|new" text is stored.
                                        if (string.IsNullOrEmpty(_Item.Value)) { continue; }
                                        if (_Item.Value.Contains("%")) { _Item.Value = _Item.Value.Replace("%", ""); }
                                        string[] _Array = _Item.Value.Split('|');
                                        if (_Array.Length != 2) { continue; }
                                        if (_UpdateColumns.ContainsKey(_Item.Column))
                                        {
                                            _UpdateColumns[_Item.Column] = Domain.Common.BaseConvertTool.ToString(_UpdateColumns[_Item.Column]).Replace(_Array[0], _Array[1]);
                                        }
                                        else
                                        {
                                            _UpdateColumns.Add(_Item.Column, _Item.Value);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // An unknown column ends the run with PropertyIsNull. Nothing has been
                        // written yet, so conditions read before it have no effect.
                        aComm.ReportEnd(Editor.Resource.Resource_Editor_BLL.PropertyIsNull);
                        return false;
                    }
                }

                // If every condition was skipped there is nothing to write, so the run stops
                // before any page is read.
                if (_UpdateColumns.Count == 0 && _PatternColumns.Count == 0)
                {
                    aComm.ReportEnd(Editor.Resource.Resource_Editor_BLL.NoProcessingContent, aLock: this);
                    return false;
                }

                // This list sets the columns in the update command and the parameters filled for
                // each row. Bookkeeping columns follow the condition columns, and Undo is added
                // only when backup is requested.
                List<string> _UpdateColumnList = _UpdateColumns.Keys.ToList();
                _UpdateColumnList.Add(Editor.Domain.Config.EditorDBConfig.Field_ExtraStatus);
                if (aData.NeedBackup)
                {
                    _UpdateColumnList.Add(Editor.Domain.Config.EditorDBConfig.Field_Undo);
                }
                _UpdateColumnList.Add(Editor.Domain.Config.EditorDBConfig.Field_Tag);
                _UpdateColumnList.Add(Editor.Domain.Config.EditorDBConfig.Field_LastUpdateTime);


                // Last stop and connection checks before the workers start; from here on, a stop
                // is seen only through aComm.IsCancel and _TaskResult.
                if (isStop(aComm)) { return false; }
                if (isCanNotUse(_DBHelper, aComm)) { return false; }

                // The total for progress reports is the count taken before the conditions were
                // processed.
                _TaskTotalCount = _Total;
                aComm.ReportValue(0, _TaskTotalCount, aLock: this);

                // Worker for one page. Given that page's UUIDs, it reads the full rows, then
                // edits, validates and writes each one. Any exception is logged and sets
                // _TaskResult to false, which drops the rest of this page and makes other workers
                // stop at their next check.
                System.Action<List<long>> _RunTask = (taskUuid) =>
                {
                    try
                    {
                        if (!_TaskResult) { return; }
                        if (aComm.IsCancel) { return; }

                        List<Domain.SQL.Model.SqlWhere> _TaskWheres = new List<Domain.SQL.Model.SqlWhere>();
                        // Filtering by the page's UUID list means each worker reads with all
                        // columns only the rows its page listed.
                        Domain.SQL.Model.SqlWhere aWhere = IosDal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, Domain.Config.EditorDBConfig.Field_UUID, taskUuid);
                        _TaskWheres.Add(aWhere);

                        // With backup, the edited row is written by the insert command and filled
                        // from the whole model. Without backup, the update command is limited to
                        // _UpdateColumnList. The command is built once per page and reused for
                        // every row in it.
                        DbCommand _Update = null;
                        if (aData.NeedBackup)
                        {
                            _Update = IosDal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            _Update = IosDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumnList.ToArray());
                        }

                        using (DbCommand _Command = IosDal.GetSelectCommand(_DBHelper.Conn, _TaskWheres))
                        {
                            // The default-tag command is created for every page; it runs only when
                            // IgnoreTagCheck is 0 and backup is off.
                            using (DbCommand _SetTagCommand = IosDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = IosDal.ExecuteReader(_Command))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // Checked for every row, so a failure or a cancel
                                            // stops this page within one row.
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel) { return; }

                                            Editor.Domain.EditorDB.MIos _Model = new Domain.EditorDB.MIos();
                                            ReaderToModel(_Reader, _Model);

                                            // Only rows whose AppLibRelations is empty or equals
                                            // Value_AppLib are touched. Other rows are skipped
                                            // without advancing the progress counter, so the final
                                            // progress can end below the total.
                                            if (string.IsNullOrEmpty(_Model.AppLibRelations) || _Model.AppLibRelations.Equals(Editor.Domain.Config.EditorDBConfig.Value_AppLib))
                                            {
                                                // Rows that ContentIsFilter2 rejects count as
                                                // handled for progress but are not changed or
                                                // written, and do not add to SuccessCount.
                                                if (!ContentIsFilter2(_Model, aData))
                                                {
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, aLock: this);
                                                    continue;
                                                }

                                                //修改模型
                                                if (aData.NeedBackup)
                                                {
                                                    // In backup mode the model goes through
                                                    // SetAddDefault, UpdateBak, ForbidInsert and
                                                    // ReplaceAllColume with PatternBackup. It also gains
                                                    // a LocalStatus entry on the UUID column with code
                                                    // 509008, and the merge below keeps that entry
                                                    // unless aData.Coloums lists the UUID column.
                                                    Editor.Domain.Common.LocalStatusModel _LocalStatus = new Domain.Common.LocalStatusModel()
                                                    { ColumnName = Domain.Config.EditorDBConfig.Field_UUID, ErrorCode = 509008 };

                                                    SetAddDefault(aKey, _Model);
                                                    UpdateBak(_Model);

                                                    Domain.Common.JsonHelper.AddToLocalStatus(ref _Model.LocalStatus, _LocalStatus);
                                                    BIos.ForbidInsert(_Model);
                                                    BIos.ReplaceAllColume(_Model, _PatternColumns, PatternBackup);
                                                }
                                                else
                                                {
                                                    // Without backup, only LastUpdateTime is stamped
                                                    // before the patterns in _PatternColumns are applied
                                                    // to the row's own values.
                                                    _Model.LastUpdateTime = _UpdateTime;
                                                    BIos.ReplaceAllColume(_Model, _PatternColumns);
                                                }
                                                // The fixed values are set after the patterns, so
                                                // for a column that has both, the fixed value is
                                                // what gets written.
                                                foreach (KeyValuePair<string, object> item in _UpdateColumns)
                                                {
                                                    _Model.SetPropertyValue(item.Key, item.Value);
                                                }

                                                //效验模型
                                                List<Domain.Error.ValidResult> _DataResult = ToValid(aKey, _Model, aData.Coloums, true);
                                                // Each validation result for the columns in
                                                // aData.Coloums becomes a LocalStatus entry with the
                                                // same column name and error code.
                                                List<Editor.Domain.Common.LocalStatusModel> _NewStatus = null;
                                                if (_DataResult != null && _DataResult.Count > 0)
                                                {
                                                    _NewStatus = new List<Domain.Common.LocalStatusModel>();
                                                    foreach (var item in _DataResult)
                                                    {
                                                        Editor.Domain.Common.LocalStatusModel _Status = new Domain.Common.LocalStatusModel();
                                                        _Status.ColumnName = item.ColumnName;
                                                        _Status.ErrorCode = item.ErrorCode;
                                                        _NewStatus.Add(_Status);
                                                    }
                                                }
                                                // Merges with the stored errors: entries for the
                                                // validated columns are replaced and all others are
                                                // kept. Example: stored [A:1, B:2], Coloums {A}, new
                                                // [A:3] gives [B:2, A:3]; with no new errors it
                                                // gives [B:2]. An empty result clears LocalStatus to
                                                // an empty string instead of storing an empty JSON
                                                // list.
                                                List<Editor.Domain.Common.LocalStatusModel> _OldStatus = Editor.Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(_Model.LocalStatus);
                                                if (_NewStatus != null && _NewStatus.Count > 0)
                                                {
                                                    if (_OldStatus == null)
                                                    {
                                                        _OldStatus = new List<Editor.Domain.Common.LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        _OldStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    _OldStatus.AddRange(_NewStatus);
                                                }
                                                else if (_OldStatus != null)
                                                {
                                                    _OldStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                if (_OldStatus == null || _OldStatus.Count == 0)
                                                {
                                                    _Model.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _Model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(_OldStatus);
                                                }
                                                // Rows still tagged Default are marked Update; other
                                                // tags are left as they are.
                                                if (_Model.Tag == Domain.CommEnum.ETagType.Default)
                                                {
                                                    _Model.Tag = Domain.CommEnum.ETagType.Update;
                                                }

                                                //写入数据库
                                                if (aData.NeedBackup)
                                                {
                                                    // Backup writes the whole model, including the
                                                    // backup fields set above, through the insert
                                                    // command.
                                                    IosDal.SetParameter(_Update, _Model);
                                                    IosDal.ExecuteNonQuery(_Update);
                                                }
                                                else
                                                {
                                                    // Without backup, the UUID parameter selects the row
                                                    // and only the listed columns are filled from the
                                                    // model.
                                                    IosDal.SetParameter(_Update, Editor.Domain.Config.EditorDBConfig.Field_UUID, _Model.UUID);
                                                    IosDal.SetParameter(_Update, _Model, _UpdateColumnList.ToArray());
                                                    IosDal.ExecuteNonQuery(_Update);

                                                    // When IgnoreTagCheck is 0, the default-tag command
                                                    // also runs for the same UUID after the update.
                                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        IosDal.SetParameter(_SetTagCommand, Editor.Domain.Config.EditorDBConfig.Field_UUID, _Model.UUID);
                                                        IosDal.ExecuteNonQuery(_SetTagCommand);
                                                    }
                                                }

                                                if (aData.NeedBackup)
                                                {
                                                    // Only backup rows are registered with _GridAgent by
                                                    // group and UUID; every written row marks its group
                                                    // in _TreeStatus.
                                                    _GridAgent.Add(Editor.Domain.CommEnum.EDataType.Ios, _Model.GroupUUID, _Model.UUID);
                                                }
                                                _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.Ios, _Model.GroupUUID);

                                                // Progress and the shared SuccessCount in
                                                // _EditResult rise for written rows, and
                                                // SuccessCount rises only for them.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, aLock: this);
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the error and flags the run as failed. The reader, the select
                        // command and the tag command are still disposed by their using blocks.
                        Editor.Domain.Config.Common.Log.Error(ex);
                        _TaskResult = false;
                    }
                };

                // The page count is total / 1000 + 1 and the last page takes total % 1000. For
                // 2500 rows that gives 3 pages of 1000, 1000 and 500 at offsets 0, 1000 and 2000.
                // For 2000 rows the third page is requested with a size of 0.
                int _PageSize = 1000;
                int _PageCount = _TaskTotalCount / _PageSize + 1;
                int _LastPageSize = _TaskTotalCount % _PageSize;
                // Up to aData.TaskConcurrrentCount pages run at once. Each iteration first reads
                // its page of UUIDs with the DataUUID filter, then hands them to the worker, which
                // reads those rows again in full.
                Parallel.For(0, _PageCount, new ParallelOptions() { MaxDegreeOfParallelism = aData.TaskConcurrrentCount }, (page, state) =>
                {
                    // After a failure or a cancel, Break keeps pages with higher indexes from
                    // starting; pages with lower indexes may still run and make their own checks.
                    if (!_TaskResult)
                    {
                        state.Break();
                        return;
                    }
                    else if (aComm.IsCancel)
                    {
                        state.Break();
                        return;
                    }

                    List<long> _TaskUuid = new List<long>();
                    // The offset is page * 1000, and every page but the last asks for the full
                    // 1000 rows.
                    using (DbCommand _Command = IosDal.GetRecordListCommand(_DBHelper.Conn, aWheres, null, (List<Domain.SQL.Model.SqlGroup>)null, null, page * _PageSize, page < _PageCount - 1 ? _PageSize : _LastPageSize))
                    {
                        using (DbDataReader _Reader = IosDal.ExecuteReader(_Command))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // Only each row's UUID is collected at this step.
                                    _TaskUuid.Add(Domain.Config.EditorDBConfig.Field_UUID_Reader(_Reader));
                                }
                            }
                        }
                    }

                    _RunTask(_TaskUuid);
                });

                // A worker failure is reported ahead of a cancellation; both return false.
                if (!_TaskResult) { aComm.ReportEnd(Editor.Resource.Resource_Editor_Lib.Error_TaskEnd); return false; }
                if (aComm.IsCancel) { aComm.ReportEnd(Editor.Resource.Resource_Editor_Lib.Cancel, aLock: this); return false; }

                // Success message with the time since aComm.StartTime, formatted as hours,
                // minutes, seconds and a six-digit fraction.
                aComm.ReportEnd(string.Format(Editor.Resource.Resource_Editor_Lib.ExecutionEnd, DateTime.Now.Subtract(aComm.StartTime).ToString(@"hh\:mm\:ss\.ffffff")), aLock: this);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Replaces words in one text column of every matched row, using a word map from the
        /// template's Extention JSON and a word library loaded from a file. It then runs the same
        /// paged, parallel edit-validate-write path as UpdateConditions. The Conditions list must
        /// be non-empty to pass the first check, though only Extention is read after it. Returns
        /// true only after a full run with no failure and no cancel.
        /// </summary>
        public bool ReplaceWord(Domain.Common.MConditionTemplate aTemplate, Domain.Common.WordCommonEditModel aData)
        {
            aComm.ReportStart(Pro.Common.MethodInfoHelper.GetMethodBySignature(this));

            if (aComm.CheckCanUse_ReportEnd())
            {
                if (aTemplate == null || aTemplate.Conditions == null || aTemplate.Conditions.Count == 0)
                {
                    aComm.ReportEnd(Editor.Resource.Resource_Editor_BLL.NoConditions);
                    return false;
                }
                Domain.Common.MConditionReplaceWord _replace = null;
                // Extention is deserialized from JSON; a null result or a missing ReplaceWord
                // section ends the run with NoReplaceConditions.
                Domain.Common.MConditionExtention _Extention = Domain.Common.JsonHelper.Deserialize<Domain.Common.MConditionExtention>(aTemplate.Extention);
                if (_Extention != null) { _replace = _Extention.ReplaceWord; }
                if (_replace == null)
                {
                    aComm.ReportEnd(Editor.Resource.Resource_Editor_BLL.NoReplaceConditions);
                    return false;
                }

                aComm.ReportValue(0, Editor.Resource.Resource_Editor_Lib.DataPreparation, aLock: this);

                // Here the column list holds plain names: the target field plus the bookkeeping
                // columns added below.
                List<string> _UpdateColumns = new List<string>();
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                DateTime _UpdateTime = DateTime.Now;

                List<Domain.SQL.Model.SqlWhere> aWheres = new List<Domain.SQL.Model.SqlWhere>();
                Domain.SQL.Model.SqlWhere aWhereDataGroup = IosDal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, Domain.Config.EditorDBConfig.Field_DataUUID, aData.Uuid);
                aWheres.Add(aWhereDataGroup);

                aComm.ReportValue(0, Editor.Resource.Resource_Editor_Lib.CountingMatches, aLock: this);
                if (isStop(aComm)) { return false; }
                if (isCanNotUse(_DBHelper, aComm)) { return false; }

                int _Total = 0;
                // Same count and zero check as in UpdateConditions, over the same DataUUID filter.
                DbCommand _CountCommand = IosDal.GetRecordCountCommand(_DBHelper.Conn, aWheres);
                using (_CountCommand)
                {
                    _Total = IosDal.ExecuteNonQuery(ref _CountCommand);
                }
                if (isStop(aComm)) { return false; }
                if (_Total == 0)
                {
                    aComm.ReportEnd(Editor.Resource.Resource_Editor_Word.NoMatches, aLock: this);
                    return false;
                }

                aComm.ReportValue(0, Editor.Resource.Resource_Editor_Word.PreparingUpdate, aLock: this);
                {
                    // The field name, the word map, the file name and the file's existence are all
                    // checked before anything is loaded; each failure reports its own message and
                    // returns false.
                    if (string.IsNullOrEmpty(_replace.Field))
                    {
                        aComm.ReportEnd(Editor.Resource.Resource_Editor_Libs.FieldIsEmpty, aLock: this);
                        return false;
                    }

                    if (_replace.Word == null || _replace.Word.Count == 0)
                    {
                        aComm.ReportEnd(Editor.Resource.Resource_Editor_Libs.ReplaceWordIsEmpty, aLock: this);
                        return false;
                    }

                    if (string.IsNullOrEmpty(_replace.File))
                    {
                        aComm.ReportEnd(Editor.Resource.Resource_Editor_Libs.FileNameIsEmpty, aLock: this);
                        return false;
                    }
                    if (!System.IO.File.Exists(_replace.File))
                    {
                        aComm.ReportEnd(string.Format(Editor.Resource.Resource_Editor_Libs.FileNotExist, _replace.File), aLock: this);
                        return false;
                    }
                    // _ReplaceWords is an instance field, rebuilt on each call and read by every
                    // worker. Values are trimmed, keys are kept as given, and Dictionary.Add
                    // throws if a key repeats.
                    _ReplaceWords = new Dictionary<string, string>();
                    foreach (var item in _replace.Word)
                    {
                        _ReplaceWords.Add(item.Key, item.Value.Trim());
                    }
                    if (_ReplaceWords.Count == 0)
                    {
                        aComm.ReportEnd(Editor.Resource.Resource_Editor_Libs.ReplaceWordIsEmpty, aLock: this);
                        return false;
                    }
                    // A key for which WordLibManage.Count returns -1 stops the run with the
                    // special-character message naming that key.
                    foreach (var item in _ReplaceWords)
                    {
                        int _Count = Editor.Model.Utility.WordLibManage.Count(item.Key);
                        if (_Count == -1)
                        {
                            aComm.ReportEnd(string.Format(Editor.Resource.Resource_Editor_Libs.ReplaceWordContainsSpecialCharacter, item.Key), aLock: this);
                            return false;
                        }
                    }
                    aComm.ReportValue(0, Editor.Resource.Resource_Editor_Libs.LoadingFile, aLock: this);
                    // The library file is loaded only after every key has passed the check; a
                    // failed load ends the run with ReadFileError.
                    if (!Editor.Model.Utility.WordLibManage.LoadFromFile(_replace.File, aComm))
                    {
                        aComm.ReportEnd(string.Format(Editor.Resource.Resource_Editor_Libs.ReadFileError, _replace.File), aLock: this);
                        return false;
                    }

                    // Only the chosen field is added to the column list; it is not checked against
                    // the model's properties at this point.
                    _UpdateColumns.Add(_replace.Field);
                }
                // Same bookkeeping columns as in UpdateConditions, with Undo only when backup is
                // requested.
                _UpdateColumns.Add(Editor.Domain.Config.EditorDBConfig.Field_ExtraStatus);
                if (aData.NeedBackup)
                {
                    _UpdateColumns.Add(Editor.Domain.Config.EditorDBConfig.Field_Undo);
                }
                _UpdateColumns.Add(Editor.Domain.Config.EditorDBConfig.Field_Tag);
                _UpdateColumns.Add(Editor.Domain.Config.EditorDBConfig.Field_LastUpdateTime);


                if (isStop(aComm)) { return false; }
                if (isCanNotUse(_DBHelper, aComm)) { return false; }

                _TaskTotalCount = _Total;
                aComm.ReportValue(0, _TaskTotalCount, aLock: this);

                // Same worker shape as in UpdateConditions; the per-row edit is the word
                // replacement on one field instead of fixed values and patterns.
                System.Action<List<long>> _RunTask = (taskUuid) =>
                {
                    try
                    {
                        if (!_TaskResult) { return; }
                        if (aComm.IsCancel) { return; }

                        List<Domain.SQL.Model.SqlWhere> _TaskWheres = new List<Domain.SQL.Model.SqlWhere>();
                        Domain.SQL.Model.SqlWhere aWhere = IosDal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, Domain.Config.EditorDBConfig.Field_UUID, taskUuid);
                        _TaskWheres.Add(aWhere);

                        DbCommand _Update = null;
                        if (aData.NeedBackup)
                        {
                            _Update = IosDal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            _Update = IosDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }

                        using (DbCommand _Command = IosDal.GetSelectCommand(_DBHelper.Conn, _TaskWheres))
                        {
                            using (DbCommand _SetTagCommand = IosDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = IosDal.ExecuteReader(_Command))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel) { return; }

                                            Editor.Domain.EditorDB.MIos _Model = new Domain.EditorDB.MIos();
                                            ReaderToModel(_Reader, _Model);

                                            if (string.IsNullOrEmpty(_Model.AppLibRelations) || _Model.AppLibRelations.Equals(Editor.Domain.Config.EditorDBConfig.Value_AppLib))
                                            {
                                                // Rows that RuleIsFilter rejects count as handled
                                                // for progress and are left unchanged and unwritten.
                                                if (!BIos.RuleIsFilter(_Model, aData))
                                                {
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, aLock: this);
                                                    continue;
                                                }

                                                //读取模型数据
                                                string aValue = _Model.GetPropertyValue<string>(_replace.Field);

                                                //修改模型数据
                                                if (aData.NeedBackup)
                                                {
                                                    // Backup preparation follows UpdateConditions,
                                                    // without pattern replacement. The field value is
                                                    // then read again, so the replacement starts from
                                                    // the model as these calls leave it.
                                                    Editor.Domain.Common.LocalStatusModel _LocalStatus = new Domain.Common.LocalStatusModel()
                                                    { ColumnName = Domain.Config.EditorDBConfig.Field_UUID, ErrorCode = 509008 };

                                                    SetAddDefault(aKey, _Model);
                                                    UpdateBak(_Model);
                                                    Domain.Common.JsonHelper.AddToLocalStatus(ref _Model.LocalStatus, _LocalStatus);
                                                    BIos.ForbidInsert(_Model);

                                                    aValue = _Model.GetPropertyValue<string>(_replace.Field);
                                                }
                                                else
                                                {
                                                    // Without backup, only LastUpdateTime changes before
                                                    // the replacement.
                                                    _Model.LastUpdateTime = _UpdateTime;
                                                }
                                                // Rows whose Usages equals the literal "品牌词" are
                                                // skipped, as are empty field values; for them the
                                                // field is written back unchanged.
                                                if ((string.IsNullOrEmpty(_Model.Usages) || !_Model.Usages.Equals("品牌词")) && !string.IsNullOrEmpty(aValue))
                                                {
                                                    // Every entry of _ReplaceWords is applied through
                                                    // WordLibManage.ReplaceAll, and
                                                    // TextTool.Standardization runs on the result only
                                                    // when IsLastStandardization returns true.
                                                    aValue = Editor.Model.Utility.WordLibManage.ReplaceAll(aValue, _ReplaceWords);
                                                    if (_replace.IsLastStandardization())
                                                    {
                                                        aValue = Domain.Common.TextTool.Standardization(aValue);
                                                    }
                                                }
                                                // The value is set back even when no replacement
                                                // happened, so every row that passed the filters is
                                                // still validated and written.
                                                _Model.SetPropertyValue(_replace.Field, aValue);

                                                //效验模型数据
                                                List<Domain.Error.ValidResult> _DataResult = ToValid(aKey, _Model, aData.Coloums, true);
                                                // Validation, the LocalStatus merge and the
                                                // Default-to-Update tag change follow the same rules
                                                // as in UpdateConditions.
                                                List<Editor.Domain.Common.LocalStatusModel> _NewStatus = null;
                                                if (_DataResult != null && _DataResult.Count > 0)
                                                {
                                                    _NewStatus = new List<Domain.Common.LocalStatusModel>();
                                                    foreach (var item in _DataResult)
                                                    {
                                                        Editor.Domain.Common.LocalStatusModel _Status = new Domain.Common.LocalStatusModel();
                                                        _Status.ColumnName = item.ColumnName;
                                                        _Status.ErrorCode = item.ErrorCode;
                                                        _NewStatus.Add(_Status);
                                                    }
                                                }
                                                List<Editor.Domain.Common.LocalStatusModel> _OldStatus = Editor.Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(_Model.LocalStatus);
                                                if (_NewStatus != null && _NewStatus.Count > 0)
                                                {
                                                    if (_OldStatus == null)
                                                    {
                                                        _OldStatus = new List<Editor.Domain.Common.LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        _OldStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    _OldStatus.AddRange(_NewStatus);
                                                }
                                                else if (_OldStatus != null)
                                                {
                                                    _OldStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                if (_OldStatus == null || _OldStatus.Count == 0)
                                                {
                                                    _Model.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _Model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(_OldStatus);
                                                }
                                                if (_Model.Tag == Domain.CommEnum.ETagType.Default)
                                                {
                                                    _Model.Tag = Domain.CommEnum.ETagType.Update;
                                                }

                                                //写入数据库
                                                if (aData.NeedBackup)
                                                {
                                                    // Backup inserts the whole model through the insert
                                                    // command.
                                                    IosDal.SetParameter(_Update, _Model);
                                                    IosDal.ExecuteNonQuery(_Update);
                                                }
                                                else
                                                {
                                                    // Without backup, the update is keyed by UUID and
                                                    // fills only the target field and the bookkeeping
                                                    // columns.
                                                    IosDal.SetParameter(_Update, Editor.Domain.Config.EditorDBConfig.Field_UUID, _Model.UUID);
                                                    IosDal.SetParameter(_Update, _Model, _UpdateColumns.ToArray());
                                                    IosDal.ExecuteNonQuery(_Update);
                                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        IosDal.SetParameter(_SetTagCommand, Editor.Domain.Config.EditorDBConfig.Field_UUID, _Model.UUID);
                                                        IosDal.ExecuteNonQuery(_SetTagCommand);
                                                    }
                                                }

                                                if (aData.NeedBackup)
                                                {
                                                    // As before, only backup rows go to _GridAgent,
                                                    // while every written row marks its group in
                                                    // _TreeStatus.
                                                    _GridAgent.Add(Editor.Domain.CommEnum.EDataType.Ios, _Model.GroupUUID, _Model.UUID);
                                                }
                                                _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.Ios, _Model.GroupUUID);

                                                // The shared progress counter and SuccessCount both
                                                // rise only after the row has been written.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, aLock: this);
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Editor.Domain.Config.Common.Log.Error(ex);
                        _TaskResult = false;
                    }
                };
                // Same paging arithmetic as in UpdateConditions: 1500 rows give 2 pages, 1000 at
                // offset 0 and 500 at offset 1000.
                int _PageSize = 1000;
                int _PageCount = _TaskTotalCount / _PageSize + 1;
                int _LastPageSize = _TaskTotalCount % _PageSize;
                // The parallel loop is the same as in UpdateConditions, with the page size and the
                // concurrency limit from aData.TaskConcurrrentCount.
                Parallel.For(0, _PageCount, new ParallelOptions() { MaxDegreeOfParallelism = aData.TaskConcurrrentCount }, (page, state) =>
                {
                    if (!_TaskResult)
                    {
                        state.Break();
                        return;
                    }
                    else if (aComm.IsCancel)
                    {
                        state.Break();
                        return;
                    }

                    List<long> _TaskUuid = new List<long>();
                    using (DbCommand _Command = IosDal.GetRecordListCommand(_DBHelper.Conn, aWheres, null, (List<Domain.SQL.Model.SqlGroup>)null, null, page * _PageSize, page < _PageCount - 1 ? _PageSize : _LastPageSize))
                    {
                        using (DbDataReader _Reader = IosDal.ExecuteReader(_Command))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    _TaskUuid.Add(Domain.Config.EditorDBConfig.Field_UUID_Reader(_Reader));
                                }
                            }
                        }
                    }

                    _RunTask(_TaskUuid);
                });

                // Same end reporting: failure first, then cancel, then the elapsed-time message
                // with a true result.
                if (!_TaskResult) { aComm.ReportEnd(Editor.Resource.Resource_Editor_Lib.Error_TaskEnd); return false; }
                if (aComm.IsCancel) { aComm.ReportEnd(Editor.Resource.Resource_Editor_Lib.Cancel, aLock: this); return false; }

                aComm.ReportEnd(string.Format(Editor.Resource.Resource_Editor_Lib.ExecutionEnd, DateTime.Now.Subtract(aComm.StartTime).ToString(@"hh\:mm\:ss\.ffffff")), aLock: this);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
