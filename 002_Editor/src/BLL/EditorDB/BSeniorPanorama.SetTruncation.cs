/*
 * Replaces one chosen text column of a batch of senior panorama rows with a supplied value, and
 * records a truncation error code for that column in each row's local status JSON. The public
 * method checks the column name, then builds a task command whose TaskFunction splits the UUID
 * list into blocks. For each block it selects the rows, rewrites them one at a time through a
 * reused update command and, optionally, a default-tag command, and reports progress. The
 * counters, the result flag and the update timestamp are shared by all blocks, and a failure or
 * cancellation stops later rows and blocks.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro;
using Pro.Common;
using Editor.DalInterface.Basic;
using App.Logging;

namespace Editor.BLL.EditorDB 
{
    public partial class BSeniorPanorama
    {
        /// <summary>
        /// 截断
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="aColumn"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public bool SetTruncation( List<long> taskUuid, string aColumn,string aData)
        {
            // Holds the uppercase database column name; stays empty when aColumn is not one of the
            // five accepted lowercase names.
            var ValidColumn = "";

            // Matching is exact and case-sensitive, so "Title" or "TITLE" leaves ValidColumn
            // empty.
            switch (aColumn)
            {
                case "show_url":
                    ValidColumn = "SHOW_URL";
                    break;
                case "target_url":
                    ValidColumn = "TARGET_URL";
                    break;
                case "title":
                    ValidColumn = "TITLE";
                    break;
                case "desc_text":
                    ValidColumn = "DESC_TEXT";
                    break;
                case "pic_img":
                    ValidColumn = "PIC_IMG";
                    break;
            }

            // Unknown columns are rejected before any command is created, so false means only that
            // the column name was not accepted.
            if (ValidColumn == "") return false;

            
            var aComm = TaskManager.CreateCommand(EDataType.SeniorPanorama);
            // The lambda captures ValidColumn, aColumn, aData and taskUuid; all row work happens
            // here, when the command invokes TaskFunction.
            aComm.TaskFunction += (sender, args) =>
            {
                var _DBHelper = DalFactory.BaseDB.CreateDBHelper();
                var _TreeStatus = new TreeEditStatusFactory();
                var _TaskResult = true;
                // Every column is read so ReaderToModel fills a complete model, because the update
                // later binds its parameters from that model.
                var _SelectColumns = new SqlColumn[]
                {
                    SeniorPanoramaFields.UUID,
                    SeniorPanoramaFields.GROUP_UUID,
                    SeniorPanoramaFields.TITLE,
                    SeniorPanoramaFields.DESC_TEXT,
                    SeniorPanoramaFields.SHOW_URL,
                    SeniorPanoramaFields.TARGET_URL,
                    SeniorPanoramaFields.PIC_IMG,
                    SeniorPanoramaFields.OWNER,
                    SeniorPanoramaFields.TAG,
                    SeniorPanoramaFields.LOCAL_STATUS,
                    SeniorPanoramaFields.DATA_UUID,
                    SeniorPanoramaFields.LAST_UPDATE_TIME,
                    SeniorPanoramaFields.CREATE_TIME
                };


               

                // These are the columns the update writes back, and the target column is appended
                // next. For "title" the update touches LOCAL_STATUS, TAG, LAST_UPDATE_TIME and
                // TITLE.
                var _UpdateColumns = new List<string>
                {
                    SeniorPanoramaFields.LOCAL_STATUS,
                    SeniorPanoramaFields.TAG,
                    SeniorPanoramaFields.LAST_UPDATE_TIME,

                };

                _UpdateColumns.Add(ValidColumn);
                // One status entry is shared by every row. It names the target column, carries the
                // truncation error code and is serialized into each row's JSON.
                var _ErrorModel = new LocalStatusModel();
                _ErrorModel.ColumnName = ValidColumn;
                _ErrorModel.ErrorCode = (int)EValidToolType.SeniorPanoramaTruncation;
                // Taken once so every row in the run gets the same LAST_UPDATE_TIME.
                var _UpdateTime = FrameTime.CurrentTime;
                // Advances only for rows actually read and updated, so UUIDs with no matching row
                // leave it below _TaskTotalCount.
                var _TaskCurrentCount = 0; // 当前数量 
                var _TaskTotalCount = taskUuid.Count; // 总数量

                // taskUuid is processed in pieces sized by aComm.Config.BlockSize, and each piece
                // is queried with one UUID-contains condition. An exception ends the current
                // piece, and through _TaskResult it also stops every later one.
                ArrayHelper.CutList(taskUuid, aComm.Config.BlockSize, pageTaskUuids =>
                {


                    try
                    {
                        // Checked at the start of each block, so an earlier failure or a cancel
                        // skips the remaining blocks without querying.
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        //查询列表
                        var whereColumns = new List<SqlWhere>();
                        // Builds the UUID-in-block condition, so only rows whose UUID is in the
                        // current piece are selected.
                        var whereColumnWithTaskUuid = _SeniorPanoramaDal.GetWhereContain(ESqlConnectionSign.And,
                            SeniorPanoramaFields.UUID, pageTaskUuids);
                        whereColumns.Add(whereColumnWithTaskUuid);

                        //遍历查询数据
                        //执行查询
                        using (var selectComm = _SeniorPanoramaDal.GetSelectCommand(_DBHelper.Conn, whereColumns, null, null,_SelectColumns)) {
            
                            //更新数据
                            using (var updateComm= _SeniorPanoramaDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray())) {
                                
                                // The update and tag commands are created once per block and
                                // reused for every row, with only their parameters rebound before
                                // each execution.
                                using (var tagComm = _SeniorPanoramaDal.GetDefaultTagCommand(_DBHelper.Conn, 0)) {
                            
                                // A null reader is treated as an empty result: the block updates
                                // nothing and progress does not advance.
                                using (var sqlReader = ((IBasic)_SeniorPanoramaDal).ExecuteReader(selectComm)) {
                                    if (sqlReader != null) {
                                        while (sqlReader.Read()) {
                                            // Rechecked per row so a cancel takes effect
                                            // mid-block. Returning here still disposes the reader
                                            // and commands through the using blocks.
                                            if (!_TaskResult) return;
                                            if (aComm.IsCancel) return;

                                            var modelSql = new MSeniorPanorama();
                                            ReaderToModel(sqlReader, modelSql, _SelectColumns);

                                            //验证工具-相关错误码修正
                                            var oldStatus =
                                                JsonHelper.Deserialize<List<LocalStatusModel>>(
                                                    modelSql.LocalStatus);

                                            // Any earlier entry for the same column is removed
                                            // before the new one is added, so rerunning leaves one
                                            // entry per column. Example: status [SHOW_URL, TITLE]
                                            // with aColumn "title" becomes [SHOW_URL, new TITLE].
                                            // A status that deserializes to null starts a fresh
                                            // list.
                                            if (_ErrorModel != null)
                                            {
                                                //先移除该数据(考虑重复添加问题)
                                                if (oldStatus == null)
                                                    oldStatus = new List<LocalStatusModel>();
                                                else
                                                    oldStatus.RemoveAll(e => e.ColumnName == ValidColumn);
                                                //在添加数据的错误代码
                                                oldStatus.Add(_ErrorModel);

                                            }
                                            else
                                            {
                                                if (oldStatus != null) 
                                                    oldStatus.RemoveAll(e => e.ColumnName == ValidColumn);

                                            }
                                                               
                                                   // An empty list is stored as an empty string rather
                                                   // than as a serialized empty array.
                                                   if(oldStatus == null || oldStatus.Count == 0)
                                                    modelSql.LocalStatus = "";
                                                  else
                                                      modelSql.LocalStatus =
                                                          JsonHelper.SerializeObject(oldStatus);   
                                            
                                                  // 截断
                                            if(aColumn== "show_url") modelSql.ShowUrl= aData;
                                            // aColumn already passed the switch, so exactly one of
                                            // these five assignments (the one above included)
                                            // overwrites the target field with aData as given,
                                            // with no length check here.
                                            if(aColumn=="target_url") modelSql.TargetUrl = aData;
                                            if(aColumn=="title") modelSql.Title = aData;
                                            if(aColumn=="desc_text") modelSql.DescText = aData;
                                            if(aColumn=="pic_img") modelSql.PicImg = aData;
                                            
                                            
                                            // 变更数据标记
                                            if (modelSql.Tag == ETagType.Default)
                                                modelSql.Tag = ETagType.Escape;

                                            //修改时间
                                            modelSql.LastUpdateTime = _UpdateTime;
                                            
                                            ((IBasic)_SeniorPanoramaDal).SetParameter(updateComm,
                                                SeniorPanoramaFields.UUID, modelSql.UUID);
                                            // Rebinds UUID and the update columns from the model,
                                            // so the new target value, status JSON, tag and
                                            // timestamp are written together. The tag was moved
                                            // from Default to Escape just above when it was
                                            // Default.
                                            _SeniorPanoramaDal.SetParameter(updateComm, modelSql, _UpdateColumns.ToArray());
                                            ((IBasic)_SeniorPanoramaDal)

                                                .ExecuteNonQuery(updateComm);

                                            //默认标签校验
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ((IBasic)_SeniorPanoramaDal).SetParameter(tagComm,
                                                    SeniorPanoramaFields.UUID, modelSql.UUID);
                                                ((IBasic)_SeniorPanoramaDal).ExecuteNonQuery(tagComm);
                                            }
                                            //树结构编辑状态
                                            _TreeStatus.Add(EDataType.SeniorPanorama,
                                                modelSql.GroupUUID);

                                            // The counter is advanced by reference before progress
                                            // is reported as current out of total.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);


                                        }
                                    }
                                }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the error and clears _TaskResult; the rest of this block is
                        // abandoned and later blocks return at their first check. Rows updated
                        // earlier are not rolled back here.
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }


                }, aComm, _TaskCurrentCount, _TaskTotalCount);
                // The command is disposed inside its own TaskFunction, after every block has run
                // or been skipped.
                aComm.Dispose();
                // A failed run is reported through args.FailCause, taken from the command.
                if (!_TaskResult) args.FailCause = aComm.FailCause;
            };
            aComm.RunManage();

            // Returns true whenever the column was accepted; whether the updates succeeded is
            // reported only through the task's FailCause.
            return true; 
        }
    }
}
