using System;
using AppLogging;
using Editor.Application.CustomControls.CustomProgressBar;
using Editor.Application.Manager;
using Editor.BLL.ImportExport.Import;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.Application.Command
{
    /// <summary>
    /// 导入: a cloud backup into the account, run behind a progress dialog; the
    /// tree and the grid are redrawn after it.
    /// </summary>
    public class ImportCommand
    {
        /// <summary>
        /// 从云备份导入
        /// </summary>
        internal static void ImportFromBackup(DBKey aKey, CloudBackupModel aBackup)
        {
            Run(aKey, (comm, args) => comm.Complate(new BackupImport(comm, aKey, aBackup).Import()));
        }

        private static void Run(DBKey aKey, TaskCommand.WorkEventHandler aWork)
        {
            try
            {
                TaskCommand command = CommandManager.CreateCommand(aKey, ETaskType.Import.GetAttachBinderData(), (comm, args) =>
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
                    MainManager.ToDisplayTree(aKey);
                    MainManager.ToDisplayCenter(aKey);
                }, ETaskType.Import);
                new TaskProgressBar(command, true).ShowDialog();
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }
    }
}
