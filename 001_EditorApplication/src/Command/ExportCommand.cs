using System;
using AppLogging;
using Editor.Application.CustomControls.CustomProgressBar;
using Editor.Application.Manager;
using Editor.BLL.ImportExport.Export;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;

namespace Editor.Application.Command
{
    /// <summary>
    /// 导出: the account's export and its cloud backup, each run behind a progress dialog.
    /// </summary>
    public class ExportCommand
    {
        /// <summary>
        /// 导出账户数据 (the options that the export window gives)
        /// </summary>
        internal static void ExportData(DBKey aKey, ExportSelectModel aData)
        {
            Run(aKey, (comm, args) => comm.Complate(new JWBackExport(comm, aKey, aData).Export()));
        }

        /// <summary>
        /// 备份到云端, with the remark given
        /// </summary>
        internal static void ExportBackup(DBKey aKey, string aRemark)
        {
            Run(aKey, (comm, args) => comm.Complate(new UploadBakExport(comm, aKey, aRemark).Export()));
        }

        private static void Run(DBKey aKey, TaskCommand.WorkEventHandler aWork)
        {
            try
            {
                TaskCommand command = CommandManager.CreateCommand(aKey, ETaskType.Export.GetAttachBinderData(), (comm, args) =>
                {
                    try
                    {
                        aWork(comm, args);
                    }
                    catch (Exception ex)
                    {
                        LoggerHost.Log.Print.Error(ex);
                        comm.Complate(null);
                    }
                }, ETaskType.Export);
                new TaskProgressBar(command, true).ShowDialog();
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }
    }
}
