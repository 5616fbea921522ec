/*
 * Replaces one related-app entry, picked by index, in the AppLibRelations JSON of the rows whose
 * UUID matches each given task UUID, and can copy the chosen app's logo, download URL and name
 * into one of three numbered slots. The UUIDs go one by one through ExecAsyncQueue. For each UUID,
 * a select reads the rows, each row is changed in memory, and the row is written back with an
 * update command built once for that UUID. The callbacks share _TaskResult, which halts further
 * work after an exception, and a progress counter that is reported through aComm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Editor.DalSQLite;
using Editor.Domain;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using System.IO;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.DalInterface.Basic;
using Pro.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Prilarix.Common;
using Privonex.shenmaapi;
using Privonex.shenmaapi.Model;
using File = System.IO.File;
using MyJson = Pro.Common.MyJson;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级AndroidV3 卖量
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        /// <summary>
        /// 关联应用刷新
        /// </summary>
        /// <param name="taskUuids"></param>
        /// <param name="index"></param>
        /// <param name="newApplib"></param>
        /// <param name="aColumn"></param>
        /// <param name="aData"></param>
        /// <param name="aComm"></param>
        /// <returns></returns>
        public string RelevanceApp(List<long> taskUuids, int index, AppLibRelation newApplib, string aColumn, MAndroidAuto aData, TaskCommand aComm)
        {
            // One helper is created from aComm.Key, and its connection serves every UUID handled
            // by the queue.
            DBHelper _DBHelper = new DBHelper(aComm.Key);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
            SqlColumn[] _SelectColumns = null;
            // The update writes exactly these columns from the model, so every field changed below
            // must appear in this list or it is not saved.
            List<string> _UpdateColumns = new List<string> { "Tag", "AppLibRelations", "LastUpdateTime", "Pic1Img", "App1DownloadUrl", "App1Name", "Pic2Img", "App2DownloadUrl", "App2Name", "Pic3Img", "App3DownloadUrl", "App3Name" };
            bool _TaskResult = true;
            int _Index = index;
            AppLibRelation _NewApplib = newApplib;
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            // Each callback checks _TaskResult and aComm.IsCancel before it queries and again
            // before each row, so a failure or a cancel stops any work that has not started yet.
            ExecAsyncQueue(taskUuids, aComm, taskUuid =>
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> whereList = new List<SqlWhere>();
                    SqlWhere whereContain = mDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    whereList.Add(whereContain);
                    using (DbCommand comSelect = mDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, _SelectColumns))
                    using (DbCommand comUpdate = mDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand comDefaultTag = mDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader dbReader = mDal.ExecuteReader(comSelect))
                    {
                        if (dbReader != null)
                        {
                            while (dbReader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorAndroidMultiSupremacy jwData = new MSeniorAndroidMultiSupremacy();
                                ReaderToModel(dbReader, jwData, _SelectColumns);
                                // Rows whose relations are empty or "{}" are skipped entirely.
                                // They get no update, no tag change and no progress count.
                                if (!string.IsNullOrEmpty(jwData.AppLibRelations) && !jwData.AppLibRelations.Equals("{}"))
                                {
                                    //先改修改标记部位：1
                                    if (jwData.Tag == ETagType.Default)
                                    {
                                        // Only a Default tag becomes Update. Any other tag is kept
                                        // as it is.
                                        jwData.Tag = ETagType.Update;
                                    }

                                    List<AppLibRelation> list = MyJson.Deserialize<List<AppLibRelation>>(jwData.AppLibRelations);
                                    if (list != null)
                                    {
                                        // The match uses the index argument, not newApplib's own
                                        // index. Find returns only the first match, so only one
                                        // entry with that index is removed. Example: indexes [0,2]
                                        // with _Index 1 gains the new entry and sorts to [0,1,2].
                                        // Indexes [0,1] with _Index 1 drops the old 1 before the
                                        // new entry is added.
                                        AppLibRelation app = list.Find(a => a.index == _Index);
                                        if (app != null)
                                        {
                                            list.Remove(app);
                                        }
                                        list.Add(_NewApplib);
                                        list.Sort((x, y) => x.index.CompareTo(y.index));
                                    }
                                    jwData.AppLibRelations = MyJson.SerializeObjectIgnoreNull(list);

                                    // Any other aColumn value leaves the picture, URL and name
                                    // fields unchanged, but the relations, tag and time are still
                                    // written.
                                    switch (aColumn)
                                    {
                                        case "Pic1Img":
                                            jwData.Pic1Img = aData.App.appLogo;
                                            jwData.App1DownloadUrl = aData.Package.channelDownUrl;
                                            jwData.App1Name = aData.App.appName;
                                            break;
                                        case "Pic2Img":
                                            jwData.Pic2Img = aData.App.appLogo;
                                            jwData.App2DownloadUrl = aData.Package.channelDownUrl;
                                            jwData.App2Name = aData.App.appName;
                                            break;
                                        case "Pic3Img":
                                            jwData.Pic3Img = aData.App.appLogo;
                                            jwData.App3DownloadUrl = aData.Package.channelDownUrl;
                                            jwData.App3Name = aData.App.appName;
                                            break;
                                    }

                                    // Every row in this call gets the same timestamp, taken once
                                    // before the queue starts.
                                    jwData.LastUpdateTime = _UpdateTime;

                                    // The commands are reused for each row, so the UUID and column
                                    // values are set again before every execution.
                                    mDal.SetParameter(comUpdate, "UUID", jwData.UUID);
                                    mDal.SetParameter(comUpdate, jwData, _UpdateColumns.ToArray());
                                    mDal.ExecuteNonQuery(comUpdate);

                                    // When IgnoreTagCheck is 0, the default-tag command runs for
                                    // the same UUID right after the update.
                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        mDal.SetParameter(comDefaultTag, "UUID", jwData.UUID);
                                        mDal.ExecuteNonQuery(comDefaultTag);
                                    }
                                    // The group of each changed row is recorded in the tree edit
                                    // status factory.
                                    _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, jwData.GroupUUID);

                                    // The counter is passed by reference to MyTools.CountIncrement
                                    // and counts only rows that were actually updated.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The error is logged and _TaskResult is cleared, so later callbacks return
                    // early. The method still returns an empty string whatever happens.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
            return "";
        }
    }
}
