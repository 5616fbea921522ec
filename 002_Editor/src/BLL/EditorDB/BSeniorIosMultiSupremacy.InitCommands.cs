/*
 * Builds deferred bulk-edit jobs over the JW_SeniorIosMultiSupremacy table and returns each one as
 * a TaskCommand. Each public Init method opens a database connection right away and sets up a
 * shared timestamp, progress counters and a failure flag. Its Work delegate first selects the
 * UUIDs of the matching rows and records their count as the total. An inner delegate then selects
 * those rows again by UUID and writes each one through reusable update and default-tag commands,
 * marking the row's group in the tree status and reporting progress. Exceptions are logged and set
 * the failure flag, and Work disposes and clears the connection when it ends, so each returned
 * command runs once.
 */
using Editor.BLL.Common;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Privonex.MainSDK;
using Privonex.shenmaapi;
using Privonex.shenmaapi.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {
        #region 批量修改

        /// <summary>
        /// Sets the Pause value to aData on every row chosen by GetWhereStrByTask, using that row's
        /// UUID.
        /// </summary>
        public static TaskCommand InitUpdateEPauseCommand(EPause aData, bool ByTreeFocus, string StrSQL, DataSourceType _DataSource, bool isWorker)
        {
            // The connection opens as soon as this method is called, but only the finally block of
            // Work releases it. A command that is built and never run keeps its connection open.
            var _DBHelper = new DBHelper().InitConnection(_DataSource);
            var _TreeStatus = new TreeEditStatusFactory(_DataSource);

            var vT = _Dal.GetTableName();
            var vW = new SqlColumn(ESqlConnectionSign.And, vT, "Tag");
            // These are the only columns copied into each model. Because Remark is read here and
            // listed in vU, it is written back unchanged.
            var vR = new SqlColumn[] { vW, new SqlColumn(ESqlConnectionSign.And, vT, "UUID"), new SqlColumn(ESqlConnectionSign.And, vT, "GroupUUID"), new SqlColumn(ESqlConnectionSign.And, vT, "Pause"), new SqlColumn(ESqlConnectionSign.And, vT, "Remark") };

            // Columns written by the update. IntegrateStatus is not among the columns read, so it
            // is written with whatever value a newly constructed model holds.
            var vU = new string[] { "Tag", "Pause", "Remark", "LastUpdateTime", "IntegrateStatus" };

            // One timestamp taken at build time, so every row in the batch gets the same
            // LastUpdateTime.
            var vUpdateTime = DateTime.Now;
            int vTaskTotalCount = 0;
            int vTaskCurrentCount = 0;
            // Shared by both delegates. Once an exception sets it to false, all later work stops.
            var _TaskResult = true;

            var aTaskComm = new TaskCommand();

            // Second phase. It selects again only the UUIDs gathered in Work and updates the rows
            // one at a time through a single update command and a single default-tag command.
            Action<List<long>> updateByUuid = delegate (List<long> taskUuid)
            {
                try
                {
                    // Bails out if the first phase already failed or the user cancelled before any
                    // update command is built.
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aTaskComm.IsCancel == true)
                    {
                        return;
                    }
                    var taskWhere = new List<SqlWhere>();
                    // Restricts the query to the UUID list gathered in Work, passed as a list
                    // condition rather than the raw SQL string.
                    var uuidWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, "@UUID", taskUuid);
                    taskWhere.Add(uuidWhere);
                    using (var aSelect = _Dal.GetSelectCommand(_DBHelper.Conn, taskWhere, null, null, vR))
                    {
                        using (var aUpdate = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, vU))
                        {
                            using (var aDefaultUpdate = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var aReader = _Dal.ExecuteReader(aSelect))
                                {
                                    if (aReader != null)
                                    {
                                        while (aReader.Read())
                                        {
                                            // Checked again on every row, so cancelling stops
                                            // partway through. Rows already written stay changed,
                                            // because nothing here rolls them back.
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aTaskComm.IsCancel == true)
                                            {
                                                return;
                                            }
                                            var vData = new MSeniorIosMultiSupremacy();
                                            ReaderToModel(aReader, vData, vR);
                                            // Only untouched rows (Default) become Update. Any
                                            // other tag is kept as it is.
                                            if (vData.Tag == ETagType.Default) vData.Tag = ETagType.Update;
                                            vData.Pause = aData;
                                            vData.LastUpdateTime = vUpdateTime;
                                            // Binds this row's UUID and values, then runs the
                                            // update and, when required, the default-tag command.
                                            SetSaveUpate(vData, aUpdate, aDefaultUpdate, vU);
                                            // Marks the row's group as edited so the tree view can
                                            // show the change.
                                            _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, vData.GroupUUID);
                                            MyTools.CountIncrement(ref vTaskCurrentCount);
                                            // Reports progress against the total set in Work, for
                                            // example 3 of 10 after the third row.
                                            aTaskComm.ReportValue(vTaskCurrentCount, vTaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure is logged and recorded, not rethrown. The caller learns of it only
                    // through the flag.
                    AppLogContext.Current.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };

            // First phase. It turns the filter into a WHERE string, gathers the UUIDs of the
            // matching rows, then hands them to updateByUuid.
            aTaskComm.Work = delegate (TaskCommand aComm)
            {
                try
                {
                    var taskUuid = new List<long>();
                    //根据 选中的条件 获取 对应的数据
                    var taskWhereStr = GetWhereStrByTask(aData, _DBHelper, ByTreeFocus, StrSQL, isWorker);
                    // The filter here is a raw SQL string, while updateByUuid later uses a UUID
                    // list condition.
                    using (var aSelect = _Dal.GetSelectCommand(_DBHelper.Conn, taskWhereStr, null, null, vR))
                    {
                        using (var aReader = _Dal.ExecuteReader(aSelect))
                        {
                            if (aReader != null)
                            {
                                while (aReader.Read())
                                {
                                    var vData = new MSeniorIosMultiSupremacy();
                                    ReaderToModel(aReader, vData, vR);
                                    taskUuid.Add(vData.UUID);
                                }
                            }
                        }
                    }
                    // The total is set before any update runs, so every progress report has a
                    // fixed denominator.
                    vTaskTotalCount = taskUuid.Count;
                    updateByUuid(taskUuid);
                }
                catch (Exception ex)
                {
                    AppLogContext.Current.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
                finally
                {
                    // Runs on success, failure and early return alike. The helper is disposed here
                    // and then set to null.
                    _DBHelper.Dispose();
                    _DBHelper = null;
                }
            };
            return aTaskComm;
        }

        /// <summary>
        /// Builds the WHERE text for the pause update. Worker mode filters by the worker's mark
        /// list, an empty StrSQL selects everything, tree-focus mode expands StrSQL into a group
        /// subquery, and otherwise StrSQL is used after its column names are rewritten.
        /// </summary>
        private static string GetWhereStrByTask(EPause aData, DBHelper _DBHelper, bool ByTreeFocus, string StrSQL, bool isWorker)
        {
            var taskWhereStr = "";
            if (isWorker)
            {
                // Worker mode ignores StrSQL and ByTreeFocus entirely and takes its rows from the
                // mark list returned by the API.
                var oWorker = ShenmaAPi.GetWorker_MarkApi();
                if (oWorker.MarkList != null)
                {
                    taskWhereStr = WhereHelper.S("JW_SeniorIosMultiSupremacy", oWorker.MarkList);
                }
                // ANDs the mark-list condition with a match on Pause equal to the display text of
                // aData, so only rows whose stored Pause already shows that value are chosen.
                taskWhereStr = $" (" + taskWhereStr + $")  AND ( JW_SeniorIosMultiSupremacy.Pause = '{EPauseSetHelper.GetPauseShow(aData)}')";
            }
            else
            {
                // Checked before ByTreeFocus, so an empty StrSQL selects all rows even when tree
                // focus is set.
                if (StrSQL == "")
                {
                    taskWhereStr = "1 == 1";
                }
                else if (ByTreeFocus)
                {
                    // Treats StrSQL as a group selection and uses the subquery built by
                    // GetGroupPublic for it.
                    taskWhereStr = new GetGroupPublic(_DBHelper).GetGroupSubSQL(StrSQL);
                }
                else
                {
                    // Rewrites column names so they match this table. For example, "SrcID = 5"
                    // becomes "JW_SeniorIosMultiSupremacy.UUID = 5", and a doubled table prefix on
                    // IndexTitle or IndexUrl is reduced to one.
                    taskWhereStr = StrSQL.Replace("SrcID", "JW_SeniorIosMultiSupremacy.UUID").Replace("约投排期json", "JW_SeniorIosMultiSupremacy.UUID")
                                         .Replace("SeniorIosMultiSupremacy.SeniorIosMultiSupremacy.IndexTitle", "SeniorIosMultiSupremacy.IndexTitle")
                                         .Replace("SeniorIosMultiSupremacy.SeniorIosMultiSupremacy.IndexUrl", "SeniorIosMultiSupremacy.IndexUrl");
                }
            }
            return taskWhereStr;
        }
        private static void SetSaveUpate(MSeniorIosMultiSupremacy vInModel, DbCommand aSave, DbCommand setCmdDefaultStatus, string[] updateColumns)
        {
            ((IBasic)_Dal).SetParameter(aSave, "@UUID", vInModel.UUID);
            _Dal.SetParameter(aSave, vInModel, updateColumns);
            _Dal.ExecuteNonQuery(aSave);

            // The default-tag command runs only when IgnoreTagCheck is 0. Any other value skips
            // it.
            if (EditorConfig.IgnoreTagCheck == 0)
            {
                ((IBasic)_Dal).SetParameter(setCmdDefaultStatus, "@UUID", vInModel.UUID);
                _Dal.ExecuteNonQuery(setCmdDefaultStatus);
            }
        }

        #endregion

        #region 快速编辑
        /// <summary>
        ///　快速编辑时的保存　　不要取消
        /// </summary>
        public static TaskCommand InitQuickEditSaveCommand(string aColumn, string aData, List<SqlWhere> aWhere, DataSourceType _DataSource)
        {
            // Writes one column value, aData, to every row matching aWhere and updates each row's
            // LocalStatus entry for that column. The connection opened here is released in the
            // finally block of Work.
            var _DBHelper = new DBHelper().InitConnection(_DataSource);
            var _TreeStatus = new TreeEditStatusFactory(_DataSource);

            var vT = _Dal.GetTableName();
            var vW = new SqlColumn(ESqlConnectionSign.And, vT, "Tag");
            // Reads LocalStatus and AppLibRelations so each row's status list and library links
            // can be checked before the new value is written.
            var vR = new SqlColumn[] { vW, new SqlColumn(ESqlConnectionSign.And, vT, "UUID"), new SqlColumn(ESqlConnectionSign.And, vT, "GroupUUID"), new SqlColumn(ESqlConnectionSign.And, vT, "LocalStatus"), new SqlColumn(ESqlConnectionSign.And, vT, "AppLibRelations") };
            // Starts empty. EditCheck fills it through ref in Work, and saveByUuid is only called
            // after that, when it builds its update command from the filled list.
            var vU = new List<string>();

            var vUpdateTime = DateTime.Now;
            int vTaskTotalCount = 0;
            int vTaskCurrentCount = 0;
            var _TaskResult = true;
            // While this is null, each row's LocalStatus entry for the edited column is just
            // removed. When it is set, that entry is replaced with this model.
            var _ErrorModel = null as LocalStatusModel;
            var ValidColumn = aColumn;

            var aTaskComm = new TaskCommand();

            // Second phase of the quick edit. For each selected row it updates LocalStatus, sets
            // the chosen field, writes the row, and marks its group.
            Action<List<long>> saveByUuid = delegate (List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aTaskComm.IsCancel == true)
                    {
                        return;
                    }
                    var taskWhere = new List<SqlWhere>();
                    var uuidWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, "@UUID", taskUuid);
                    taskWhere.Add(uuidWhere);
                    List<AppLibRelation> vAppLibs = null;
                    using (var aSelect = _Dal.GetSelectCommand(_DBHelper.Conn, taskWhere, null, null, vR))
                    {
                        // The list is read when this runs, not when the delegate is created, so it
                        // holds the columns that EditCheck set.
                        using (var aUpdate = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, vU.ToArray()))
                        {
                            using (var aDefaultUpdate = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var aReader = _Dal.ExecuteReader(aSelect))
                                {
                                    if (aReader != null)
                                    {
                                        while (aReader.Read())
                                        {
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aTaskComm.IsCancel == true)
                                            {
                                                return;
                                            }
                                            var vData = new MSeniorIosMultiSupremacy();
                                            ReaderToModel(aReader, vData, vR);

                                            // Library links for this row. When a link exists for
                                            // an App name, Pic image or download URL field, that
                                            // field is not overwritten below.
                                            vAppLibs = MyJson.Deserialize<List<AppLibRelation>>(vData.AppLibRelations);
                                            var LsMdl = JsonHelper.Deserialize<List<LocalStatusModel>>(vData.LocalStatus);

                                            if (_ErrorModel != null)
                                            {
                                                if (LsMdl == null) LsMdl = new List<LocalStatusModel>();
                                                // Removes any earlier status entry for this column
                                                // so that at most one entry per column remains
                                                // before the error model is added.
                                                LsMdl.RemoveAll((e) => { return (e.ColumnName == ValidColumn); });
                                                LsMdl.Add(_ErrorModel);
                                            }
                                            else
                                            {
                                                if (LsMdl != null) LsMdl.RemoveAll((e) => { return (e.ColumnName == ValidColumn); });
                                            }

                                            // An empty or missing list is stored as "". For
                                            // example, with entries for 标题 and 描述, saving 标题
                                            // without an error keeps only 描述.
                                            if (LsMdl == null || LsMdl.Count == 0) vData.LocalStatus = "";
                                            else vData.LocalStatus = JsonHelper.SerializeObject(LsMdl);

                                            if (vData.Tag == ETagType.Default) vData.Tag = ETagType.Update;
                                            // Picks the model property by the column's display
                                            // name. An unknown name changes no field, but the row
                                            // is still written with its new LocalStatus, tag and
                                            // time.
                                            switch (aColumn)
                                            {
                                                case "标题": vData.Title = aData; break;
                                                case "描述": vData.DescText = aData; break;
                                                case "落地页": vData.TargetUrl = aData; break;
                                                case "显示网址": vData.ShowUrl = aData; break;
                                                case "App1描述": vData.App1Desc = aData; break;
                                                case "App2描述": vData.App2Desc = aData; break;
                                                case "App3描述": vData.App3Desc = aData; break;
                                                case "更多": vData.More = aData; break;
                                                case "图片网址": vData.PicImg = aData; break;
                                                case "App1名称":
                                                    // The continue moves on to the next row. This row is
                                                    // not written, its group is not marked, and progress
                                                    // is not counted, so the progress count can end
                                                    // below the total.
                                                    if (vAppLibs != null && vAppLibs.Find(IsApp1NameRelation) != null) continue;
                                                    vData.App1Name = aData; break;
                                                case "App2名称":
                                                    if (vAppLibs != null && vAppLibs.Find(IsApp2NameRelation) != null) continue;
                                                    vData.App2Name = aData; break;
                                                case "App3名称":
                                                    if (vAppLibs != null && vAppLibs.Find(IsApp3NameRelation) != null) continue;
                                                    vData.App3Name = aData; break;
                                                case "Pic1图片":
                                                    if (vAppLibs != null && vAppLibs.Find(IsPic1ImgRelation) != null) continue;
                                                    vData.Pic1Img = aData; break;
                                                case "Pic2图片":
                                                    if (vAppLibs != null && vAppLibs.Find(IsPic2ImgRelation) != null) continue;
                                                    vData.Pic2Img = aData; break;
                                                case "Pic3图片":
                                                    if (vAppLibs != null && vAppLibs.Find(IsPic3ImgRelation) != null) continue;
                                                    vData.Pic3Img = aData; break;
                                                case "App1下载地址":
                                                    if (vAppLibs != null && vAppLibs.Find(IsApp1DownloadUrlRelation) != null) continue;
                                                    vData.App1DownloadUrl = aData; break;
                                                case "App2下载地址":
                                                    if (vAppLibs != null && vAppLibs.Find(IsApp2DownloadUrlRelation) != null) continue;
                                                    vData.App2DownloadUrl = aData; break;
                                                case "App3下载地址":
                                                    if (vAppLibs != null && vAppLibs.Find(IsApp3DownloadUrlRelation) != null) continue;
                                                    vData.App3DownloadUrl = aData; break;
                                            }
                                            vData.LastUpdateTime = vUpdateTime;
                                            ((IBasic)_Dal).SetParameter(aUpdate, "@UUID", vData.UUID);
                                            // Binds only the columns in vU, so fields outside that
                                            // list are not written even though they are set on the
                                            // model.
                                            _Dal.SetParameter(aUpdate, vData, vU.ToArray());
                                            _Dal.ExecuteNonQuery(aUpdate);
                                            // Same tag-reset rule as SetSaveUpate: the default-tag
                                            // command runs only when IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ((IBasic)_Dal).SetParameter(aDefaultUpdate, "@UUID", vData.UUID);
                                                _Dal.ExecuteNonQuery(aDefaultUpdate);
                                            }
                                            _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, vData.GroupUUID);
                                            MyTools.CountIncrement(ref vTaskCurrentCount);
                                            aTaskComm.ReportValue(vTaskCurrentCount, vTaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppLogContext.Current.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };

            aTaskComm.Work = delegate (TaskCommand aComm)
            {
                try
                {
                    // Fills vU for aColumn. When it fails, the task is marked failed before any
                    // rows are read or written.
                    if (EditCheck(ref vU, aColumn, _DBHelper.Conn) == false)
                    {
                        _TaskResult = false;
                        return;
                    }

                    var taskUuid = new List<long>();
                    // Uses the caller's WHERE conditions as given, with no rewriting like the
                    // pause update does.
                    using (var aSelect = _Dal.GetSelectCommand(_DBHelper.Conn, aWhere, null, null, vR))
                    {
                        using (var aReader = _Dal.ExecuteReader(aSelect))
                        {
                            if (aReader != null)
                            {
                                while (aReader.Read())
                                {
                                    var vData = new MSeniorIosMultiSupremacy();
                                    ReaderToModel(aReader, vData, vR);
                                    taskUuid.Add(vData.UUID);
                                }
                            }
                        }
                    }
                    // Rows skipped later through continue still count in this total.
                    vTaskTotalCount = taskUuid.Count;
                    saveByUuid(taskUuid);
                }
                catch (Exception ex)
                {
                    AppLogContext.Current.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
                finally
                {
                    // Releases the connection on every path out of Work, including the EditCheck
                    // early return.
                    _DBHelper.Dispose();
                    _DBHelper = null;
                }
            };
            return aTaskComm;
        }


        #endregion
    }
}
