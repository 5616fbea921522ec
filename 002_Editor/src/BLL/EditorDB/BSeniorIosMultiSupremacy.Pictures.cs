/*
 * Rewrites the app-library relation JSON and picture columns of JW_SeniorIosMultiSupremacy rows.
 * UpdateRelationApp places one app into a numbered slot for a given list of UUIDs, and
 * AmendPictureCheck replaces image URLs that lack the configured picture domain. Both methods read
 * rows through _Dal select commands on one DBHelper connection and fill a model with
 * ReaderToModel. They change the model in memory and write it back through an update command
 * reused for every row, then run the default-tag command when EditorConfig.IgnoreTagCheck is 0. A
 * shared _TaskResult flag and the TaskCommand's IsCancel are checked before each chunk and each
 * row, and each written row's GroupUUID is recorded in a TreeEditStatusFactory and counted in the
 * reported progress.
 */
using Editor.BLL.Factory;
using Editor.DalSQLite;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using log4net;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows;
using Editor.Domain.CommEnum;
using Task = System.Threading.Tasks.Task;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {
        /// <summary>
        /// 更新关联图片信息
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="aComm"></param>
        /// <param name="aTaskUuid"></param>
        /// <param name="aIndex">槽位</param>
        /// <param name="aColumn">图片字段</param>
        /// <returns></returns>
        public bool UpdateRelationApp(MIosAuto aData, TaskCommand aComm, List<long> aTaskUuid, int aIndex
           , string aColumn)
        {
            // Stays true unless a batch throws. Once it is false, every later batch returns at its
            // first check without touching the database, and its final value is the method's
            // result.
            bool _TaskResult = true;

            #region var

            DBHelper _DBHelper = new DBHelper();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();

            // Only these four columns are read, so the model filled from each row holds just the
            // UUID, relation JSON, group and tag.
            SqlColumn[] _SelectColumns = GetSqlColumns(
                JW_SeniorIosMultiSupremacy.C_UUID
                , JW_SeniorIosMultiSupremacy.C_AppLibRelations
                , JW_SeniorIosMultiSupremacy.C_GroupUUID
                , JW_SeniorIosMultiSupremacy.C_Tag
                );

            // The relation JSON and timestamp are always written. The optional picture column is
            // added so a slot change can also update one image field in the same statement.
            List<string> _UpdateColumns = new List<string>();
            _UpdateColumns.Add(JW_SeniorIosMultiSupremacy.C_AppLibRelations);
            _UpdateColumns.Add(JW_SeniorIosMultiSupremacy.C_LastUpdateTime);
            if (aColumn != null)
            {
                _UpdateColumns.Add(aColumn);
            }

            // One relation object is built up front, and the same instance is inserted into every
            // row's list. Both name and appName take App.appName, both pic and appLogo take
            // App.appLogo, and version, identifier and sandbox come from Applystore rather than
            // App.
            AppLibRelation _NewApplib = new AppLibRelation()
            {
                id = aData.App.appId,
                index = aIndex,
                pic = aData.App.appLogo,
                name = aData.App.appName,
                previewUrl = aData.App.previewUrl,
                downloadUrl = aData.App.downloadUrl,
                payIdfv = aData.App.payIdfv,
                appName = aData.App.appName,
                appLogo = aData.App.appLogo,
                version = aData.Applystore.version,
                size = aData.App.fileSize,
                identifier = aData.Applystore.identifier,
                sandbox = aData.Applystore.sandbox,
            };
            // Taken once, so every row updated in this call gets the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;

            #endregion var

            #region var

            int _TaskCurrentCount = 0;

            int _TaskTotalCount = aTaskUuid.Count;
            // With no UUIDs, progress is reported as complete and true is returned before any
            // database work.
            if (_TaskTotalCount == 0)
            {
                aComm.ReportValue(1.0, 1.0);
                return true;
            }

            List<List<long>> _OpTaskUuidList = new List<List<long>>();

            // Hands aTaskUuid to GetTaskList with OpTaskCountLimit as the size bound. Each
            // resulting UUID list becomes one batch with its own select below.
            Common.CommonFun.GetTaskList(out _OpTaskUuidList, aTaskUuid, EditorConfig.OpTaskCountLimit);

            #endregion var

            // List.ForEach runs the batches one after another on this thread. A return inside the
            // lambda ends only the current batch, which is why each batch repeats the result and
            // cancel checks at its start.
            _OpTaskUuidList.ForEach(taskUuid =>
            {

                #region 数据库操作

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

                    List<SqlWhere> _Wheres = new List<SqlWhere>();

                    // The only condition ties the select to this batch's UUIDs through
                    // GetWhereContain on the UUID column.
                    SqlWhere _ContainJw_SeniorGroupUUIDWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIosMultiSupremacy.C_UUID,
                        taskUuid);
                    _Wheres.Add(_ContainJw_SeniorGroupUUIDWhere);

                    using (DbCommand command = _Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    {
                        #region sql

                        // Both write commands are created once per batch and reused for every row.
                        // Each row's values are bound through SetParameter before each execution.
                        using (DbCommand _updateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand _DefaultTagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = _Dal.ExecuteReader(command))
                                {
                                    // 数据集循环
                                    if (_Reader != null)
                                    {
                                        // Cancel is checked for every row, so a cancel stops this
                                        // batch mid-read. Rows already written stay written.
                                        while (_Reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MSeniorIosMultiSupremacy _M = new MSeniorIosMultiSupremacy();
                                            ReaderToModel(_Reader, _M, _SelectColumns);
                                            // Rows whose relation text is null, empty or exactly
                                            // "[]" are skipped entirely. They are not updated, get
                                            // no tag command and do not advance the progress
                                            // counter, so the reported count can end below the
                                            // total.
                                            if (!string.IsNullOrEmpty(_M.AppLibRelations)
                                            && !_M.AppLibRelations.Equals("[]"))
                                            {
                                                // A row marked 不统计_NO is switched to 统计_YES on the
                                                // model before its relations are rebuilt.
                                                if (_M.Tag == ETagType.不统计_NO)
                                                {
                                                    _M.Tag = ETagType.统计_YES;
                                                }

                                                var _applibs = MyJson.Deserialize<List<AppLibRelation>>(_M.AppLibRelations);
                                                if (_applibs != null)
                                                {
                                                    // Replaces the entry at slot aIndex if one exists,
                                                    // otherwise adds one, then orders by index. For
                                                    // example, slots [1,3] with aIndex 2 become [1,2,3],
                                                    // while slots [1,2] with aIndex 2 keep two entries
                                                    // with the new app at 2. Find takes only the first
                                                    // match, so if the stored list had two entries for
                                                    // that slot, the second one remains.
                                                    var oldApp = _applibs.Find(a => a.index == aIndex);
                                                    if (oldApp != null)
                                                    {
                                                        _applibs.Remove(oldApp);
                                                    }
                                                    _applibs.Add(_NewApplib);
                                                    _applibs.Sort((x, y) => x.index.CompareTo(y.index));
                                                }
                                                _M.AppLibRelations = MyJson.SerializeObjectIgnoreNull(_applibs);

                                                // Compares aColumn with the three picture column
                                                // names of JW_SeniorOppoMultiSupremacy. A matching
                                                // case copies the logo, download URL and app name
                                                // into that slot's model fields. Any other value
                                                // leaves these fields as they were read.
                                                if (aColumn != null)
                                                {
                                                    switch (aColumn)
                                                    {
                                                        case JW_SeniorOppoMultiSupremacy.C_Pic1Img:
                                                            _M.Pic1Img = aData.App.appLogo;
                                                            _M.App1DownloadUrl = aData.App.downloadUrl;
                                                            _M.App1Name = aData.App.appName;
                                                            break;
                                                        case JW_SeniorOppoMultiSupremacy.C_Pic2Img:
                                                            _M.Pic2Img = aData.App.appLogo;
                                                            _M.App2DownloadUrl = aData.App.downloadUrl;
                                                            _M.App2Name = aData.App.appName;
                                                            break;
                                                        case JW_SeniorOppoMultiSupremacy.C_Pic3Img:
                                                            _M.Pic3Img = aData.App.appLogo;
                                                            _M.App3DownloadUrl = aData.App.downloadUrl;
                                                            _M.App3Name = aData.App.appName;
                                                            break;
                                                    }
                                                }
                                                _M.LastUpdateTime = _UpdateTime;
                                                // The UUID is bound separately from the updated
                                                // columns and selects the row that the update
                                                // writes.
                                                _Dal.SetParameter(_updateCommand, JW_SeniorIosMultiSupremacy.C_UUID, _M.UUID);
                                                _Dal.SetParameter(_updateCommand, _M, _UpdateColumns.ToArray());
                                                _Dal.ExecuteNonQuery(_updateCommand);
                                                // With IgnoreTagCheck at 0, the default-tag command
                                                // runs for the same UUID right after the update.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    _Dal.SetParameter(_DefaultTagCommand, JW_SeniorIosMultiSupremacy.C_UUID, _M.UUID);
                                                    _Dal.ExecuteNonQuery(_DefaultTagCommand);
                                                }
                                                // Marks the row's group as edited in the tree status
                                                // and advances the progress counter against the
                                                // original UUID count.
                                                _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, _M.GroupUUID);
                                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }
                                        }
                                    }
                                }
                                #endregion sql
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged and the flag cleared. ForEach still visits the
                    // remaining batches, but each one returns at its first check.
                    Log.Error(ex);
                    _TaskResult = false;
                }

                #endregion 数据库操作

            });

            return _TaskResult;
        }

        /// <summary>
        /// 验证图片域名
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public bool AmendPictureCheck(TaskCommand aCommand, DBKey aKey)
        {
            // Shared by every worker Task and the wait loop. Any logged exception sets it false,
            // which makes the other tasks stop at their next check, and it becomes the return
            // value.
            bool _TaskResult = true;

            #region var

            DBHelper _DBHelper = new DBHelper();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();

            // Reads the three pictures along with the relation JSON, tag and group, which are
            // needed to rebuild relations and record edits.
            SqlColumn[] _SelectColumn =
            {
                new SqlColumn(JW_SeniorIosMultiSupremacy.C_UUID, ESqlColumnEdit.Original),
                new SqlColumn(JW_SeniorIosMultiSupremacy.C_Pic1Img, ESqlColumnEdit.Original),
                new SqlColumn(JW_SeniorIosMultiSupremacy.C_Pic2Img, ESqlColumnEdit.Original),
                new SqlColumn(JW_SeniorIosMultiSupremacy.C_Pic3Img, ESqlColumnEdit.Original),
                new SqlColumn(JW_SeniorIosMultiSupremacy.C_AppLibRelations, ESqlColumnEdit.Original),
                new SqlColumn(JW_SeniorIosMultiSupremacy.C_Tag, ESqlColumnEdit.Original),
                new SqlColumn(JW_SeniorIosMultiSupremacy.C_GroupUUID, ESqlColumnEdit.Original),
            };
            // All three picture columns are always written with the relation JSON and timestamp. A
            // picture left unchanged on the model is written back with the value it was read with.
            string[] _UpdateColumn = { JW_SeniorIosMultiSupremacy.C_AppLibRelations
                , JW_SeniorIosMultiSupremacy.C_LastUpdateTime
                , JW_SeniorIosMultiSupremacy.C_Pic1Img
                , JW_SeniorIosMultiSupremacy.C_Pic2Img
                , JW_SeniorIosMultiSupremacy.C_Pic3Img};
            string _DefaultUrl = EditorConfig.ValidationPictureDefaultUrl;
            //记录合法列
            List<string> _ValidColumns = new List<string>();
            // A picture column is eligible only when its column name occurs as a substring of
            // aKey.ParameterName. If the parameter name contains none of them, the list stays
            // empty and no row is changed.
            if (aKey.ParameterName.Contains(JW_SeniorIosMultiSupremacy.C_Pic1Img))
            {
                _ValidColumns.Add(JW_SeniorIosMultiSupremacy.C_Pic1Img);
            }
            if (aKey.ParameterName.Contains(JW_SeniorIosMultiSupremacy.C_Pic2Img))
            {
                _ValidColumns.Add(JW_SeniorIosMultiSupremacy.C_Pic2Img);
            }
            if (aKey.ParameterName.Contains(JW_SeniorIosMultiSupremacy.C_Pic3Img))
            {
                _ValidColumns.Add(JW_SeniorIosMultiSupremacy.C_Pic3Img);
            }

            string _Para = aKey.ParameterName + EditorConfig.ValidationPictureDomain;
            DateTime _UpdateTime = DateTime.Now;

            #endregion var

            #region var

            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            // The total is the number of rows whose aKey.ParameterName column equals 0. It sizes
            // both the progress reports and the number of worker tasks.
            _TaskTotalCount = _Dal.GetTaskCount("JW_SeniorIosMultiSupremacy", sql =>
            {
                //Wheres
                List<SqlWhere> _Wheres = new List<SqlWhere>();

                SqlWhere _containLocalMediaWhere = _Dal.GetWhereEQ(ESqlConnectionSign.And, aKey.ParameterName, 0);
                _Wheres.Add(_containLocalMediaWhere);
                sql.SqlWhere = _Wheres;
            }, _DBHelper.Conn);

            #endregion var

            #region 数据库操作

            #region 变量定义区
            List<Task> _Tasks = new List<Task>();

            TaskFactory _TaskFactory = new TaskFactory();
            // One task per OpTaskCountLimit rows, rounded up. For example, 250 matching rows with
            // a limit of 100 give Math.Ceiling(2.5) = 3 tasks, and 0 rows gives 0 tasks.
            int _TaskFactoryTotalCount = (int)Math.Ceiling(_TaskTotalCount / (double)EditorConfig.OpTaskCountLimit);
            #endregion 变量定义区

            // The task-creating handler is attached before Start is called, so it is in place when
            // the factory raises Completed. A failed result or a cancel at that point means no
            // task is created.
            _TaskFactory.Completed += (aSender) =>
            {
                #region 变量定义区

                if (!_TaskResult)
                {
                    return;
                }
                if (aCommand.IsCancel)
                {
                    return;
                }

                //Wheres
                List<SqlWhere> _Wheres = new List<SqlWhere>();

                // Same condition as the count query, built once and shared by every task's select.
                SqlWhere _containLocalMediaWhere = _Dal.GetWhereEQ(ESqlConnectionSign.And, aKey.ParameterName, 0);
                _Wheres.Add(_containLocalMediaWhere);

                #endregion 变量定义区

                // Every task builds an identical select from _Wheres with OpTaskCountLimit as its
                // limit argument and no offset.
                for (int i = 0; i < _TaskFactoryTotalCount; i++)
                {
                    // Each task is started as soon as it is created. Its exceptions are caught
                    // inside, so a failing task only logs and clears the shared flag.
                    Task t = new Task(() =>
                    {
                        #region 任务处理

                        try
                        {
                            if (!_TaskResult)
                            {
                                return;
                            }

                            if (aCommand.IsCancel)
                            {
                                return;
                            }

                            using (DbCommand command = _Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, EditorConfig.OpTaskCountLimit, _SelectColumn))
                            {
                                #region sql

                                using (DbCommand _updateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                                {
                                    using (DbCommand _DefaultTagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                    {
                                        using (DbDataReader _Reader = _Dal.ExecuteReader(command))
                                        {
                                            // 数据集循环
                                            if (_Reader != null)
                                            {
                                                // Per-row checks let a cancel, or a failure in
                                                // another task, stop this task mid-read.
                                                while (_Reader.Read())
                                                {
                                                    if (!_TaskResult)
                                                    {
                                                        return;
                                                    }

                                                    if (aCommand.IsCancel)
                                                    {
                                                        return;
                                                    }

                                                    JW_SeniorIosMultiSupremacy _M = new JW_SeniorIosMultiSupremacy();
                                                    ReaderToModel(_Reader, _M, _SelectColumn);
                                                    //合法
                                                    List<string> ps = new List<string>();
                                                    List<string> _BadPics = new List<string>();
                                                    // Each picture is tested only if it is non-empty and
                                                    // its column is eligible, and eligibility is checked
                                                    // against the JW_SeniorOppoMultiSupremacy names. A
                                                    // URL that does not contain ValidationPictureDomain
                                                    // anywhere goes into _BadPics, is replaced on the
                                                    // model by the default URL, and has its column
                                                    // recorded in ps. For example, a Pic1Img lacking the
                                                    // domain leaves _BadPics holding the old URL and ps
                                                    // holding Pic1Img.
                                                    if (!string.IsNullOrEmpty(_M.Pic1Img) && _ValidColumns.Contains(JW_SeniorOppoMultiSupremacy.C_Pic1Img))
                                                    {
                                                        if (!_M.Pic1Img.Contains(EditorConfig.ValidationPictureDomain))
                                                        {
                                                            _BadPics.Add(_M.Pic1Img);
                                                            _M.Pic1Img = _DefaultUrl;
                                                            ps.Add(JW_SeniorIosMultiSupremacy.C_Pic1Img);
                                                        }
                                                    }
                                                    if (!string.IsNullOrEmpty(_M.Pic2Img) && _ValidColumns.Contains(JW_SeniorOppoMultiSupremacy.C_Pic2Img))
                                                    {
                                                        if (!_M.Pic2Img.Contains(EditorConfig.ValidationPictureDomain))
                                                        {
                                                            _BadPics.Add(_M.Pic2Img);
                                                            _M.Pic2Img = _DefaultUrl;
                                                            ps.Add(JW_SeniorIosMultiSupremacy.C_Pic2Img);
                                                        }
                                                    }
                                                    if (!string.IsNullOrEmpty(_M.Pic3Img) && _ValidColumns.Contains(JW_SeniorOppoMultiSupremacy.C_Pic3Img))
                                                    {
                                                        if (!_M.Pic3Img.Contains(EditorConfig.ValidationPictureDomain))
                                                        {
                                                            _BadPics.Add(_M.Pic3Img);
                                                            _M.Pic3Img = _DefaultUrl;
                                                            ps.Add(JW_SeniorIosMultiSupremacy.C_Pic3Img);
                                                        }
                                                    }
                                                    // Nothing is written unless at least one picture was
                                                    // replaced. Rows whose relation JSON is empty or
                                                    // "[]" are also not written, so their replaced URLs
                                                    // stay only in memory and do not count toward
                                                    // progress.
                                                    if (ps.Count > 0)
                                                    {
                                                        if (!string.IsNullOrEmpty(_M.AppLibRelations)
                                                        && !_M.AppLibRelations.Equals("[]"))
                                                        {
                                                            // As in UpdateRelationApp, a 不统计_NO tag on the model
                                                            // becomes 统计_YES.
                                                            if (_M.Tag == ETagType.不统计_NO)
                                                            {
                                                                _M.Tag = ETagType.统计_YES;
                                                            }

                                                            // The relation entries are matched by slot index 1,
                                                            // 2 and 3. Each slot has its own fallback order
                                                            // across the three picture columns.
                                                            var appnames = MyJson.Deserialize<List<AppLibRelation>>(_M.AppLibRelations);
                                                            if (appnames != null)
                                                            {
                                                                var oldApp = appnames.Find(a => a.index == 1);
                                                                // Slot 1's fallback logo is the first non-empty
                                                                // value of Pic1Img, Pic2Img and Pic3Img. These are
                                                                // read after the replacements above, so the fallback
                                                                // can be the default URL.
                                                                var _appLogo= _M.Pic1Img;
                                                                if (string.IsNullOrEmpty(_appLogo))
                                                                {
                                                                    _appLogo = _M.Pic2Img;
                                                                    if (string.IsNullOrEmpty(_appLogo))
                                                                    {
                                                                        _appLogo = _M.Pic3Img;
                                                                    }
                                                                }
                                                                if (oldApp != null)
                                                                {
                                                                    // An empty stored pic is filled from the fallback
                                                                    // logo. A non-empty one has each replaced image URL
                                                                    // swapped for the default inside it.
                                                                    if (string.IsNullOrEmpty(oldApp.pic))
                                                                    {
                                                                        oldApp.pic = _appLogo;
                                                                    }
                                                                    else
                                                                    {
                                                                        // Every replaced image value is substituted
                                                                        // inside the stored pic, not only the one matching
                                                                        // this slot.
                                                                        oldApp.pic = ReplacePictures(oldApp.pic, _BadPics, _DefaultUrl);
                                                                    }
                                                                }
                                                                // Slot 2 uses the fallback order Pic2Img, Pic3Img,
                                                                // Pic1Img. It is then filled or rewritten by the
                                                                // same rule as slot 1.
                                                                oldApp = appnames.Find(a => a.index == 2);
                                                                if (oldApp != null)
                                                                {
                                                                    var _appLogo2 = _M.Pic2Img;
                                                                    if (string.IsNullOrEmpty(_appLogo2))
                                                                    {
                                                                        _appLogo2 = _M.Pic3Img;
                                                                        if (string.IsNullOrEmpty(_appLogo2))
                                                                        {
                                                                            _appLogo2 = _M.Pic1Img;
                                                                        }
                                                                    }
                                                                    if (oldApp != null)
                                                                    {
                                                                        if (string.IsNullOrEmpty(oldApp.pic))
                                                                        {
                                                                            oldApp.pic = _appLogo2;
                                                                        }
                                                                        else
                                                                        {
                                                                            oldApp.pic = ReplacePictures(oldApp.pic, _BadPics, _DefaultUrl);
                                                                        }
                                                                    }
                                                                }
                                                                // Slot 3 uses the fallback order Pic3Img, Pic1Img,
                                                                // Pic2Img, with the same fill-or-replace rule.
                                                                oldApp = appnames.Find(a => a.index == 3);
                                                                if (oldApp != null)
                                                                {
                                                                    var _appLogo3 = _M.Pic3Img;
                                                                    if (string.IsNullOrEmpty(_appLogo3))
                                                                    {
                                                                        _appLogo3 = _M.Pic1Img;
                                                                        if (string.IsNullOrEmpty(_appLogo3))
                                                                        {
                                                                            _appLogo3 = _M.Pic2Img;
                                                                        }
                                                                    }
                                                                    if (oldApp != null)
                                                                    {
                                                                        if (string.IsNullOrEmpty(oldApp.pic))
                                                                        {
                                                                            oldApp.pic = _appLogo3;
                                                                        }
                                                                        else
                                                                        {
                                                                            oldApp.pic = ReplacePictures(oldApp.pic, _BadPics, _DefaultUrl);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // The relation JSON, the timestamp and the image
                                                            // columns changed on the model are written.
                                                            _M.AppLibRelations = MyJson.SerializeObjectIgnoreNull(appnames);
                                                            // One timestamp is shared by every row this call
                                                            // writes, across all tasks.
                                                            _M.LastUpdateTime = _UpdateTime;
                                                            // The UUID is bound apart from the update columns
                                                            // and identifies the row to write.
                                                            _Dal.SetParameter(_updateCommand, JW_SeniorIosMultiSupremacy.C_UUID, _M.UUID);
                                                            _Dal.SetParameter(_updateCommand, _M, _UpdateColumn);
                                                            _Dal.ExecuteNonQuery(_updateCommand);
                                                            if (EditorConfig.IgnoreTagCheck == 0)
                                                            {
                                                                _Dal.SetParameter(_DefaultTagCommand, JW_SeniorIosMultiSupremacy.C_UUID, _M.UUID);
                                                                _Dal.ExecuteNonQuery(_DefaultTagCommand);
                                                            }
                                                            // Only rows actually written advance the counter, so
                                                            // progress can end below the initially counted
                                                            // total.
                                                            _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, _M.GroupUUID);
                                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        #endregion sql
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions inside a task are logged here and clear the shared flag,
                            // so the wait loop below does not receive them.
                            Log.Error(ex);
                            _TaskResult = false;
                        }

                        #endregion 任务处理
                    });
                    t.Start();
                    _Tasks.Add(t);

                }
            };
            // Start is given the task count. The Completed handler above is what creates and
            // starts the worker tasks.
            _TaskFactory.Start(_TaskFactoryTotalCount);

            #endregion 数据库操作

            // Waits on each task in _Tasks in turn. A Wait that throws is logged and also makes
            // the method return false.
            foreach (var item in _Tasks)
            {
                try
                {
                    item.Wait();
                }
                catch (Exception e)
                {
                    Log.Error(e);
                    _TaskResult = false;
                }
            }

            return _TaskResult;
        }

        /// <summary>
        /// Substitutes aDefaultUrl for every occurrence of each bad URL in turn, each pass working
        /// on the previous result. For example, pic "a.png|b.png" with bad ["a.png"] and default
        /// "d.png" becomes "d.png|b.png", and an empty list returns aPic unchanged. Bad entries
        /// come only from non-empty picture values, as string.Replace requires.
        /// </summary>
        private static string ReplacePictures(string aPic, List<string> aBadPics, string aDefaultUrl)
        {
            foreach (var bad in aBadPics)
            {
                aPic = aPic.Replace(bad, aDefaultUrl);
            }
            return aPic;
        }
    }
}
