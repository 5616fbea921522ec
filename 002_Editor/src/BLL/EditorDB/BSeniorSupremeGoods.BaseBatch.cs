using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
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
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 批量操作
    /// </summary>
    public partial class BSeniorSupremeGoods
    {
        /// <summary>
        /// 全选自动暂停
        /// </summary>
        public void BatchAllAutoPause(TaskCommand aComm, DBHelper _DBHelper, EPause aData,
            TreeEditStatusFactory _TreeStatus)
        {
            // Shared failure flag for every worker task. Once any chunk throws, the chunks that
            // have not yet started, and any chunk still reading rows, stop early.
            bool _TaskResult = true;
            //查询条件
            SqlColumn[] _SelectColumns =
            {
                nameof(MSeniorSupremeGoods.UUID),
                nameof(MSeniorSupremeGoods.Pause),
                nameof(MSeniorSupremeGoods.GroupUUID),
                nameof(MSeniorSupremeGoods.Tag),
            };
            //修改的字段
            string[] _UpdateColumns =
            {
                nameof(MSeniorSupremeGoods.Tag),
                nameof(MSeniorSupremeGoods.Pause),
                nameof(MSeniorSupremeGoods.LastUpdateTime)
            };
            // One timestamp is taken before the loop, so every record this run touches gets the
            // same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;

            // This counter is shared by all worker tasks. It is only ever incremented through
            // MyTools.CountIncrement with a ref argument, and ReportValue is fed from it.
            Int32 _TaskCurrentCount = 0;
            // Total row count, used as the progress denominator. If rows are added or removed
            // while the job runs, the reported progress can end above or below the total.
            Int32 _TaskTotalCount = GetCount(_DBHelper.Conn, null);

            // With no records there is nothing to pause, so the job returns without reporting any
            // progress.
            if (_TaskTotalCount == 0)
            {
                return;
            }

            // The callback receives the UUIDs already split into lists, and each list becomes its
            // own task. The callback does not return until all of its tasks have finished, because
            // of the WaitAll at the end.
            GetUUIDListSkipTake(_DBHelper.Conn, 500000, (xxx, taskUuids) =>
            {
                int iTaskCount = taskUuids.Count;
                Task[] taskList = new Task[iTaskCount];
                for (int i = 0; i < iTaskCount; i++)
                {
                    // The list is copied into a local inside the loop so that each lambda captures
                    // its own chunk rather than the loop variable.
                    List<long> taskUuid = taskUuids[i];
                    taskList[i] = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // Checked before any database work, so later chunks skip everything
                            // once an earlier chunk has failed.
                            if (_TaskResult == false)
                            {
                                return;
                            }
                            if (aComm.IsCancel == true)
                            {
                                return;
                            }
                            //创建参数
                            List<SqlWhere> _SqlWhereList = new List<SqlWhere>();
                            //添加条件
                            SqlWhere _SqlWhere = DAL.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorSupremeGoods.UUID), taskUuid);
                            _SqlWhereList.Add(_SqlWhere);

                            //查询数据库
                            using (DbCommand _SelectCommand = DAL.GetSelectCommand(_DBHelper.Conn, _SqlWhereList, null, null, _SelectColumns))
                            {
                                // The update and DefaultTag commands are built once per chunk and
                                // then re-executed for each row with new parameter values. This
                                // avoids preparing a statement per record.
                                using (DbCommand _sqluprog = DAL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                                {
                                    using (DbCommand _defaultTagComm = DAL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                    {
                                        using (DbDataReader _DataReader = DAL.ExecuteReader(_SelectCommand))
                                        {
                                            if (_DataReader != null)
                                            {
                                                while (_DataReader.Read())
                                                {
                                                    // Checked again on every row, so a failure or a
                                                    // cancel also stops a chunk that is part way
                                                    // through.
                                                    if (_TaskResult == false)
                                                    {
                                                        return;
                                                    }
                                                    if (aComm.IsCancel == true)
                                                    {
                                                        return;
                                                    }

                                                    //内存中model
                                                    MSeniorSupremeGoods _Model = new MSeniorSupremeGoods();

                                                    //读数据 -> Model
                                                    BSeniorSupremeGoods.ReaderToModel(_DataReader, _Model, _SelectColumns);

                                                    #region 修改对应的值

                                                    // Only an untouched record moves to Edited. A record
                                                    // with any other tag keeps it, while its Pause value
                                                    // is still overwritten.
                                                    if (_Model.Tag == ETagType.Default)
                                                    {
                                                        _Model.Tag = ETagType.Update;
                                                    }
                                                    _Model.Pause = aData;

                                                    #endregion

                                                    #region 重新组装Model为内存状态

                                                    //最后修改时间
                                                    _Model.LastUpdateTime = _UpdateTime;

                                                    #endregion

                                                    #region 修改数据库

                                                    // The UUID parameter selects the target row. The
                                                    // columns are then bound from the model in the same
                                                    // order as _UpdateColumns.
                                                    DAL.SetParameter(_sqluprog, nameof(MSeniorSupremeGoods.UUID), _Model.UUID);
                                                    DAL.SetParameter(_sqluprog, _Model, _UpdateColumns);
                                                    DAL.ExecuteNonQuery(_sqluprog);
                                                    //修改DefaultTag
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        // The DefaultTag command is keyed by UUID alone. It
                                                        // runs after the main update, and only when tag
                                                        // checking is enabled (IgnoreTagCheck == 0).
                                                        DAL.SetParameter(_defaultTagComm, nameof(MSeniorSupremeGoods.UUID), _Model.UUID);
                                                        DAL.ExecuteNonQuery(_defaultTagComm);
                                                    }

                                                    #endregion

                                                    // The record's group is recorded so its tree node
                                                    // can be shown as edited. Every row adds its group,
                                                    // so the same group may be added many times.
                                                    _TreeStatus.Add(EDataType.SeniorSupremeGoods, _Model.GroupUUID);

                                                    // The count is incremented per row, across all
                                                    // tasks. Progress goes from 1 up to _TaskTotalCount
                                                    // once every row has been read.
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is logged, then the flag is cleared. Other tasks stop at
                            // their next check, but rows they have already written stay changed.
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
                }
                // This blocks until every chunk in this batch has finished, so chunks from
                // separate callbacks never overlap.
                Task.WaitAll(taskList);
            });
        }

#if SUPREMEGOODS_SORTVALID
        // BatchAllValid rests on types and helpers no part holds: MSortValidEnum (read through
        // EnumHelper.GetEnumFlag1 for the status column), ValidFormat, CheckValid(key, column, value)
        // with ValidResult as a struct (.Value), GetModelColumnsByIBasic and a DAL bound to its key (GetKey).
        /// <summary>
        /// 批量完整性检查
        /// </summary>
        public void BatchAllValid(TaskCommand aComm, DBHelper _DBHelper, string aColumn, string aData,
            TreeEditStatusFactory _TreeStatus)
        {
            bool _TaskResult = true;
            //查询条件
            SqlColumn[] _SelectColumns;
            // With no column given, all basic columns are read. Otherwise only the identity, group
            // and status columns plus the requested column are read.
            if (string.IsNullOrEmpty(aColumn))
            {
                _SelectColumns = GetModelColumnsByIBasic();
            }
            else
            {
                _SelectColumns = new SqlColumn[]{
                MSeniorSupremeGoods.UUID,
                MSeniorSupremeGoods.GroupUUID,
                MSeniorSupremeGoods.LocalStatus,
                MSeniorSupremeGoods.Tag,
                (SqlColumn)aColumn,
                };
            }

            //修改的字段
            List<string> _UpdateColumns = new List<string>()
            {
                MSeniorSupremeGoods.LocalStatus.ColumnName,
                MSeniorSupremeGoods.Tag.ColumnName,
                MSeniorSupremeGoods.LastUpdateTime.ColumnName,
            };
            //注意不要修改
            foreach (var _Item in ValidFormat)
            {
                // A requested column is written back only when it appears in ValidFormat. Any
                // other column is still assigned on the model further down but never stored.
                if (_Item == aColumn)
                {
                    _UpdateColumns.Add(_Item);
                }
            }
            string[] _UpdateColumns2 = _UpdateColumns.ToArray();

            // The check is run once for the whole batch against the single new value. Every record
            // therefore receives either the same error or no error for this column.
            LocalStatusModel _ErrorModel = null;
            if (!string.IsNullOrEmpty(aColumn) && !string.IsNullOrEmpty(aData))
            {
                ValidResult? _ValidResult = this.CheckValid(DAL.GetKey(), aColumn, aData);
                if (_ValidResult != null)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = _ValidResult.Value.ColumnName;
                    _ErrorModel.ErrorCode = _ValidResult.Value.ErrorCode;
                }
            }

            // This is the column name the old errors are matched on when they are removed. It is
            // derived from aColumn through the MSortValidEnum flag, so it may differ from aColumn
            // itself. It stays empty when no column is given.
            string ValidColumn = string.IsNullOrEmpty(aColumn) == true ? "" : EnumHelper.GetEnumFlag1<MSortValidEnum>(aColumn, 0);
            DateTime _UpdateTime = DateTime.Now;

            Int32 _TaskCurrentCount = 0;
            Int32 _TaskTotalCount = DAL.GetDataTotalCount();

            // With no records there is nothing to validate, so the job returns without reporting
            // any progress.
            if (_TaskTotalCount == 0)
            {
                return;
            }

            #region 多线程执行

            // Uses the same chunked parallel pattern as BatchAllAutoPause: one task per UUID list,
            // and a wait for all of them before the callback returns.
            DAL.GetUUIDListSkipTake(500000, (xxx, taskUuids) =>
            {
                int iTaskCount = taskUuids.Count;
                Task[] taskList = new Task[iTaskCount];
                for (int i = 0; i < iTaskCount; i++)
                {
                    List<long> taskUuid = taskUuids[i];
                    taskList[i] = Task.Factory.StartNew(() =>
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
                            //创建参数
                            List<SqlWhere> _SqlWhereList = new List<SqlWhere>();
                            //添加条件
                            SqlWhere _SqlWhere = DAL.GetWhereContain(ESqlConnectionSign.And, MSeniorSupremeGoods.UUID, taskUuid);
                            _SqlWhereList.Add(_SqlWhere);

                            //查询数据库
                            using (DbCommand _SelectCommand = DAL.GetSelectCommand(_DBHelper.Conn, _SqlWhereList, null, null, _SelectColumns))
                            {
                                using (DbCommand _sqluprog = DAL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns2))
                                {
                                    using (DbCommand _defaultTagComm = DAL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                    {
                                        using (DbDataReader _DataReader = DAL.ExecuteReader(_SelectCommand))
                                        {
                                            if (_DataReader != null)
                                            {
                                                while (_DataReader.Read())
                                                {
                                                    if (_TaskResult == false)
                                                    {
                                                        return;
                                                    }
                                                    if (aComm.IsCancel == true)
                                                    {
                                                        return;
                                                    }

                                                    //内存中model
                                                    MSeniorSupremeGoods _Model = new MSeniorSupremeGoods();

                                                    //读数据 -> Model
                                                    BSeniorSupremeGoods.ReaderToModel(_DataReader, _Model, _SelectColumns);

                                                    //添加到本地状态
                                                    List<LocalStatusModel> _LocalStatusModelList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);

                                                    #region 添加错误

                                                    // Any earlier error for this column is replaced
                                                    // rather than appended, so repeated runs never stack
                                                    // duplicates for the same column.
                                                    if (_ErrorModel != null)
                                                    {
                                                        if (_LocalStatusModelList == null)
                                                        {
                                                            _LocalStatusModelList = new List<LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            //删除历史相同的错误代码(相反需要添加的数据也可能重复)
                                                            _LocalStatusModelList.RemoveAll(e => e.ColumnName == ValidColumn);
                                                        }

                                                        //添加到错误列表
                                                        _LocalStatusModelList.Add(_ErrorModel);
                                                    }
                                                    else
                                                    {
                                                        // With no new error, only the stale entry for this
                                                        // column is dropped. Errors on other columns are
                                                        // kept.
                                                        if (_LocalStatusModelList != null)
                                                        {
                                                            //删除历史相同的错误代码(相反需要添加的数据也可能重复)
                                                            _LocalStatusModelList.RemoveAll(e => e.ColumnName == ValidColumn);
                                                        }
                                                    }

                                                    // An empty list is stored as "" rather than "[]", so
                                                    // a record with no errors keeps an empty
                                                    // LocalStatus.
                                                    if (_LocalStatusModelList == null || _LocalStatusModelList.Count == 0)
                                                    {
                                                        _Model.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        _Model.LocalStatus = JsonHelper.SerializeObject(_LocalStatusModelList);
                                                    }

                                                    #endregion

                                                    #region 修改对应的值

                                                    if (_Model.Tag == ETagType.Default)
                                                    {
                                                        _Model.Tag = ETagType.Update;
                                                    }

                                                    // A null column skips assignment. An empty string
                                                    // reaches the switch, matches no case and changes
                                                    // nothing.
                                                    if (aColumn != null)
                                                    {
                                                        switch (aColumn)
                                                        {
                                                            case nameof(MSeniorSupremeGoods.Title): _Model.Title = aData; break;
                                                            case nameof(MSeniorSupremeGoods.DescText): _Model.DescText = aData; break;
                                                            case nameof(MSeniorSupremeGoods.TargetUrl): _Model.TargetUrl = aData; break;
                                                            case nameof(MSeniorSupremeGoods.ShowUrl): _Model.ShowUrl = aData; break;
                                                            case nameof(MSeniorSupremeGoods.PicTitle1): _Model.PicTitle1 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.PicTitle2): _Model.PicTitle2 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.PicTitle3): _Model.PicTitle3 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.ProTitle1): _Model.ProTitle1 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.ProPrice1): _Model.ProPrice1 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.ProUrl1): _Model.ProUrl1 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.ProTitle2): _Model.ProTitle2 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.ProPrice2): _Model.ProPrice2 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.ProUrl2): _Model.ProUrl2 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.CheckMore): _Model.CheckMore = aData; break;
                                                            case nameof(MSeniorSupremeGoods.PicImg1): _Model.PicImg1 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.PicImg2): _Model.PicImg2 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.PicImg3): _Model.PicImg3 = aData; break;
                                                            case nameof(MSeniorSupremeGoods.PicImg4): _Model.PicImg4 = aData; break;
                                                        }
                                                    }

                                                    #endregion

                                                    #region 重新组装Model为内存状态

                                                    //最后修改时间
                                                    _Model.LastUpdateTime = _UpdateTime;

                                                    #endregion

                                                    #region 修改数据库

                                                    DAL.SetParameter(_sqluprog, MSeniorSupremeGoods.UUID.ColumnName, _Model.UUID);
                                                    DAL.SetParameter(_sqluprog, _Model, _UpdateColumns2);
                                                    DAL.ExecuteNonQuery(_sqluprog);
                                                    //修改DefaultTag
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        DAL.SetParameter(_defaultTagComm, MSeniorSupremeGoods.UUID.ColumnName, _Model.UUID);
                                                        DAL.ExecuteNonQuery(_defaultTagComm);
                                                    }

                                                    #endregion

                                                    // The group is recorded so its tree node is marked
                                                    // as edited.
                                                    _TreeStatus.Add(EDataType.SeniorSupremeGoods, _Model.GroupUUID);

                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is logged and the other tasks are stopped. Changes already
                            // written by any chunk are not rolled back.
                            PreviewGvc.App.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
                }
                Task.WaitAll(taskList);
            });


            #endregion
        }
#endif
    }
}
