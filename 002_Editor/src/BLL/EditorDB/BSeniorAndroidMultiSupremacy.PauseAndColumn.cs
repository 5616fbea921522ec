/*
 * Writes batch edits to SeniorAndroidMultiSupremacy records chosen by a list of UUIDs:
 * UpdatePauseBatch sets their Pause value, and UpdateBatch writes one string into the column named
 * by aColumn while refreshing a JSON LocalStatus list. Both stamp StartTime and WorkTimeCost on
 * the shared TaskCommand under its _CommLock, select the matching rows, and for each row fill a
 * model, turn a Default tag into Update, stamp LastUpdateTime and run one reused parameterized
 * update. Each written row may also run the default-tag command, records its group in the
 * TreeEditStatusFactory and reports progress. Cancellation is checked before the query and on
 * every row; exceptions are logged and yield false.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMultiSupremacy
    {
        /// <summary>
        /// Sets Pause to aData on every record whose UUID is in taskUuid, and returns true when the
        /// reader loop finishes without a cancel or an exception. It returns false on a cancel,
        /// seen either before the select or between rows, and false when any step throws. Rows
        /// written before a cancel or an exception keep their new values, because nothing in this
        /// method rolls them back.
        /// </summary>
        public bool UpdatePauseBatch(TaskCommand aComm, DBHelper _DBHelper, List<long> taskUuid, EPause aData, TreeEditStatusFactory _TreeStatus)
        {
            // Starts as true and is set to false only in the catch block, so the method's result
            // depends on the early cancel returns and on whether an exception was thrown.
            bool _TaskResult = true;
            // The check-then-set below runs under _CommLock so that several batch calls sharing
            // one TaskCommand cannot both see null and both assign. The first caller sets
            // StartTime and WorkTimeCost, and every later call keeps those values.
            lock (aComm._CommLock)
            {
                if (aComm.StartTime == null) aComm.StartTime = TimeTool.GetNowTime();
                // WorkTimeCost is built from the open connection, the logged-in user's UUID, the
                // connection's runtime type name and the literal "Base". Because of the null check
                // it is created once per TaskCommand, not once per call.
                if (aComm.WorkTimeCost == null) aComm.WorkTimeCost = new WorkTimeCost(_DBHelper.Conn, YmtUserFactory.GetLogin().UUID, _DBHelper.Conn.GetType().ToString(), "Base");
            }

            // Everything from building the commands to the last row write sits inside this try. A
            // failure in the select, in any update or in the progress callback therefore ends the
            // whole batch and makes the method return false.
            try
            {
                //开始更新
                List<SqlColumn> selectStruct;
                // Reads UUID, Tag, Pause and GroupUUID for each row. UUID keys the update, Tag is
                // needed for the Default-to-Update change, and GroupUUID feeds the tree status.
                // Pause is overwritten no matter what value was read.
                if (aData == EPause.pause)
                {
                    selectStruct = new List<SqlColumn>
                    {
                        new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                        new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                        new SqlColumn(JW_SeniorAndroidMultiSupremacy.sPause),
                        new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                    };
                }
                else
                {
                    selectStruct = new List<SqlColumn>
                    {
                        new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                        new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                        new SqlColumn(JW_SeniorAndroidMultiSupremacy.sPause),
                        new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                    };
                }
                // These three names set which model properties SetParameter copies into the update
                // command on every row. A property assigned on the node but missing from this
                // array is not written to the database.
                string[] updateColumn = new[]
               {
                    JW_SeniorAndroidMultiSupremacy.sPause,
                    JW_SeniorAndroidMultiSupremacy.sTag,
                    JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                };

                // Taken once before the loop, so every row in the batch gets the same
                // LastUpdateTime, even if the loop runs for a long time.
                DateTime updateTime = DateTime.Now;
                // The total is the number of UUIDs requested, not the number of rows the reader
                // returns. If fewer rows come back, the last reported current count stays below
                // the total.
                int _TaskCurrentCount = 0, _TaskTotalCount = taskUuid.Count;
                // Checking the flag before any command is built lets a batch that was cancelled
                // before it started return false without touching the database.
                if (aComm.IsCancel)
                {
                    return false;
                }
                //获取数据
                List<SqlWhere> wheres = new List<SqlWhere>
                {
                    mDal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy.sUUID, taskUuid)
                };
                // The select filters on UUID being contained in taskUuid, and it reads only the
                // columns listed in selectStruct. The update and default commands are also built
                // here, before the reader opens, so that each one is prepared once and reused for
                // every row.
                using (DbCommand cmdSelect = mDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, selectStruct.ToArray()))
                {
                    // A single update command serves every row. Its UUID and column parameters are
                    // overwritten before each ExecuteNonQuery, so no values carry over from one
                    // row to the next.
                    using (DbCommand cmdUpdate = mDal.GetUpdateCommand(_DBHelper.Conn, 0, updateColumn))
                    {
                        // Built once and, like the update command, rebound to each row's UUID
                        // before it runs. The nested using blocks dispose all three commands and
                        // the reader on every exit path, including the early returns inside the
                        // loop.
                        using (DbCommand cmdDefault = mDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            // The updates run on the same connection while this reader is still
                            // open.
                            using (DbDataReader reader = mDal.ExecuteReader(cmdSelect))
                            {
                                // When ExecuteReader gives back null, the loop is skipped and the
                                // method returns true, having written nothing and reported no
                                // progress.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!_TaskResult) return _TaskResult;
                                        // Checked once per row before anything is written for it.
                                        // A cancel therefore stops between rows, and every row
                                        // processed earlier stays written.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        // A fresh model for each row, filled only with the columns
                                        // named in selectStruct. Any other property keeps the
                                        // model's default value.
                                        var node = new MSeniorAndroidMultiSupremacy();
                                        ReaderToModel(reader, node, selectStruct.ToArray());
                                        // Only a Default tag is promoted to Update. Any other tag
                                        // value is written back as it was read, because Tag is in
                                        // updateColumn.
                                        if (node.Tag == ETagType.Default) node.Tag = ETagType.Update;
                                        node.Pause = aData;
                                        node.LastUpdateTime = updateTime;

                                        // The UUID parameter targets this row. The second
                                        // SetParameter call then copies Pause, Tag and
                                        // LastUpdateTime from the node into the command, in the
                                        // order given by updateColumn.
                                        mDal.SetParameter(cmdUpdate, JW_SeniorAndroidMultiSupremacy.sUUID, node.UUID);
                                        mDal.SetParameter(cmdUpdate, node, updateColumn);
                                        mDal.ExecuteNonQuery(cmdUpdate);

                                        // When IgnoreTagCheck is 0, the default-tag command runs
                                        // for the same UUID right after that row's update. Any
                                        // other value skips it.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            mDal.SetParameter(cmdDefault, JW_SeniorAndroidMultiSupremacy.sUUID, node.UUID);
                                            mDal.ExecuteNonQuery(cmdDefault);
                                        }


                                        #region
                                        // Records the row's GroupUUID under the
                                        // SeniorAndroidMultiSupremacy data type once per written
                                        // row, so a group can be passed in once for each of its
                                        // rows.
                                        _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, node.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        // Reports progress after CountIncrement has updated the
                                        // counter. For example, with 5 requested UUIDs the third
                                        // written row reports 3 of 5.
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        #endregion
                                    }
                                }

                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller only sees a false return
                // value.
                LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
            finally
            {
                // Runs on every exit, including the cancel returns and the catch path. It takes
                // the same lock used to set WorkTimeCost.
                lock (aComm._CommLock)
                {
                    // Overwrites DisposeCount with this call's requested UUID count rather than
                    // adding to it, and the value is set even if the batch was cancelled or
                    // failed.
                    aComm.WorkTimeCost.DisposeCount = taskUuid.Count;
                }
            }

            // Reached only after the try or the catch completes; the cancel paths have already
            // returned false.
            return _TaskResult;
        }

        /// <summary>
        /// Writes aData into the single column named by aColumn for every record whose UUID is in
        /// taskUuid, and replaces that column's entry in the row's LocalStatus JSON list with a
        /// fixed status model. For the App*Name, Pic*Img and App*DownloadUrl columns, a row is
        /// skipped without being written when its AppLibRelations list already holds an entry whose
        /// matching field equals aData. The result follows the same rules as UpdatePauseBatch:
        /// false on a cancel or an exception, and true otherwise.
        /// </summary>
        public bool UpdateBatch(TaskCommand aComm, DBHelper _DBHelper, List<long> taskUuid, string aColumn, string aData, TreeEditStatusFactory _TreeStatus)
        {
            bool _TaskResult = true;
            // The same once-per-TaskCommand initialization as in UpdatePauseBatch, done under
            // _CommLock so that concurrent calls do not each create a WorkTimeCost.
            lock (aComm._CommLock)
            {
                if (aComm.StartTime == null) aComm.StartTime = TimeTool.GetNowTime();
                if (aComm.WorkTimeCost == null) aComm.WorkTimeCost = new WorkTimeCost(_DBHelper.Conn, YmtUserFactory.GetLogin().UUID, _DBHelper.Conn.GetType().ToString(), "Base");
            }

            try
            {
                //开始更新
                List<SqlColumn> selectStruct = new List<SqlColumn>();
                // Starts empty, and only a matching case below fills it. If aColumn matches no
                // case, selectStruct and updateColumn stay empty, _ErrorModel stays null, and the
                // commands are built from empty column arrays.
                List<string> updateColumn = new List<string>();
                // Holds the LocalStatusFactory entry for the chosen column. Every case below
                // assigns a non-null-named factory member, and later, when this value is not null,
                // it replaces any existing status entry for aColumn.
                LocalStatusModel _ErrorModel = null;
                // Every case reads UUID, Tag, the target column, LocalStatus and GroupUUID, and
                // writes back Tag, the target column, LocalStatus and LastUpdateTime. The cases
                // differ only in the target column and in their error model.
                switch (aColumn)
                {
                    // Title case: for aColumn equal to sTitle, the select reads the Title column,
                    // the update writes Title, and TitleError becomes the status entry for that
                    // column.
                    case JW_SeniorAndroidMultiSupremacy.sTitle:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTitle),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sTitle,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.TitleError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sDescText:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sDescText),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sDescText,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.DescTextError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sTargetUrl:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTargetUrl),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sTargetUrl,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.TargetUrlError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sShowUrl:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sShowUrl),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sShowUrl,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.ShowUrlError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sApp1Desc:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sApp1Desc),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sApp1Desc,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.App1DescError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sApp2Desc:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sApp2Desc),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sApp2Desc,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.App2DescError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sApp3Desc:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sApp3Desc),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sApp3Desc,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.App3DescError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sMore:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sMore),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sMore,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.MoreError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sPicImg:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sPicImg),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sPicImg,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.PicImgError;
                            break;
                        }
                    // From this case on, the select also reads AppLibRelations. The loop uses it
                    // to skip rows where aData already appears in the relation list.
                    // AppLibRelations is only read here and is never part of updateColumn, so it
                    // is not written back.
                    case JW_SeniorAndroidMultiSupremacy.sApp1Name:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sApp1Name),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sAppLibRelations),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sApp1Name,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.App1NameError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sApp2Name:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sApp2Name),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sAppLibRelations),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sApp2Name,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.App2NameError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sApp3Name:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sApp3Name),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sAppLibRelations),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sApp3Name,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.App3NameError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sPic1Img:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sPic1Img),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sAppLibRelations),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sPic1Img,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.Pic1ImgError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sPic2Img:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sPic2Img),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sAppLibRelations),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sPic2Img,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.Pic2ImgError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sPic3Img:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sPic3Img),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sAppLibRelations),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sPic3Img,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.Pic3ImgError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sApp1DownloadUrl:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sApp1DownloadUrl),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sAppLibRelations),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sApp1DownloadUrl,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.App1DownloadUrlError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sApp2DownloadUrl:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sApp2DownloadUrl),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sAppLibRelations),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sApp2DownloadUrl,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.App2DownloadUrlError;
                            break;
                        }
                    case JW_SeniorAndroidMultiSupremacy.sApp3DownloadUrl:
                        {
                            selectStruct = new List<SqlColumn>
                            {
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sUUID),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sTag),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sApp3DownloadUrl),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sLocalStatus),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sAppLibRelations),
                                new SqlColumn(JW_SeniorAndroidMultiSupremacy.sGroupUUID),
                            };
                            updateColumn = new List<string>
                            {
                                JW_SeniorAndroidMultiSupremacy.sTag,
                                JW_SeniorAndroidMultiSupremacy.sApp3DownloadUrl,
                                JW_SeniorAndroidMultiSupremacy.sLocalStatus,
                                JW_SeniorAndroidMultiSupremacy.sLastUpdateTime,
                            };
                            _ErrorModel = LocalStatusFactory.App3DownloadUrlError;
                            break;
                        }
                }

                // One timestamp for the whole batch, so every written row gets the same
                // LastUpdateTime.
                DateTime updateTime = DateTime.Now;
                // As in UpdatePauseBatch, the total is the number of requested UUIDs. Rows skipped
                // by the relation checks below do not advance the current count either.
                int _TaskCurrentCount = 0, _TaskTotalCount = taskUuid.Count;
                if (aComm.IsCancel)
                {
                    return false;
                }
                //获取数据
                List<SqlWhere> wheres = new List<SqlWhere>
                {
                    mDal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy.sUUID, taskUuid)
                };
                // Declared outside the loop and reassigned on every row, so it always holds the
                // current row's relations.
                List<AppLibRelation> relations = null;
                // Built from the columns chosen by the switch. The reader and the commands are
                // disposed by the using blocks on every exit, including the returns inside the
                // loop.
                using (DbCommand cmdSelect = mDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, selectStruct.ToArray()))
                {
                    // The update writes exactly the columns in updateColumn, so the LocalStatus
                    // and Tag changes made on the node only reach the database because both names
                    // are in that list.
                    using (DbCommand cmdUpdate = mDal.GetUpdateCommand(_DBHelper.Conn, 0, updateColumn.ToArray()))
                    {
                        using (DbCommand cmdDefault = mDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = mDal.ExecuteReader(cmdSelect))
                            {
                                // A null reader skips the loop, and the method then returns true
                                // without writing or reporting anything.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!_TaskResult) return _TaskResult;
                                        // Checked once per row before any change to that row. A
                                        // cancel leaves the earlier rows written and the rest
                                        // untouched.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        var node = new MSeniorAndroidMultiSupremacy();
                                        // Fills only the selected columns. For columns outside the
                                        // App, Pic and download-URL cases, AppLibRelations is not
                                        // selected and keeps the model's default.
                                        ReaderToModel(reader, node, selectStruct.ToArray());
                                        // The result is only read by the App*Name, Pic*Img and
                                        // App*DownloadUrl cases below, which are the only cases
                                        // whose select includes AppLibRelations.
                                        relations = MyJson.Deserialize<List<AppLibRelation>>(node.AppLibRelations);

                                        #region
                                        // LocalStatus holds a JSON list of per-column status
                                        // entries, and each entry is matched by its ColumnName.
                                        List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(node.LocalStatus);
                                        // When a model is set, any existing entry for aColumn is
                                        // removed and the model is appended. Example: a list
                                        // holding entries for sTitle and sMore, with aColumn equal
                                        // to sTitle, ends up holding the sMore entry followed by
                                        // TitleError. A null list becomes a new list holding only
                                        // the model.
                                        if (_ErrorModel != null)
                                        {
                                            if (statusList == null) statusList = new List<LocalStatusModel>();
                                            else statusList.RemoveAll(e => e.ColumnName == aColumn);
                                            statusList.Add(_ErrorModel);
                                        }
                                        else
                                        {
                                            // When no model is set, only the entries for aColumn
                                            // are removed, and a null list stays null.
                                            statusList?.RemoveAll(e => e.ColumnName == aColumn);
                                        }

                                        // A null or emptied list is stored as an empty string
                                        // rather than as a serialized empty array, so a row with
                                        // no status entries carries no JSON.
                                        if (statusList == null || statusList.Count == 0)
                                        {
                                            node.LocalStatus = "";
                                        }
                                        else
                                        {
                                            node.LocalStatus = JsonHelper.SerializeObject(statusList);
                                        }
                                        #endregion

                                        // Only a Default tag becomes Update. Any other tag is
                                        // written back unchanged.
                                        if (node.Tag == ETagType.Default) node.Tag = ETagType.Update;
                                        // Copies aData into the property that corresponds to
                                        // aColumn. A column name that no case handles leaves every
                                        // data property unchanged, but LocalStatus and
                                        // LastUpdateTime are still set and the update still runs.
                                        switch (aColumn)
                                        {
                                            case JW_SeniorAndroidMultiSupremacy.sTitle:
                                                node.Title = aData;
                                                break;
                                            case JW_SeniorAndroidMultiSupremacy.sDescText:
                                                node.DescText = aData;
                                                break;
                                            case JW_SeniorAndroidMultiSupremacy.sTargetUrl:
                                                node.TargetUrl = aData;
                                                break;
                                            case JW_SeniorAndroidMultiSupremacy.sShowUrl:
                                                node.ShowUrl = aData;
                                                break;
                                            case JW_SeniorAndroidMultiSupremacy.sApp1Desc:
                                                node.App1Desc = aData;
                                                break;
                                            case JW_SeniorAndroidMultiSupremacy.sApp2Desc:
                                                node.App2Desc = aData;
                                                break;
                                            case JW_SeniorAndroidMultiSupremacy.sApp3Desc:
                                                node.App3Desc = aData;
                                                break;
                                            case JW_SeniorAndroidMultiSupremacy.sMore:
                                                node.More = aData;
                                                break;
                                            case JW_SeniorAndroidMultiSupremacy.sPicImg:
                                                node.PicImg = aData;
                                                break;
                                            case JW_SeniorAndroidMultiSupremacy.sApp1Name:
                                                {
                                                    // If any relation already has AppName equal to
                                                    // aData, continue jumps to the next reader row. The
                                                    // update, the default-tag command, the tree status
                                                    // and the progress report are all skipped, and the
                                                    // LocalStatus change built above is not written. A
                                                    // null relations list skips the check, so the new
                                                    // name is written.
                                                    if (relations != null) if (relations.Find(e => e.AppName == aData) != null) continue;
                                                    node.App1Name = aData;
                                                    break;
                                                }
                                            case JW_SeniorAndroidMultiSupremacy.sApp2Name:
                                                {
                                                    if (relations != null) if (relations.Find(e => e.AppName == aData) != null) continue;
                                                    node.App2Name = aData;
                                                    break;
                                                }
                                            case JW_SeniorAndroidMultiSupremacy.sApp3Name:
                                                {
                                                    if (relations != null) if (relations.Find(e => e.AppName == aData) != null) continue;
                                                    node.App3Name = aData;
                                                    break;
                                                }
                                            case JW_SeniorAndroidMultiSupremacy.sPic1Img:
                                                {
                                                    // The same skip rule as for the names, but it
                                                    // compares aData with each relation's AppPicImg. A
                                                    // match leaves the row entirely unwritten and
                                                    // unreported.
                                                    if (relations != null) if (relations.Find(e => e.AppPicImg == aData) != null) continue;
                                                    node.Pic1Img = aData;
                                                    break;
                                                }
                                            case JW_SeniorAndroidMultiSupremacy.sPic2Img:
                                                {
                                                    if (relations != null) if (relations.Find(e => e.AppPicImg == aData) != null) continue;
                                                    node.Pic2Img = aData;
                                                    break;
                                                }
                                            case JW_SeniorAndroidMultiSupremacy.sPic3Img:
                                                {
                                                    if (relations != null) if (relations.Find(e => e.AppPicImg == aData) != null) continue;
                                                    node.Pic3Img = aData;
                                                    break;
                                                }
                                            case JW_SeniorAndroidMultiSupremacy.sApp1DownloadUrl:
                                                {
                                                    // The same skip rule again, this time matched
                                                    // against each relation's AppDownloadLink. It
                                                    // applies equally to the three download-URL cases.
                                                    if (relations != null) if (relations.Find(e => e.AppDownloadLink == aData) != null) continue;
                                                    node.App1DownloadUrl = aData;
                                                    break;
                                                }
                                            case JW_SeniorAndroidMultiSupremacy.sApp2DownloadUrl:
                                                {
                                                    if (relations != null) if (relations.Find(e => e.AppDownloadLink == aData) != null) continue;
                                                    node.App2DownloadUrl = aData;
                                                    break;
                                                }
                                            case JW_SeniorAndroidMultiSupremacy.sApp3DownloadUrl:
                                                {
                                                    if (relations != null) if (relations.Find(e => e.AppDownloadLink == aData) != null) continue;
                                                    node.App3DownloadUrl = aData;
                                                    break;
                                                }
                                        }

                                        // Set for every row that reaches this point. Rows skipped
                                        // by the relation checks keep their old LastUpdateTime.
                                        node.LastUpdateTime = updateTime;

                                        // Binds this row's UUID, then copies Tag, the target
                                        // column, LocalStatus and LastUpdateTime from the node,
                                        // following the order of updateColumn.
                                        mDal.SetParameter(cmdUpdate, JW_SeniorAndroidMultiSupremacy.sUUID, node.UUID);
                                        mDal.SetParameter(cmdUpdate, node, updateColumn.ToArray());
                                        mDal.ExecuteNonQuery(cmdUpdate);

                                        // When IgnoreTagCheck is 0, the default-tag command runs
                                        // for the same UUID right after the update, as it does in
                                        // UpdatePauseBatch.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            mDal.SetParameter(cmdDefault, JW_SeniorAndroidMultiSupremacy.sUUID, node.UUID);
                                            mDal.ExecuteNonQuery(cmdDefault);
                                        }

                                        #region
                                        // Adds the row's group once per written row. Rows skipped
                                        // by a relation match never reach this line.
                                        _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, node.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        // Reports the count of rows written so far against the
                                        // requested total. Example: 4 UUIDs where one row is
                                        // skipped by a relation match end with a report of 3 of 4.
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        #endregion
                                    }
                                }

                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Logged and not rethrown. Rows already written stay written, and the caller only
                // sees false.
                LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }

            // True only when the loop ran to completion, or was skipped, without a cancel or an
            // exception.
            return _TaskResult;
        }
    }
}
