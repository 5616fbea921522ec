/*
 * Adds a configured parameter to the TargetUrl of every senior panorama row in a single database
 * transaction. For each row whose URL changes, it validates the row, moves it from the Default tag
 * to Update, timestamps it, writes it back and records its group for the tree edit status.
 * CheckPara streams rows through a reader and hands each one to Replace. It then commits the
 * database and the tree status only if the run was not cancelled. UpdateTrackPara applies local
 * and tracking parameters to one model, and the static constructor sets the shared iDao used by
 * every method here.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Bll.Validate.Template;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.BLL.Factory;
using Pro.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Collections.Concurrent;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorPanorama
    {
        #region 检测参数替换

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction is opened before the try, so every exit reaches the finally block
            // that releases the writer and reports progress, including the early cancel returns.
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return;

                // Only these four columns are read into the model by ReaderToModel, so they are
                // the only model values that are filled for each row.
                SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = nameof(JW_SeniorPanorama.UUID), TableName = JW_SeniorPanorama.TableName }, new SqlColumn() { ColumnName = nameof(JW_SeniorPanorama.GroupUUID), TableName = JW_SeniorPanorama.TableName }, new SqlColumn() { ColumnName = nameof(JW_SeniorPanorama.TargetUrl), TableName = JW_SeniorPanorama.TableName }, new SqlColumn() { ColumnName = nameof(JW_SeniorPanorama.Tag), TableName = JW_SeniorPanorama.TableName } };
                // LastUpdateTime is written but not selected; it is set in the loop before the row
                // is written.
                string[] _UpdateColumns = new string[] { nameof(JW_SeniorPanorama.TargetUrl), nameof(JW_SeniorPanorama.GroupUUID), nameof(JW_SeniorPanorama.Tag), nameof(JW_SeniorPanorama.LastUpdateTime) };

                // Replace acts only on names it has a case for, and here only TargetUrl is passed.
                List<string> aCol = new List<string>() { nameof(JW_SeniorPanorama.TargetUrl) };
                DateTime _UpdateTime = DateTime.Now;
                bool _TaskResult = true;

                var aTask = DafaultValueConfig.DefaultXLPara;
                // The configured template is filled with the database key's Key value as its first
                // placeholder, so the parameter differs for each database.
                string aRepacePara = string.Format(aTask, aKey.Key);
                if (aComm.IsCancel) return;

                // The three commands are built once and reused for every row, with only their
                // parameter values changing inside the loop.
                using (DbCommand aSelectCmd = iDao.GetSelectCommand(_DBHelper.Conn, null, null, null, _SelectColumns))
                {
                    using (DbCommand aUpdateCmd = iDao.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    {
                        using (DbCommand aUpdateTagCmd = iDao.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader aReader = iDao.ExecuteReader(aSelectCmd))
                            {
                                if (aReader != null)
                                {
                                    while (aReader.Read())
                                    {
                                        if (!_TaskResult) break;
                                        // On cancel the flag is cleared and the loop stops, which
                                        // leads to the rollback after the reader closes.
                                        if (aComm.IsCancel) { _TaskResult = false; break; }

                                        MSeniorPanorama aModel = new MSeniorPanorama();
                                        ReaderToModel(aReader, aModel, _SelectColumns);
                                        // Rows whose URL was not changed, or whose replacement
                                        // threw, are skipped entirely: they get no write, tag
                                        // change or tree status entry.
                                        bool aResult = Replace(aModel, aRepacePara, aCol);
                                        if (aResult)
                                        {
                                            List<ValidResult> aVRList = ToValid(aKey, aModel);
                                            List<LocalStatusModel> aLSM = null;
                                            if (aVRList != null && aVRList.Count > 0)
                                            {
                                                aLSM = new List<LocalStatusModel>();
                                                foreach (ValidResult aVR in aVRList)
                                                {
                                                    LocalStatusModel aLSM1 = new LocalStatusModel();
                                                    aLSM1.ColumnName = aVR.ColumnName;
                                                    aLSM1.ErrorCode = aVR.ErrorCode;
                                                    aLSM.Add(aLSM1);
                                                }
                                            }

                                            // Only items in the Default state move to Update; any
                                            // other tag is kept as it is.
                                            if (aModel.Tag == ETagType.Default)
                                            {
                                                aModel.Tag = ETagType.Update;
                                            }

                                            // Every row changed in one run gets the same
                                            // timestamp, taken once before the reader opens.
                                            aModel.LastUpdateTime = _UpdateTime;

                                            // The UUID is set on its own because it is the row key
                                            // and not one of the update columns.
                                            iDao.SetParameter(aUpdateCmd, nameof(JW_SeniorPanorama.UUID), aModel.UUID);

                                            iDao.SetParameter(aUpdateCmd, aModel, _UpdateColumns);
                                            iDao.ExecuteNonQuery(aUpdateCmd);

                                            // The default-tag command runs only when
                                            // IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iDao.SetParameter(aUpdateTagCmd, nameof(JW_SeniorPanorama.UUID), aModel.UUID);
                                                iDao.ExecuteNonQuery(aUpdateTagCmd);
                                            }

                                            _TreeStatus.Add(EDataType.SeniorPanorama, aModel.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A cancel that arrives after the last row still discards all row updates.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return;
                }

                // The database is committed before the tree status, so the tree status is
                // committed only after the row changes are saved.
                _DBHelper.Commit();
                _TreeStatus.Commit();
            }
            catch (Exception exc)
            {
                // Errors are logged and not rethrown, so the caller only sees the progress report
                // from the finally block.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("检测参数替换出错", exc);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
                // Progress is reported on every path, including cancel and failure.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
            }
        }

        /// <summary>
        /// Returns true if at least one listed column was changed. For example, with only TargetUrl
        /// in the list and an AddUrlParameter result whose Result is false, it returns false and
        /// the model is left as it was. An exception is logged and also gives false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool Replace(MSeniorPanorama aModel, string aRepacePara, List<string> aColumns)
        {
            try
            {
                bool result = false;

                foreach (string aC in aColumns)
                {
                    switch (aC)
                    {
                        case nameof(JW_SeniorPanorama.TargetUrl):
                            URLEditResult aResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.TargetUrl, aRepacePara);
                            if (aResult.Result)
                            {
                                aModel.TargetUrl = aResult.NewValue;
                                result = true;
                            }
                            break;
                    }
                }

                return result;
            }
            catch (Exception exc)
            {
                App.Logging.LogContext.GetLogger().Print.Error("参数替换出错", exc);
                return false;
            }
        }

        #endregion

        #region 任务数据处理

        /// <summary>
        /// A null model is ignored. LocalPara always runs for the given columns, while TrackPara
        /// runs only when IsConv is true. Errors are logged and not rethrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MSeniorPanorama aModel, List<string> aColumns, string aPCPara)
        {
            try
            {
                if (aModel == null) return;

                LocalPara(aModel, aColumns);
                if (!EditorConfig.IsConv) return;

                TrackPara(aModel, aColumns, aPCPara);
            }
            catch (Exception exc)
            {
                App.Logging.LogContext.GetLogger().Print.Error("跟踪报表生成参数出错", exc);
            }
        }

        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static BSeniorPanorama()
        {
            // Runs once, before any static member of the class is used, so every method here gets
            // an assigned iDao.
            iDao = Editor.BLL.Factory.DalFactory.EditorDB.SeniorPanorama;
        }
    }
}
