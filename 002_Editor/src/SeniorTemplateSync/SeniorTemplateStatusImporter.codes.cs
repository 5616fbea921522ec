/*
 * Reads status records from a RecordSource and writes their online status and reason into three
 * kinds of senior supremacy rows. It also checks an import file before reading starts. For each
 * kind, a fill method copies one record's fields into a model by matching each field's content
 * name. A save method, shown for the Android and iOS kinds, then applies defaults, fills the
 * model, skips rows whose plan or group is not in _plans or _groups, and runs an UPDATE keyed by
 * ID. The UPDATE command is built once per data type and kept in _updateCommands, so later records
 * only rebind its parameters. The file check also stores the detected encoding in _encoding as a
 * side effect.
 */
using App.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateStatusImporter
    {
        /// <summary>
        /// Copies one record's fields into a navigation model by field content name. PlanID,
        /// GroupID and ID go through MyConvert.ToLong, Reason is taken as raw text, and any other
        /// name is ignored. An exception stops the loop and is only logged, so the model can be
        /// left partly filled and the caller is not told.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void sHHdt9T0RE(Editor.Domain.EditorDB.MSeniorNavigationSupremacy a, SeniorTemplateSync.RecordSource c)
        {
            try
            {
                // Fields are walked in the order GetFields yields them, so if a name appears twice
                // the later value overwrites the earlier one.
                foreach (var info in c.GetFields())
                {
                    var data = info.GetContent();
                    switch (data)
                    {
                        case nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.PlanID):
                            a.PlanID = Pro.Common.MyConvert.ToLong(info.Data);
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.GroupID):
                            a.GroupID = Pro.Common.MyConvert.ToLong(info.Data);
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.ID):
                            a.ID = Pro.Common.MyConvert.ToLong(info.Data);
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.OnlineStatus):
 // OnlineStatus is assigned only when the parser accepts the text for this data type; otherwise
 // the model keeps the value it already had.
 if (_statusParser.TryGetOnlineStatus(Editor.Domain.CommEnum.EDataType.SeniorNavigationSupremacy, info.Data, out var ddddddd)) a.OnlineStatus = ddddddd; 
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Reason):
                            a.Reason = info.Data;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("DownItem Error", ex);
            }            
        }

        /// <summary>
        /// Saves one Android record as an UPDATE of OnlineStatus and Reason for the row with the
        /// record's ID, using connection c. Returns true both when the row is written and when it
        /// is skipped, and false only when an exception is caught and logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ccudOfJZfD(SeniorTemplateSync.RecordSource a, DbConnection c)
        {
            try
            {
                var devInfo = new Editor.Domain.EditorDB.MSeniorAndroidMultiSupremacy();
                // Defaults are applied before filling, so any field missing from the record, or a
                // status the parser rejects, keeps its default value.
                Editor.BLL.EditorDB.BSeniorAndroidMultiSupremacy.SetAddDefaultBase(_taskCommand.Key, devInfo);
                eQTd5Btk6y(devInfo, a);

                // A record whose PlanID or GroupID is not among the loaded _plans or _groups keys
                // is skipped: true is returned, nothing is written and no progress is reported, so
                // the caller cannot tell a skip from a write.
                if (!_plans.ContainsKey(devInfo.PlanID)) return true;
                if (!_groups.ContainsKey(devInfo.GroupID)) return true;

                DbCommand dbCommand = null;
                // The command is cached per data type, so it is built on the first record that
                // passes the filter, with the connection c of that call. Later calls reuse it and
                // only rebind parameters, even if they pass a different connection.
                if (_updateCommands.ContainsKey(Editor.Domain.CommEnum.EDataType.SeniorAndroidMultiSupremacy))
                    dbCommand = _updateCommands[Editor.Domain.CommEnum.EDataType.SeniorAndroidMultiSupremacy];
                else
                {
                    var sWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    // The ID condition is created with 0L as its value; the real ID is bound to
                    // the same parameter for each record before execution.
                    var sWhere_ID = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroidMultiSupremacy.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.ID), 0L);
                    sWheres.Add(sWhere_ID);
                    // Only OnlineStatus and Reason are in the SET list; PlanID and GroupID serve
                    // only the skip check above and are never written.
                    var fields = new string[]
                    {
                        nameof(Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.OnlineStatus),
                        nameof(Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.Reason),
                    };
                    dbCommand = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroidMultiSupremacy.GetUpdateCommand(c, sWheres, fields);
                    _updateCommands[Editor.Domain.CommEnum.EDataType.SeniorAndroidMultiSupremacy] = dbCommand;
                }
                // ID feeds the WHERE condition, while OnlineStatus (bound as its int value) and
                // Reason are the new column values.
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroidMultiSupremacy.SetParameter(dbCommand, nameof(Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.ID), devInfo.ID);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroidMultiSupremacy.SetParameter(dbCommand, nameof(Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.OnlineStatus), (int)devInfo.OnlineStatus);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroidMultiSupremacy.SetParameter(dbCommand, nameof(Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.Reason), devInfo.Reason);
                // The result of the execution is not checked here; only an exception makes this
                // method return false.
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroidMultiSupremacy.ExecuteNonQuery(dbCommand);
                // The callback receives _processedCount and _totalCount as they stand; neither is
                // changed in this method.
                this._progressCallback.Invoke(this._processedCount, this._totalCount, Editor.Domain.CommEnum.EDataType.SeniorAndroidMultiSupremacy);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("下载Planning基本信息_save Error", ex);
                return false;
            }
        }

        /// <summary>
        /// Same mapping as the navigation fill, applied to the Android model and passing the
        /// Android data type to the status parser. Exceptions are logged and leave the model partly
        /// filled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void eQTd5Btk6y(Editor.Domain.EditorDB.MSeniorAndroidMultiSupremacy a, SeniorTemplateSync.RecordSource c)
        {
            try
            {
                foreach (var info in c.GetFields())
                {
                    var data = info.GetContent();
                    switch (data)
                    {
                        case nameof(Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.PlanID):
                            a.PlanID = Pro.Common.MyConvert.ToLong(info.Data);
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.GroupID):
                            a.GroupID = Pro.Common.MyConvert.ToLong(info.Data);
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.ID):
                            a.ID = Pro.Common.MyConvert.ToLong(info.Data);
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.OnlineStatus):
 if (_statusParser.TryGetOnlineStatus(Editor.Domain.CommEnum.EDataType.SeniorAndroidMultiSupremacy, info.Data, out var ddddddd)) a.OnlineStatus = ddddddd; 
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.Reason):
                            a.Reason = info.Data;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("DownItem Error", ex);
            }

        }

        /// <summary>
        /// Saves one iOS record the same way as the Android save, with its own cached command under
        /// the iOS data type. Defaults come from SetAddDefault here rather than SetAddDefaultBase.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool jhadwi65mI(SeniorTemplateSync.RecordSource a, DbConnection c)
        {
            try
            {
                var devInfo = new Editor.Domain.EditorDB.MSeniorIosMultiSupremacy();
                Editor.BLL.EditorDB.BSeniorIosMultiSupremacy.SetAddDefault(_taskCommand.Key, devInfo);
                thndySIWXm(devInfo, a);

                // Same plan and group filter: an unknown PlanID or GroupID returns true without
                // writing or reporting progress.
                if (!_plans.ContainsKey(devInfo.PlanID)) return true;
                if (!_groups.ContainsKey(devInfo.GroupID)) return true;

                DbCommand dbCommand = null;
                // Keyed by the iOS data type, so this command is kept separate from the Android
                // one even though both use the same SET list.
                if (_updateCommands.ContainsKey(Editor.Domain.CommEnum.EDataType.SeniorIosMultiSupremacy))
                    dbCommand = _updateCommands[Editor.Domain.CommEnum.EDataType.SeniorIosMultiSupremacy];
                else
                {
                    var sWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    var sWhere_ID = Editor.BLL.Factory.DalFactory.EditorDB.SeniorIosMultiSupremacy.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.ID), 0L);
                    sWheres.Add(sWhere_ID);
                    var fields = new string[]
                    {
                        nameof(Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.OnlineStatus),
                        nameof(Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.Reason),
                    };
                    dbCommand = Editor.BLL.Factory.DalFactory.EditorDB.SeniorIosMultiSupremacy.GetUpdateCommand(c, sWheres, fields);
                    _updateCommands[Editor.Domain.CommEnum.EDataType.SeniorIosMultiSupremacy] = dbCommand;
                }
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorIosMultiSupremacy.SetParameter(dbCommand, nameof(Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.ID), devInfo.ID);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorIosMultiSupremacy.SetParameter(dbCommand, nameof(Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.OnlineStatus), (int)devInfo.OnlineStatus);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorIosMultiSupremacy.SetParameter(dbCommand, nameof(Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.Reason), devInfo.Reason);
                Editor.BLL.Factory.DalFactory.EditorDB.SeniorIosMultiSupremacy.ExecuteNonQuery(dbCommand);
                this._progressCallback.Invoke(this._processedCount, this._totalCount, Editor.Domain.CommEnum.EDataType.SeniorIosMultiSupremacy);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("下载Planning基本信息_save Error", ex);
                return false;
            }
        }

        /// <summary>
        /// Fill for the iOS model, with the same mapping, the same handling of duplicate names and
        /// the same log-and-continue failure behaviour as the other two fill methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void thndySIWXm(Editor.Domain.EditorDB.MSeniorIosMultiSupremacy a, SeniorTemplateSync.RecordSource c)
        {
            try
            {
                foreach (var info in c.GetFields())
                {
                    var data = info.GetContent();
                    switch (data)
                    {
                        case nameof(Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.PlanID):
                            a.PlanID = Pro.Common.MyConvert.ToLong(info.Data);
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.GroupID):
                            a.GroupID = Pro.Common.MyConvert.ToLong(info.Data);
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.ID):
                            a.ID = Pro.Common.MyConvert.ToLong(info.Data);
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.OnlineStatus):
 if (_statusParser.TryGetOnlineStatus(Editor.Domain.CommEnum.EDataType.SeniorIosMultiSupremacy, info.Data, out var ddddddd)) a.OnlineStatus = ddddddd; 
                            break;
                        case nameof(Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.Reason):
                            a.Reason = info.Data;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("DownItem Error", ex);
            }

        }

        /// <summary>
        /// 检查导入文件是否有效
        /// </summary>
        /// <param name="a">导入文件</param>
        /// <returns>若有效返回空字符串，若无效，则返回相应的信息</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ABKdWHg3nK(string a)
        {
            try
            {
                // A null or empty path, or a path that does not exist, is rejected before any
                // attempt to open the file.
                if (string.IsNullOrEmpty(a) || !File.Exists(a))
                {
                    return "导入文件不存在";
                }
                try
                {
                    // Opening and immediately closing the file for reading only tests whether it
                    // can be opened now. A failure returns a message containing the exception text
                    // instead of throwing.
                    using (new FileStream(a, System.IO.FileMode.Open, System.IO.FileAccess.Read)) { }
                }
                catch (Exception ex)
                {
                    return "导入文件被其他进程使用，可能此文件已被其他应用程序打开:" + ex.Message;
                }
                // Validation stores the detected encoding on the instance, so validating another
                // file replaces the encoding used for this one.
                this._encoding = Pro.Common.MyTools.GetFileType(a);
                string aLineStr = "";
                using (var reader = new StreamReader(a, this._encoding))
                {
                    // Only the first line, the header, is read. ReadLine returns null for an empty
                    // file, and the next check treats that the same as a blank header.
                    aLineStr = reader.ReadLine();
                }
                if (string.IsNullOrEmpty(aLineStr))
                {
                    return "你要导入的文件，标题为空";
                }
                // An empty string means the file passed every check; any non-empty result is an
                // error message.
                return "";
            }
            catch (Exception er)
            {
                // Any other failure is logged and its message returned, so callers get a non-empty
                // string for every error path.
                LogContext.GetLogger().Print.Error(er);
                return er.Message;
            }
        }

        /// <summary>
        /// 报表提示信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void bDmdXfWU5X(string a, string c = "", string d = "",System.Windows.Media.SolidColorBrush e=null)
        {
            // Builds one report item from title, content, description and optional text color
            // (null when not given) and hands it to _taskCommand.ReportMessage. A failure is
            // logged and swallowed, so a reporting error does not reach the caller.
            try
            {
                var titleInfo = new Editor.Domain.Common.Download.DownloadReportDetailItemModel();
                titleInfo.Title = a;
                titleInfo.Content = c;
                titleInfo.Desc = d;
                titleInfo.TextColor = e;
                _taskCommand.ReportMessage(titleInfo);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
