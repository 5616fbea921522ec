/*
 * Zips the database file named by a task command and uploads it as a backup, reporting progress to
 * that command along the way. Export closes the open connection, waits until the file is free,
 * compresses it, then sends it with a version record through the file service. ReportProgress and
 * OnTimerCallback share the completed and total counters. Before each long step a timer bumps both
 * counters on every tick, so the bar keeps moving; the timer is disposed when the step ends.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Privonex.MainSDK.V2.MyModels.File;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Pro.Common;

namespace Editor.BLL.ImportExport.Export
{
    public class UploadBakExport
    {
        private TaskCommand m_Command;
        private DBKey m_dbKey;
        /// <summary>
        /// Sent as the description of the uploaded record.
        /// </summary>
        private string desc;
        private FileService m_fileService = new FileService();
        //定时器
        private Timer m_timer;
        //定时执行时间单位:ms
        private int m_timercount = 3000;
        /// <summary>
        /// 备份过程默认3
        /// </summary>
        private int m_ProcessCount = 3;
        /// <summary>
        /// 已完成个数
        /// </summary>
        private int m_CompleteCount = 0;

        public UploadBakExport(TaskCommand aComm, DBKey aKey, string aName)
        {
            this.m_dbKey = aKey;
            this.m_Command = aComm;
            this.desc = aName;
        }

        public bool Export()
        {
            try
            {
                // The path comes from the command's key, while the connection is closed by
                // m_dbKey.
                string path = Editor.DalSQLite.Manager.DBFileManager.GetDatabasePath(m_Command.Key);
                // Closes this program's own connection so the file can be zipped.
                if (DalFactory.DBManager.DBConn.GetConn(this.m_dbKey).State == ConnectionState.Open)
                {
                    DalFactory.DBManager.DBConn.CloseConn(this.m_dbKey);
                }
                if (File.Exists(path))
                {
                    bool isBusy = false;
                    // Waits one second, then checks up to three times, one second apart, before
                    // giving up.
                    Thread.Sleep(1000);
                    for (int i = 0; i < 3; i++)
                    {
                        isBusy = FileHelper.IsFaileInUse(path);
                        if (!isBusy)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                        // Each retry adds one to both totals, so the three fixed steps still fill
                        // the bar.
                        Pro.Common.MyTools.CountIncrement(ref this.m_ProcessCount);
                        ReportProgress(false);
                    }
                    // Counts the file check as the first completed step; with no retries this
                    // reports 1/3.
                    ReportProgress(false);
                    if(isBusy)
                    {
                        LogContext.GetLogger().Print.Error("其它程序占用文件，请稍后上传！");
                        return false;
                    }

                    // Replace changes every ".db" in the path, not only the extension.
                    string tempFilePath = path.Replace(".db", ".zip");
                    List<string> filelist = new List<string>();
                    filelist.Add(path);
                   
                    // The timer runs during compression; one tick then the step's end gives 2/4
                    // then 3/4.
                    ReportProgress(true);
                    MyCompression.MakeZipFileTest(filelist.ToArray(), tempFilePath, 6, string.Empty, m_Command.Key.GetName());
                    ReportProgress(false);
                    //文件上传

                    //更新版本信息
                    FileSoftData_SetReq arg = new FileSoftData_SetReq
                    {
                        accid = MyConvert.ToLong(m_dbKey.Key),
                        proid = Editor.Domain.Config.EditorConfig.ProductType,
                        dc = desc,
                        ft = EFileYunType.desktop_office365_data,
                        pf = (Jw.Common.EPlatform)(EApiPlat)EApiPlat.PC,
                    };
                    FileInfo file = new FileInfo(tempFilePath);
                    ReportProgress(true);
                    var ret = this.m_fileService.putSoftData(args: arg, file: file);
                    ReportProgress(false);
                    // Only a Success status counts; any other status returns false without
                    // logging.
                    if (ret.status == ResutStatus.Success)
                    {
                        return true;
                    }
                    return false;
                }
                // A missing database file counts as success, with nothing uploaded.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("上传备份文件出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 上报进度信息
        /// </summary>
        /// <param name="value"></param>
        private void ReportProgress(bool value = false)
        {
            try
            {
                // False marks a step done, reports it and stops the timer for that step.
                if (!value)
                {
                    Pro.Common.MyTools.CountIncrement(ref this.m_CompleteCount);
                    m_Command.ReportValue(this.m_CompleteCount, this.m_ProcessCount, null);
                    if (m_timer != null)
                    {
                        m_timer.Dispose();
                        m_timer = null;
                    }
                }
                else
                {
                    if (m_timer == null)
                    {
                        //开启定时器定时上报
                        this.m_timer = new Timer(OnTimerCallback, null, 0, System.Threading.Timeout.Infinite);
                    }
                }


            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("上报进度信息失败！", ex);
            }

        }

        /// <summary>
        /// 定时器调用回调
        /// </summary>
        /// <param name="state"></param>
        private void OnTimerCallback(object state)
        {
            try
            {
                // A null timer means the step already ended, so a late tick adds nothing.
                if (this.m_Command != null && this.m_timer != null)
                {
                    Pro.Common.MyTools.CountIncrement(ref this.m_ProcessCount);
                    Pro.Common.MyTools.CountIncrement(ref this.m_CompleteCount);
                    this.m_Command.ReportValue(this.m_CompleteCount, this.m_ProcessCount, null);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                // Copied to a local because ReportProgress may set the field to null on another
                // thread.
                Timer timer = this.m_timer;
                // Stops rescheduling once the command is cancelled or complete.
                if (this.m_Command != null && timer != null && !this.m_Command.IsCancel && !this.m_Command.IsComplate)
                {
                    //恢复定时任务
                    try
                    {
                        timer.Change(this.m_timercount, Timeout.Infinite);
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
            }
        }
    }
}
