using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Pro.Common;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.DalInterface;
using Editor.Domain.Common;
using System.Data.Common;
using System.Data.SQLite;
using Editor.Domain.CommEnum;
using Editor.DalInterface.Basic;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using System.Text.RegularExpressions;
using Editor.BLL.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 会场详细导引信息操作类
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        /// <summary>
        /// Copies every source row whose UUID is listed under key "59" into the target database as
        /// a new row under _ParentGroup, and recomputes the errors for the columns in _Cols on the
        /// way. If the "59" key is missing, the dictionary indexer throws; the outer catch handles
        /// it and sets SuccessCount to -1.
        /// </summary>
        public AdvCopyResult RunToCopySeniorHotspotGuide(DBHelper _SourceDBHelper, List<long> _SourceExcludeGridUUIDs, ref Dictionary<string, List<long>> _SourceSearchDatas, DBHelper _TargetDBHelper, MGroup _ParentGroup, TaskCommand aComm)
        {
            AdvCopyResult _Result = new AdvCopyResult();
            bool _TaskResult = true;
            try
            {
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = _SourceSearchDatas["59"].Count;
                // With no UUIDs the method returns SuccessCount 0 before any command is built.
                // IsCancel is still copied.
                if (_TaskTotalCount == 0)
                {
                    _Result.SuccessCount = 0;
                    _Result.IsCancel = aComm.IsCancel;
                    return _Result;
                }
                System.Action<List<long>> _Task = delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        if (aComm.IsCancel == true)
                        {
                            return;
                        }
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _SqlWhere = IDB.GetWhereContain(ESqlConnectionSign.And, FieldConst.UUIDField, taskUuid);
                        _SqlWheres.Add(_SqlWhere);
                        using (DbCommand aySelectComm = IDB.GetSelectCommand(_SourceDBHelper.Conn,
                            _SqlWheres, null, null
                            ))
                        {
                            using (DbCommand aIComm = IDB.GetInsertCommand(_TargetDBHelper.Conn))
                            {
                                using (DbDataReader _ItemReader = IDB.ExecuteReader(aySelectComm))
                                    if (_ItemReader != null)
                                        while (_ItemReader.Read())
                                        {
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel == true)
                                            {
                                                return;
                                            }
                                            MSeniorHotspotGuide aNewModel = new MSeniorHotspotGuide();
                                            ReaderToModel(_ItemReader, aNewModel);
                                            // The group and plan ids are reassigned after
                                            // ReaderToModel so the copy belongs to the target
                                            // group and plan and does not keep the values read
                                            // from the source row.
                                            aNewModel.GroupID = _ParentGroup.ID;
                                            aNewModel.GroupUUID = _ParentGroup.UUID;
                                            aNewModel.PlanID = _ParentGroup.PlanID;
                                            aNewModel.PlanUUID = _ParentGroup.PlanUUID;
                                            string _Local = aNewModel.LocalStatus;

                                            // Only errors on these five columns are recomputed.
                                            // LocalStatus entries for any other column are carried
                                            // over unchanged.
                                            List<string> _Cols = new List<string>() { "Picture", "Image", "Ext1", "Ext2", "Ext3" };
                                            // Defaults are applied before ToValid, so validation
                                            // sees the defaulted values and not the raw source
                                            // values.
                                            SetAddDefault(aKey, aNewModel);

                                            List<ValidResult> _ValidResults = ToValid(aKey, aNewModel, _Cols, true);
                                            List<Domain.Common.LocalStatusModel> aErrors = new List<Domain.Common.LocalStatusModel>();
                                            if (_ValidResults != null && _ValidResults.Count > 0)
                                            {
                                                foreach (var item in _ValidResults)
                                                {
                                                    var aError = new Domain.Common.LocalStatusModel();
                                                    aError.ColumnName = item.ColumnName;
                                                    aError.ErrorCode = item.ErrorCode;
                                                    aErrors.Add(aError);
                                                }
                                            }

                                            List<Domain.Common.LocalStatusModel> aOldStatusErrors = null;
                                            // Merge rule: entries for the validated columns are
                                            // replaced and all others are kept. Example: old
                                            // [{Picture,E1},{SeniorName,E2}] with new [{Image,E3}]
                                            // gives [{SeniorName,E2},{Image,E3}]. With no new
                                            // errors it gives [{SeniorName,E2}].
                                            aOldStatusErrors = JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(aNewModel.LocalStatus);
                                            if (aErrors != null && aErrors.Count > 0)
                                            {
                                                if (aOldStatusErrors == null)
                                                {
                                                    aOldStatusErrors = new List<Domain.Common.LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    aOldStatusErrors.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                                }
                                                aOldStatusErrors.AddRange(aErrors);
                                            }
                                            else if (aOldStatusErrors != null)
                                            {
                                                aOldStatusErrors.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                            }
                                            // An absent or empty error list is stored as an empty
                                            // string, not as a serialized empty list.
                                            if (aOldStatusErrors == null || aOldStatusErrors.Count == 0)
                                            {
                                                _Local = "";
                                            }
                                            else
                                            {
                                                _Local = JsonHelper.SerializeObject(aOldStatusErrors);
                                            }
                                            aNewModel.LocalStatus = _Local;
                                            UpdateTrackPara(aKey, aNewModel, _ValidColumns, _Para);
                                            // The insert command is built once per UUID and reused
                                            // for each row read. Its parameters are overwritten
                                            // for every row.
                                            IDB.SetParameter(aIComm, aNewModel);
                                            IDB.ExecuteNonQuery(aIComm);
                                            // The new row is registered only after the insert
                                            // succeeded. If ExecuteNonQuery throws, this call and
                                            // the counter update are skipped.
                                            _GridAgent.Add(EDataType.SeniorHotspotGuide, aNewModel.GroupUUID, aNewModel.UUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is logged and sets _TaskResult to false, so every later UUID
                        // returns at once. Rows already inserted stay in the target. The outer
                        // code still returns the count reached and marks the result failed. Only
                        // exceptions thrown outside the delegate give SuccessCount -1.
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                };
                // UUIDs run one at a time in this loop, each wrapped in a one-element list, so
                // every UUID gets its own select and insert command pair.
                foreach (var item in _SourceSearchDatas["59"])
                {
                    List<long> aaLongs = new List<long>();
                    aaLongs.Add(item);
                    _Task(aaLongs);
                }

                // This equals the number of rows inserted. It is lower than the UUID count when
                // the run was cancelled or a row failed.
                _Result.SuccessCount = _TaskCurrentCount;
                if (_TaskResult == false)
                {
                    _Result.Result = false;
                }
                _Result.IsCancel = aComm.IsCancel;
                return _Result;
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp.ToString());
                _Result.SuccessCount = -1;
                _Result.Result = false;
                _Result.Message = exp.Message;
                return _Result;
            }
        }

        /// <summary>
        /// Applies the URL edit to each row in taskUuids. It re-validates the edited columns and
        /// writes back only those columns plus LastUpdateTime. Rows that URLEditFun leaves
        /// unchanged count toward progress, but they are not written and not counted in
        /// SuccessCount.
        /// </summary>
        public AdvEditResult BatUpdate(List<long> taskUuids, Domain.Common.URLEditModel aData, DBHelper _DBHelper, TaskCommand aComm)
        {
            // This is a copy, so adding LastUpdateTime leaves aData.Coloums untouched. Validation
            // and the error merge below use aData.Coloums, which has no timestamp column.
            List<string> _UpdateColumns = new List<string>(aData.Coloums);
            _UpdateColumns.Add(Editor.Domain.FieldConst.LastUpdateTimeField);
            AdvEditResult _EditResult = new AdvEditResult();
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = taskUuids.Count;
            bool _TaskResult = true;
            // One timestamp is taken for the whole batch, so every row written by this call gets
            // the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;
            System.Action<List<long>> _Task = delegate (List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel == true)
                    {
                        return;
                    }
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    SqlWhere _SqlWhere = IDB.GetWhereContain(ESqlConnectionSign.And, FieldConst.UUIDField, taskUuid);
                    _SqlWheres.Add(_SqlWhere);
                    using (DbCommand aComm0 = IDB.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null))
                    {
                        using (DbCommand aComm1 = IDB.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand aComm2 = IDB.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _ItemReader = IDB.ExecuteReader(aComm0))
                                    if (_ItemReader != null)
                                        while (_ItemReader.Read())
                                        {
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel == true)
                                            {
                                                return;
                                            }

                                            MSeniorHotspotGuide aItem = new MSeniorHotspotGuide();
                                            ReaderToModel(_ItemReader, aItem);

                                            // An unchanged row still advances progress, so the bar
                                            // can reach the total. It is skipped before
                                            // validation, so its LocalStatus and Tag stay as
                                            // stored.
                                            if (!URLEditFun(aItem, aData))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            // Validation is limited to the edited columns. The
                                            // merge below then replaces only the errors for those
                                            // columns.
                                            List<ValidResult> _ValidResults = ToValid(aKey, aItem, aData.Coloums, true);
                                            List<LocalStatusModel> aErrors = null;
                                            if (_ValidResults != null && _ValidResults.Count > 0)
                                            {
                                                aErrors = new List<Domain.Common.LocalStatusModel>();
                                                foreach (var item in _ValidResults)
                                                {
                                                    var aError = new Domain.Common.LocalStatusModel();
                                                    aError.ColumnName = item.ColumnName;
                                                    aError.ErrorCode = item.ErrorCode;
                                                    aErrors.Add(aError);
                                                }
                                            }
                                            List<Domain.Common.LocalStatusModel> aOldStatusErrors = null;
                                            // Same merge rule as the copy: stored entries for
                                            // aData.Coloums are dropped, then the new errors are
                                            // appended. An empty result becomes an empty string.
                                            aOldStatusErrors = JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(aItem.LocalStatus);
                                            if (aErrors != null && aErrors.Count > 0)
                                            {
                                                if (aOldStatusErrors == null)
                                                {
                                                    aOldStatusErrors = new List<Domain.Common.LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    aOldStatusErrors.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                aOldStatusErrors.AddRange(aErrors);
                                            }
                                            else if (aOldStatusErrors != null)
                                            {
                                                aOldStatusErrors.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }


                                            if (aOldStatusErrors == null || aOldStatusErrors.Count == 0)
                                            {
                                                aItem.LocalStatus = "";
                                            }
                                            else
                                            {
                                                aItem.LocalStatus = JsonHelper.SerializeObject(aOldStatusErrors);
                                            }

                                            // Only NoTag is promoted to Edited. Any other tag
                                            // already on the row is kept.
                                            if (aItem.Tag == ETagType.Default)
                                            {
                                                aItem.Tag = ETagType.Update;
                                            }
                                            aItem.LastUpdateTime = _UpdateTime;

                                            // The update command is reused for every row. The UUID
                                            // key and the column values are both re-set before
                                            // each execute.
                                            IDB.SetParameter(aComm1, FieldConst.UUIDField, aItem.UUID);
                                            IDB.SetParameter(aComm1, aItem, _UpdateColumns.ToArray());

                                            IDB.ExecuteNonQuery(aComm1);
                                            //清除标记
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                IDB.SetParameter(aComm2, FieldConst.UUIDField, aItem.UUID);
                                                IDB.ExecuteNonQuery(aComm2);
                                            }
                                            // The group UUID is recorded once per written row, not
                                            // once per skipped row.
                                            _TreeStatus.Add(EDataType.SeniorHotspotGuide, aItem.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            // SuccessCount counts written rows only, while
                                            // _TaskCurrentCount counts every row read.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only logged here. The returned result carries the
                    // SuccessCount reached and the cancel flag, and this code sets no error on it.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };
            // RunTask passes the UUIDs to _Task as lists. Once a call fails or cancel is set, the
            // guards at the top of the delegate make the remaining calls return without touching
            // the database.
            Utility.RunTask(taskUuids, _Task);
            _EditResult.IsCancel = aComm.IsCancel;

            return _EditResult;
        }

        /// <summary>
        /// Same flow as BatUpdate, with ImageEditFun as the edit step. Only changed rows are
        /// re-validated, tagged and written back with LastUpdateTime.
        /// </summary>
        public AdvEditResult BatImageUpdate(List<long> taskUuids, Domain.Common.ImageEditModel aData, DBHelper _DBHelper, TaskCommand aComm)
        {
            // This is a copy, so aData.Coloums keeps only the edited columns for validation and
            // the error merge.
            List<string> _UpdateColumns = new List<string>(aData.Coloums);
            _UpdateColumns.Add(Editor.Domain.FieldConst.LastUpdateTimeField);
            AdvEditResult _EditResult = new AdvEditResult();
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = taskUuids.Count;
            bool _TaskResult = true;
            // One timestamp is shared by all rows updated in this batch.
            DateTime _UpdateTime = DateTime.Now;
            System.Action<List<long>> _Task = delegate (List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel == true)
                    {
                        return;
                    }
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    SqlWhere _SqlWhere = IDB.GetWhereContain(ESqlConnectionSign.And, FieldConst.UUIDField, taskUuid);
                    _SqlWheres.Add(_SqlWhere);
                    using (DbCommand aComm0 = IDB.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null))
                    {
                        using (DbCommand aComm1 = IDB.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand aComm2 = IDB.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _ItemReader = IDB.ExecuteReader(aComm0))
                                    if (_ItemReader != null)
                                        while (_ItemReader.Read())
                                        {
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel == true)
                                            {
                                                return;
                                            }

                                            MSeniorHotspotGuide aItem = new MSeniorHotspotGuide();
                                            ReaderToModel(_ItemReader, aItem);
                                            // A row that ImageEditFun leaves unchanged advances
                                            // progress only. It is not written and not counted in
                                            // SuccessCount.
                                            if (!ImageEditFun(aItem, aData))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            List<ValidResult> _ValidResults = ToValid(aKey, aItem, aData.Coloums, true);
                                            List<LocalStatusModel> aErrors = null;
                                            if (_ValidResults != null && _ValidResults.Count > 0)
                                            {
                                                aErrors = new List<Domain.Common.LocalStatusModel>();
                                                foreach (var item in _ValidResults)
                                                {
                                                    var aError = new Domain.Common.LocalStatusModel();
                                                    aError.ColumnName = item.ColumnName;
                                                    aError.ErrorCode = item.ErrorCode;
                                                    aErrors.Add(aError);
                                                }
                                            }
                                            List<Domain.Common.LocalStatusModel> aOldStatusErrors = null;
                                            // Stored errors for the edited columns are replaced by
                                            // the fresh results. Errors on other columns are kept.
                                            aOldStatusErrors = JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(aItem.LocalStatus);
                                            if (aErrors != null && aErrors.Count > 0)
                                            {
                                                if (aOldStatusErrors == null)
                                                {
                                                    aOldStatusErrors = new List<Domain.Common.LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    aOldStatusErrors.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                aOldStatusErrors.AddRange(aErrors);
                                            }
                                            else if (aOldStatusErrors != null)
                                            {
                                                aOldStatusErrors.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }


                                            if (aOldStatusErrors == null || aOldStatusErrors.Count == 0)
                                            {
                                                aItem.LocalStatus = "";
                                            }
                                            else
                                            {
                                                aItem.LocalStatus = JsonHelper.SerializeObject(aOldStatusErrors);
                                            }

                                            // Only NoTag becomes Edited. Any other existing tag is
                                            // kept.
                                            if (aItem.Tag == ETagType.Default)
                                            {
                                                aItem.Tag = ETagType.Update;
                                            }
                                            aItem.LastUpdateTime = _UpdateTime;
                                            IDB.SetParameter(aComm1, FieldConst.UUIDField, aItem.UUID);
                                            IDB.SetParameter(aComm1, aItem, _UpdateColumns.ToArray());

                                            IDB.ExecuteNonQuery(aComm1);
                                            //清除标记
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                IDB.SetParameter(aComm2, FieldConst.UUIDField, aItem.UUID);
                                                IDB.ExecuteNonQuery(aComm2);
                                            }

                                            _TreeStatus.Add(EDataType.SeniorHotspotGuide, aItem.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            // Counts written rows only. Progress above also counts
                                            // skipped rows.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    // Logged only. Remaining calls stop through the _TaskResult guard, and the
                    // result carries no failure flag from here.
                    _TaskResult = false;
                }
            };

            Utility.RunTask(taskUuids, _Task);
            _EditResult.IsCancel = aComm.IsCancel;
            return _EditResult;
        }

#if BSENIORHOTSPOTGUIDE_SENIORNAME_CONTENT_EXT
        // Written for another product's columns and model: SeniorName, SeniorRemark, Content, Picture/PictureType/
        // PictureNote, Image/ImageType/ImageNote, Ext1-Ext3, Review, and a WordReplaceEditModel with FindValue/Value/
        // BIsMatchCase/BIsRegex/_Regex; no hotspot guide table or model holds them.
        /// <summary>
        /// Find and replace over the listed text columns of each row. Rows where no column changed
        /// are skipped. Changed rows are re-validated on the listed columns, tagged and written
        /// back with LastUpdateTime.
        /// </summary>
        public AdvEditResult BatWordReplace(List<long> taskUuids, Domain.Common.WordReplaceEditModel aData, DBHelper _DBHelper, TaskCommand aComm)
        {
            List<string> _UpdateColumns = new List<string>(aData.Coloums);
            _UpdateColumns.Add(Editor.Domain.FieldConst.LastUpdateTimeField);

            System.Text.RegularExpressions.Regex _Regex = null;

            // The regex is used only when BIsRegex is exactly 1. Otherwise null is passed to
            // WordReplaceFun for every column.
            if (aData.BIsRegex == 1)
            {
                _Regex = aData._Regex;
            }

            AdvEditResult _EditResult = new AdvEditResult();
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = taskUuids.Count;
            bool _TaskResult = true;
            DateTime _UpdateTime = DateTime.Now;
            System.Action<List<long>> _Task = delegate (List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel == true)
                    {
                        return;
                    }
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    SqlWhere _SqlWhere = IDB.GetWhereContain(ESqlConnectionSign.And, FieldConst.UUIDField, taskUuid);
                    _SqlWheres.Add(_SqlWhere);
                    using (DbCommand aComm0 = IDB.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null))
                    {
                        using (DbCommand aComm1 = IDB.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand aComm2 = IDB.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _ItemReader = IDB.ExecuteReader(aComm0))
                                    if (_ItemReader != null)
                                        while (_ItemReader.Read())
                                        {
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel == true)
                                            {
                                                return;
                                            }

                                            MSeniorHotspotGuide aItem = new MSeniorHotspotGuide();
                                            ReaderToModel(_ItemReader, aItem);

                                            bool _Bool = false;

                                            // Every listed column is processed, even after one has
                                            // already matched. _Bool records whether any
                                            // replacement happened. Names not matched by this
                                            // chain are skipped here. These members are passed by
                                            // ref, which the language allows only for fields or
                                            // variables, so turning them into properties would
                                            // stop this compiling.
                                            foreach (string item in aData.Coloums)
                                            {
                                                // The flag passed to WordReplaceFun is true unless
                                                // BIsMatchCase is 1.
                                                if (item == "SeniorName")
                                                { if (WordReplaceFun(ref aItem.SeniorName, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "SeniorRemark")
                                                { if (WordReplaceFun(ref aItem.SeniorRemark, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "Content")
                                                { if (WordReplaceFun(ref aItem.Content, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "Picture")
                                                { if (WordReplaceFun(ref aItem.Picture, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "PictureNote")
                                                { if (WordReplaceFun(ref aItem.PictureNote, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "PictureType")
                                                { if (WordReplaceFun(ref aItem.PictureType, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "Image")
                                                { if (WordReplaceFun(ref aItem.Image, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "ImageType")
                                                { if (WordReplaceFun(ref aItem.ImageType, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "ImageNote")
                                                { if (WordReplaceFun(ref aItem.ImageNote, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "Review")
                                                { if (WordReplaceFun(ref aItem.Review, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "Ext1")
                                                { if (WordReplaceFun(ref aItem.Ext1, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "Ext2")
                                                { if (WordReplaceFun(ref aItem.Ext2, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                                else if (item == "Ext3")
                                                { if (WordReplaceFun(ref aItem.Ext3, aData.FindValue, aData.Value, aData.BIsMatchCase != 1, _Regex) == true) { _Bool = true; } }
                                            }

                                            // A row with no replacement in any listed column
                                            // advances progress only. Nothing is validated or
                                            // written for it.
                                            if (!_Bool)
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            // Validation covers all listed columns, including
                                            // those where nothing was replaced.
                                            List<ValidResult> _ValidResults = ToValid(aKey, aItem, aData.Coloums, true);
                                            List<LocalStatusModel> aErrors = null;
                                            if (_ValidResults != null && _ValidResults.Count > 0)
                                            {
                                                aErrors = new List<Domain.Common.LocalStatusModel>();
                                                foreach (var item in _ValidResults)
                                                {
                                                    var aError = new Domain.Common.LocalStatusModel();
                                                    aError.ColumnName = item.ColumnName;
                                                    aError.ErrorCode = item.ErrorCode;
                                                    aErrors.Add(aError);
                                                }
                                            }
                                            List<Domain.Common.LocalStatusModel> aOldStatusErrors = null;
                                            // The stored errors for the listed columns are dropped
                                            // and replaced by the new results. Entries for other
                                            // columns survive.
                                            aOldStatusErrors = JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(aItem.LocalStatus);
                                            if (aErrors != null && aErrors.Count > 0)
                                            {
                                                if (aOldStatusErrors == null)
                                                {
                                                    aOldStatusErrors = new List<Domain.Common.LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    aOldStatusErrors.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                aOldStatusErrors.AddRange(aErrors);
                                            }
                                            else if (aOldStatusErrors != null)
                                            {
                                                aOldStatusErrors.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }


                                            if (aOldStatusErrors == null || aOldStatusErrors.Count == 0)
                                            {
                                                aItem.LocalStatus = "";
                                            }
                                            else
                                            {
                                                aItem.LocalStatus = JsonHelper.SerializeObject(aOldStatusErrors);
                                            }

                                            // Only NoTag becomes Edited. Other tags are left as
                                            // read.
                                            if (aItem.Tag == ETagType.Default)
                                            {
                                                aItem.Tag = ETagType.Update;
                                            }
                                            aItem.LastUpdateTime = _UpdateTime;
                                            // The reused update command gets the UUID and the
                                            // column values again for each row.
                                            IDB.SetParameter(aComm1, FieldConst.UUIDField, aItem.UUID);
                                            IDB.SetParameter(aComm1, aItem, _UpdateColumns.ToArray());

                                            IDB.ExecuteNonQuery(aComm1);
                                            //清除标记
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                IDB.SetParameter(aComm2, FieldConst.UUIDField, aItem.UUID);
                                                IDB.ExecuteNonQuery(aComm2);
                                            }

                                            _TreeStatus.Add(EDataType.SeniorHotspotGuide, aItem.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            // SuccessCount counts rows actually written.
                                            // _TaskCurrentCount also includes rows with no match.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    // Logged only. The _TaskResult guard then stops the remaining calls.
                    _TaskResult = false;
                }
            };

            Utility.RunTask(taskUuids, _Task);
            _EditResult.IsCancel = aComm.IsCancel;
            return _EditResult;
        }
#endif
    }
}
