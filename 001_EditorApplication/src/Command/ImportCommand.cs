using System;
using AppLogging;
using Editor.Application.CustomControls.CustomProgressBar;
using Editor.Application.Manager;
using Editor.BLL.ImportExport.Import;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;

namespace Editor.Application.Command
{
    /// <summary>
    /// 导入: a cloud backup or a CSV file into the account, run behind a progress dialog; the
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

        /// <summary>
        /// 从文件导入: a 360 CSV file chosen by the user, imported with the default options
        /// (new rows added, existing ones updated).
        /// </summary>
        internal static void ImportFile(DBKey aKey)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog() { Filter = "CSV|*.csv", Multiselect = false };
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            string file = dialog.FileName;
            Run(aKey, (comm, args) =>
            {
                ImportResult result = new CsvImportQH360(comm, new ImportSelectResult(), file).Import();
                comm.Complate(result.Result, result, result.Message);
            });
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
