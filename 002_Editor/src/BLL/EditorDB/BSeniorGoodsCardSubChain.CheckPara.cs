/*
 * Scans every SeniorGoodsCardSubChain row for the database key, appends a tracking parameter built
 * from that key to its three URL columns, and writes back only the rows whose URLs changed, all
 * inside one transaction. CheckPara drives the loop: it reads each row into a model, lets
 * EditTrackParamstr edit it in memory, and then the local CheckValid step validates the row,
 * adjusts its tag, updates it and records its group in a tree-status collector. The database
 * transaction is committed before the tree status, and only when the task was not cancelled.
 * UpdateTrackPara is a separate entry point: it removes tracking parameters from chosen columns
 * and re-adds them only when URL conversion is on.
 */
using Editor.BLL.Factory;
using Editor.BLL.Validate.Template;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        /// <summary>
        /// Sets the shared data-access object before any static member of the class runs, so iDal
        /// is ready when CheckPara builds its commands.
        /// </summary>
        static BSeniorGoodsCardSubChain()
        {
            iDal = DalFactory.EditorDB.SeniorGoodsCardSubChain;
        }

        /// <summary>
        /// 校验字段
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The transaction opens before any command is created, so every row update below is
            // committed or rolled back as one unit.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            // Collects the group UUIDs of changed rows; they take effect only through the Commit
            // call after the database commit.
            var _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // Cancelling before any work returns straight away without Commit or Rollback; the
                // finally block still releases the writer and reports progress.
                if (aComm.IsCancel)
                {
                    return;
                }

                //表
                #region 定义
                var _SelectColumns = new SqlColumn[]
                {
                     new SqlColumn()
                     {
                          // Only these six columns are loaded into the model; LastUpdateTime is
                          // absent because it is set from _UpdateTime just before each update.
                          ColumnName = nameof(JW_SeniorGoodsCardSubChain.UUID),
                          TableName = JW_SeniorGoodsCardSubChain.TableName
                     },
                     new SqlColumn()
                     {
                          ColumnName = nameof(JW_SeniorGoodsCardSubChain.Tag),
                          TableName = JW_SeniorGoodsCardSubChain.TableName
                     },
                     new SqlColumn()
                     {
                          ColumnName = nameof(JW_SeniorGoodsCardSubChain.TargetUrl),
                          TableName = JW_SeniorGoodsCardSubChain.TableName
                     },
                          new SqlColumn()
                     {
                       ColumnName = nameof(JW_SeniorGoodsCardSubChain.ProUrl1),
                         TableName = JW_SeniorGoodsCardSubChain.TableName
                     },
                               new SqlColumn()
                     {
                       ColumnName =nameof(JW_SeniorGoodsCardSubChain.ProUrl2),
                         TableName = JW_SeniorGoodsCardSubChain.TableName
                     },
                     new SqlColumn()
                     {
                          ColumnName = nameof(JW_SeniorGoodsCardSubChain.GroupUUID),
                          TableName = JW_SeniorGoodsCardSubChain.TableName
                     },
                 };

                // A changed row writes all of these columns back, including URLs that
                // EditTrackParamstr left untouched, which keep the values just read.
                var _UpdateColumns = new string[]
                {
                    nameof(JW_SeniorGoodsCardSubChain.TargetUrl),
                          nameof(JW_SeniorGoodsCardSubChain.ProUrl1),
                                 nameof(JW_SeniorGoodsCardSubChain.ProUrl2),
                    nameof(JW_SeniorGoodsCardSubChain.Tag),
                    nameof(JW_SeniorGoodsCardSubChain.GroupUUID),
                    nameof(JW_SeniorGoodsCardSubChain.LastUpdateTime),
                };

                // The URL columns handed to EditTrackParamstr; any name it does not match falls to
                // its default branch and is skipped.
                var _Where = new List<string>()
                {
                    nameof(JW_SeniorGoodsCardSubChain.TargetUrl),
                    nameof(JW_SeniorGoodsCardSubChain.ProUrl1),
                    nameof(JW_SeniorGoodsCardSubChain.ProUrl2),
                };
                #endregion

                // Taken once, so every row updated in this scan gets the same LastUpdateTime.
                var _UpdateTime = DateTime.Now;
                var _TaskResult = true;

                //配置
                var sourceNumber = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                if (aComm.IsCancel)
                {
                    return;
                }

                // The update and default-tag commands are built once and reused for each row by
                // resetting their parameters, while the reader stays open on the same connection.
                using (var _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, null, null, null, _SelectColumns))
                using (var _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                using (var _DefaultTagCommand = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (var _DataReader = iDal.ExecuteReader(_SelectCommand))
                {
                    // A null reader processes no rows and falls through to the commit below.
                    if (_DataReader != null)
                    {
                        while (_DataReader.Read())
                        {
                            if (!_TaskResult)
                            {
                                return;
                            }
                            // Cancelling mid-scan returns before Commit is reached, so updates
                            // already made in this run are not committed by this method.
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            var _SeniorGoodsCardSubChainModel = new MSeniorGoodsCardSubChain();
                            // Fills the new model from the current row using the same column list
                            // the select was built with.
                            ReaderToModel(_DataReader, _SeniorGoodsCardSubChainModel, _SelectColumns);

                            //校验sourceNumber
                            var _ChangeFlag = EditTrackParamstr(_SeniorGoodsCardSubChainModel, sourceNumber, _Where);//标记改变,是否更新对应的数据

                            //保存校验报告
                            void CheckValid()
                            {
                                // Validation runs on the model after its URLs were edited.
                                var validResult = ToValid(aKey, _SeniorGoodsCardSubChainModel);
                                List<LocalStatusModel> _ValidStatus = null;
                                if (validResult != null && validResult.Count > 0)
                                {
                                    _ValidStatus = new List<LocalStatusModel>();
                                    foreach (var item in validResult)
                                    {
                                        var _LocationStatus = new LocalStatusModel();
                                        _LocationStatus.ColumnName = item.ColumnName;
                                        _LocationStatus.ErrorCode = item.ErrorCode;
                                        _ValidStatus.Add(_LocationStatus);
                                    }
                                }
                                //保存
                                if (_SeniorGoodsCardSubChainModel.Tag == ETagType.Default)
                                {
                                    // Only a Default tag is changed to Update; any other tag is
                                    // kept as read.
                                    _SeniorGoodsCardSubChainModel.Tag = ETagType.Update;
                                }
                                _SeniorGoodsCardSubChainModel.LastUpdateTime = _UpdateTime;
                                // The UUID parameter picks the row to update; the next call fills
                                // the values of every update column from the model.
                                iDal.SetParameter(_UpdateCommand, nameof(JW_SeniorGoodsCardSubChain.UUID), _SeniorGoodsCardSubChainModel.UUID);
                                iDal.SetParameter(_UpdateCommand, _SeniorGoodsCardSubChainModel, _UpdateColumns);
                                iDal.ExecuteNonQuery(_UpdateCommand);
                                //去除整行标红
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    // Runs only when IgnoreTagCheck is 0, on the same UUID, after
                                    // the update above.
                                    iDal.SetParameter(_DefaultTagCommand, nameof(JW_SeniorGoodsCardSubChain.UUID), _SeniorGoodsCardSubChainModel.UUID);
                                    iDal.ExecuteNonQuery(_DefaultTagCommand);
                                }
                                // Queues the row's GroupUUID once per changed row, so several rows
                                // of one group add it several times.
                                _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _SeniorGoodsCardSubChainModel.GroupUUID);

                            }

                            // Rows with no URL edit are neither validated nor written, so they
                            // keep their tag and LastUpdateTime.
                            if (_ChangeFlag)
                            {
                                //保存修改的
                                CheckValid();
                            }
                        }
                    }
                }
                // Rollback discards every row update from this scan; on the other path the tree
                // status is committed only after the database commit returns.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return;
                }
                else
                {
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                }


                return;
            }
            catch (Exception ex)
            {
                //程序出错
                _DBHelper.Rollback();
                // An error on any row ends the whole scan: the transaction is rolled back and the
                // exception is logged, not rethrown.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                // Runs on every exit path, including the cancel returns, so the writer is released
                // and progress is reported with aCurrentCount even after a failure.
                _DBHelper.ReleaseWriter();
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }


        #region 设置跟踪参数


        /// <summary>
        /// 替换更新跟踪参数(更新数据使用)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MSeniorGoodsCardSubChain aModel, List<string> aColumns, string aPCPara)
        {
            // Exceptions are logged and swallowed, so a failure can leave the model with
            // parameters removed but not re-added.
            try
            {
                // A null model is ignored without logging.
                if (aModel == null)
                {
                    return;
                }

                //1.先是去P(统一处理)
                RemoveTrackParaFromColumns(aModel, aColumns);

                //是否转换地址(如果是投放模式,不处理)
                if (EditorConfig.IsConv == false)
                {
                    // When IsConv is false the method stops here, so the parameters stay removed
                    // and nothing is re-added.
                    return;
                }

                //2.选择更改的列
                AddTrackParaToColumns(aModel, aColumns, aPCPara);



            }

            catch (Exception ex)
            {
                //程序出错
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 内部方法





        /// <summary> 
        /// 替换跟踪参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool EditTrackParamstr(MSeniorGoodsCardSubChain aModel, string SourceNumber, List<string> aColumns)
        {
            try
            {
                // Becomes true once any column is edited; for example, if only ProUrl1 accepts the
                // parameter, TargetUrl and ProUrl2 keep their values and the method still returns
                // true.
                bool editFlag = false;

                foreach (var column in aColumns)
                {
                    switch (column)
                    {

                        case nameof(JW_SeniorGoodsCardSubChain.TargetUrl):
                            {
                                //1.TargetUrl
                                var editResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.TargetUrl, SourceNumber);
                                // A failed edit leaves this column unchanged; continue moves on to
                                // the next column in the foreach loop.
                                if (editResult.Result == false)
                                {
                                    continue;
                                }
                                aModel.TargetUrl = editResult.NewValue;
                                editFlag = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSubChain.ProUrl1):
                            {
                                //2.ProUrl1
                                var editResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.ProUrl1, SourceNumber);
                                if (editResult.Result == false)
                                {
                                    continue;
                                }
                                aModel.ProUrl1 = editResult.NewValue;
                                editFlag = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSubChain.ProUrl2):
                            {
                                //3.ProUrl2
                                var editResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.ProUrl2, SourceNumber);
                                if (editResult.Result == false)
                                {
                                    continue;
                                }
                                aModel.ProUrl2 = editResult.NewValue;
                                editFlag = true;
                            }
                            break;
                        // Column names outside the three URL columns are ignored and do not set
                        // the flag.
                        default:
                            break;
                    }



                }
                return editFlag;
            }
            catch (Exception ex)
            {
                //程序出错
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // After an exception the result is false even if earlier columns were already
                // rewritten in the model, so CheckPara does not save that row.
                return false;
            }


        }
        #endregion
    }
}
