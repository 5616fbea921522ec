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
    /// 批量添加
    /// </summary>
    public partial class BSeniorSupremeGoods
    {
#if SUPREMEGOODS_CHANNEL_DEFAULTURL
        // BatchImpDefault rests on what no part holds: the account channel DBKey.Common_ChannelID, the
        // default-address format EditorConfig.DefaultUrl, the column group MSeniorSupremeGoods.DefaultUrl
        // and the change check CheckEdit(model, columns, null).
        /// <summary>
        /// 默认地址
        /// </summary>
        public void BatchImpDefault(TaskCommand aCommand, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus)
        {
            // Shared stop flag. A failure in one chunk makes chunks that have not yet started
            // return immediately.
            bool _TaskResult = true;
            //查询条件
            SqlColumn[] _SelectColumn =
            {
                nameof(MSeniorSupremeGoods.UUID),
                nameof(MSeniorSupremeGoods.Tag),
                nameof(MSeniorSupremeGoods.LocalStatus),
                nameof(MSeniorSupremeGoods.GroupUUID),
                nameof(MSeniorSupremeGoods.TargetUrl),
                nameof(MSeniorSupremeGoods.ShowUrl),
                nameof(MSeniorSupremeGoods.ProUrl1),
                nameof(MSeniorSupremeGoods.ProUrl2),
            };
            //修改的字段
            string[] _UpdateColumn =
            {
                nameof(MSeniorSupremeGoods.Tag),
                nameof(MSeniorSupremeGoods.LocalStatus),
                nameof(MSeniorSupremeGoods.LastUpdateTime),
                nameof(MSeniorSupremeGoods.TargetUrl),
                nameof(MSeniorSupremeGoods.ProUrl1),
                nameof(MSeniorSupremeGoods.ProUrl2),
            };

            //其它参数
            string _DefaultUrl = string.Format(EditorConfig.DefaultUrl, aKey.Common_ChannelID);

            // Only the link columns listed under DefaultUrl are checked for edits and
            // re-validated.
            List<string> _ValidColumns = MSeniorSupremeGoods.DefaultUrl.TColumns.Map(e => e.ColumnName);
            DateTime _UpdateTime = DateTime.Now;

            Int32 _TaskCurrentCount = 0;
            Int32 _TaskTotalCount = GetCount(_DBHelper.Conn, null);

            // With no records there is nothing to fill, so the job returns without reporting any
            // progress.
            if (_TaskTotalCount == 0)
            {
                return;
            }

            // Same chunked parallel pattern as the other batch jobs. This loop has no per-row
            // cancel check, so a chunk that has started always finishes its rows.
            GetUUIDListSkipTake(_DBHelper.Conn, 500000, (xxx, taskUuids) =>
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
                            if (aCommand.IsCancel == true)
                            {
                                return;
                            }
                            //创建参数
                            List<SqlWhere> _SqlWhereList = new List<SqlWhere>();
                            //添加条件
                            SqlWhere _SqlWhere = DAL.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorSupremeGoods.UUID), taskUuid);
                            _SqlWhereList.Add(_SqlWhere);

                            //查询数据库
                            using (DbCommand _SelectCommand = DAL.GetSelectCommand(_DBHelper.Conn, _SqlWhereList, null, null, _SelectColumn))
                            {
                                using (DbCommand _sqluprog = DAL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                                {
                                    using (DbCommand _defaultTagComm = DAL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                    {
                                        using (DbDataReader _DataReader = DAL.ExecuteReader(_SelectCommand))
                                        {
                                            if (_DataReader != null)
                                            {
                                                while (_DataReader.Read())
                                                {
                                                    //内存中model
                                                    MSeniorSupremeGoods _Model = new MSeniorSupremeGoods();
                                                    //读数据 -> Model
                                                    BSeniorSupremeGoods.ReaderToModel(_DataReader, _Model, _SelectColumn);

                                                    #region 重新组装Model为内存状态

                                                    // Only empty links are filled. ShowUrl is read but
                                                    // never defaulted, and it is not among the columns
                                                    // written back.
                                                    if (string.IsNullOrEmpty(_Model.TargetUrl))
                                                    {
                                                        _Model.TargetUrl = _DefaultUrl;
                                                    }
                                                    if (string.IsNullOrEmpty(_Model.ProUrl1))
                                                    {
                                                        _Model.ProUrl1 = _DefaultUrl;
                                                    }
                                                    if (string.IsNullOrEmpty(_Model.ProUrl2))
                                                    {
                                                        _Model.ProUrl2 = _DefaultUrl;
                                                    }

                                                    #endregion

                                                    #region 判断是否需要修改

                                                    // Records that CheckEdit reports as unchanged are
                                                    // skipped without a write. They still count toward
                                                    // progress, so the bar reaches the total.
                                                    bool _OldIsEdit = BSeniorSupremeGoods.CheckEdit(_Model, _ValidColumns, null);
                                                    if (_OldIsEdit == false)
                                                    {
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                        continue;
                                                    }

                                                    #endregion

                                                    #region 验证完整性

                                                    // Validation runs only over the link columns, so the
                                                    // new errors cover only those fields.
                                                    List<ValidResult> _Valid = BSeniorSupremeGoods.ToValid(aKey, _Model, _ValidColumns, true);

                                                    #endregion

                                                    #region 添加到本地状态

                                                    List<LocalStatusModel> _LocalStatusModelList = null;

                                                    //转换为状态
                                                    if (_Valid != null && _Valid.Count > 0)
                                                    {
                                                        _LocalStatusModelList = new List<LocalStatusModel>();
                                                        foreach (var _Item in _Valid)
                                                        {
                                                            LocalStatusModel _StatusModel = new LocalStatusModel();
                                                            _StatusModel.ColumnName = _Item.ColumnName;
                                                            _StatusModel.ErrorCode = _Item.ErrorCode;
                                                            _LocalStatusModelList.Add(_StatusModel);
                                                        }
                                                    }
                                                    //取出现有的状态
                                                    List<LocalStatusModel> _ItemLocalStatusModelList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus)
                                                        ?? new List<LocalStatusModel>();

                                                    //注意要清除掉所有相关状态
                                                    _ItemLocalStatusModelList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));

                                                    if (_LocalStatusModelList != null && _LocalStatusModelList.Count > 0)
                                                    {
                                                        //添加到错误列表
                                                        _ItemLocalStatusModelList.AddRange(_LocalStatusModelList);
                                                    }


                                                    // An empty list is stored as "" so that records
                                                    // without errors keep an empty LocalStatus.
                                                    if (_ItemLocalStatusModelList == null || _ItemLocalStatusModelList.Count == 0)
                                                    {
                                                        _Model.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        _Model.LocalStatus = JsonHelper.SerializeObject(_ItemLocalStatusModelList);
                                                    }

                                                    #endregion

                                                    #region 修改对应的值

                                                    if (_Model.Tag == ETagType.Default)
                                                    {
                                                        _Model.Tag = ETagType.Update;
                                                    }

                                                    //最后修改时间
                                                    _Model.LastUpdateTime = _UpdateTime;

                                                    #endregion

                                                    #region 修改数据库

                                                    // The UUID parameter selects the target row, and the
                                                    // model supplies the values for the listed update
                                                    // columns.
                                                    DAL.SetParameter(_sqluprog, nameof(MSeniorSupremeGoods.UUID), _Model.UUID);
                                                    DAL.SetParameter(_sqluprog, _Model, _UpdateColumn);
                                                    DAL.ExecuteNonQuery(_sqluprog);
                                                    //修改DefaultTag
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        // The DefaultTag update runs only when tag checking
                                                        // is enabled, and always after the main row update.
                                                        DAL.SetParameter(_defaultTagComm, nameof(MSeniorSupremeGoods.UUID), _Model.UUID);
                                                        DAL.ExecuteNonQuery(_defaultTagComm);
                                                    }

                                                    #endregion

                                                    //父节点状态
                                                    _TreeStatus.Add(EDataType.SeniorSupremeGoods, _Model.GroupUUID);

                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is logged and the flag is cleared, so any chunk that has
                            // not yet started returns at its first check.
                            App.Logging.LogContext.GetLogger().Print.Error("", ex);
                            _TaskResult = false;
                        }
                    });
                }
                // This waits for all chunks in this batch before the next batch of UUID lists is
                // delivered.
                Task.WaitAll(taskList);
            });
        }
#endif

        /// <summary>
        /// 输出结果
        /// </summary>
        public void BatchImpValid(TaskCommand aCommand, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus)
        {
            // Shared failure flag. It is checked when a chunk starts and after each row is
            // written.
            bool _TaskResult = true;
            //查询条件
            SqlColumn[] _SelectColumn =
            {
                nameof(MSeniorSupremeGoods.UUID),
                nameof(MSeniorSupremeGoods.Tag),
                nameof(MSeniorSupremeGoods.LocalStatus),
                nameof(MSeniorSupremeGoods.GroupUUID),
                nameof(MSeniorSupremeGoods.Title),
                nameof(MSeniorSupremeGoods.DescText),
                nameof(MSeniorSupremeGoods.TargetUrl),
                nameof(MSeniorSupremeGoods.ShowUrl),
                nameof(MSeniorSupremeGoods.PicTitle1),
                nameof(MSeniorSupremeGoods.PicTitle2),
                nameof(MSeniorSupremeGoods.PicTitle3),
                nameof(MSeniorSupremeGoods.ProTitle1),
                nameof(MSeniorSupremeGoods.ProPrice1),
                nameof(MSeniorSupremeGoods.ProUrl1),
                nameof(MSeniorSupremeGoods.ProTitle2),
                nameof(MSeniorSupremeGoods.ProPrice2),
                nameof(MSeniorSupremeGoods.ProUrl2),
                nameof(MSeniorSupremeGoods.CheckMore),
                nameof(MSeniorSupremeGoods.PicImg1),
                nameof(MSeniorSupremeGoods.PicImg2),
                nameof(MSeniorSupremeGoods.PicImg3),
                nameof(MSeniorSupremeGoods.PicImg4),
            };
            //修改的字段
            string[] _UpdateColumn =
            {
                nameof(MSeniorSupremeGoods.Tag),
                nameof(MSeniorSupremeGoods.LocalStatus),
                nameof(MSeniorSupremeGoods.LastUpdateTime),
            };
            // Validation runs over every column listed in Valid. Every field that is checked is
            // included in the select list above.
            List<string> _ValidColumns = new List<string>(_WordColumns.Keys);
            DateTime _UpdateTime = DateTime.Now;

            Int32 _TaskCurrentCount = 0;
            Int32 _TaskTotalCount = GetCount(_DBHelper.Conn, null);
            // With no records there is nothing to validate, so the job returns without reporting
            // any progress.
            if (_TaskTotalCount == 0)
            {
                return;
            }

            GetUUIDListSkipTake(_DBHelper.Conn, 500000, (xxx, taskUuids) =>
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
                            if (aCommand.IsCancel == true)
                            {
                                return;
                            }
                            //创建参数
                            List<SqlWhere> _SqlWhereList = new List<SqlWhere>();
                            //添加条件
                            SqlWhere _SqlWhere = DAL.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorSupremeGoods.UUID), taskUuid);
                            _SqlWhereList.Add(_SqlWhere);

                            //查询数据库
                            using (DbCommand _SelectCommand = DAL.GetSelectCommand(_DBHelper.Conn, _SqlWhereList, null, null, _SelectColumn))
                            {
                                using (DbCommand _sqluprog = DAL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                                {
                                    using (DbCommand _defaultTagComm = DAL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                    {
                                        using (DbDataReader _DataReader = DAL.ExecuteReader(_SelectCommand))
                                        {
                                            if (_DataReader != null)
                                            {
                                                while (_DataReader.Read())
                                                {
                                                    //内存中model
                                                    MSeniorSupremeGoods _Model = new MSeniorSupremeGoods();
                                                    //读数据 -> Model
                                                    BSeniorSupremeGoods.ReaderToModel(_DataReader, _Model, _SelectColumn);

                                                    //验证完整性
                                                    List<ValidResult> _Valid = BSeniorSupremeGoods.ToValid(aKey, _Model, _ValidColumns, true);

                                                    #region 添加到本地状态

                                                    List<LocalStatusModel> _LocalStatusModelList = null;

                                                    //转换为状态
                                                    if (_Valid != null && _Valid.Count > 0)
                                                    {
                                                        _LocalStatusModelList = new List<LocalStatusModel>();
                                                        foreach (var _Item in _Valid)
                                                        {
                                                            LocalStatusModel _StatusModel = new LocalStatusModel();
                                                            _StatusModel.ColumnName = _Item.ColumnName;
                                                            _StatusModel.ErrorCode = _Item.ErrorCode;
                                                            _LocalStatusModelList.Add(_StatusModel);
                                                        }
                                                    }
                                                    //取出现有的状态
                                                    List<LocalStatusModel> _ItemLocalStatusModelList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus)
                                                        ?? new List<LocalStatusModel>();

                                                    //优化：删除已经存的相关status 从已有的内存中移除，重复添加相关格式
                                                    _ItemLocalStatusModelList.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));

                                                    if (_LocalStatusModelList != null && _LocalStatusModelList.Count > 0)
                                                    {
                                                        //添加到错误列表
                                                        _ItemLocalStatusModelList.AddRange(_LocalStatusModelList);
                                                    }


                                                    // "" is stored when no errors remain, matching the
                                                    // other batch jobs.
                                                    if (_ItemLocalStatusModelList == null || _ItemLocalStatusModelList.Count == 0)
                                                    {
                                                        _Model.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        _Model.LocalStatus = JsonHelper.SerializeObject(_ItemLocalStatusModelList);
                                                    }

                                                    #endregion

                                                    #region 修改对应的值

                                                    if (_Model.Tag == ETagType.Default)
                                                    {
                                                        _Model.Tag = ETagType.Update;
                                                    }

                                                    #endregion

                                                    #region 重新组装Model为内存状态

                                                    //最后修改时间
                                                    _Model.LastUpdateTime = _UpdateTime;

                                                    #endregion

                                                    #region 修改数据库

                                                    DAL.SetParameter(_sqluprog, nameof(MSeniorSupremeGoods.UUID), _Model.UUID);
                                                    DAL.SetParameter(_sqluprog, _Model, _UpdateColumn);
                                                    DAL.ExecuteNonQuery(_sqluprog);
                                                    //修改DefaultTag
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        DAL.SetParameter(_defaultTagComm, nameof(MSeniorSupremeGoods.UUID), _Model.UUID);
                                                        DAL.ExecuteNonQuery(_defaultTagComm);
                                                    }

                                                    #endregion

                                                    // The group is recorded so its tree node is marked
                                                    // as edited.
                                                    _TreeStatus.Add(EDataType.SeniorSupremeGoods, _Model.GroupUUID);

                                                    // This is checked after the row is already written,
                                                    // so the row that sees the failure is saved but not
                                                    // counted in progress.
                                                    if (_TaskResult == false)
                                                    {
                                                        return;
                                                    }

                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is logged and the flag is cleared, which stops the other
                            // chunks at their next check.
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
                }
                Task.WaitAll(taskList);
            });
        }
    }
}
