using System;
using System.Windows.Controls;
using System.Windows.Input;
using Editor.Domain.Common;
using Editor.Domain.EditorLog;

namespace Editor.Application.Center
{
    /// <summary>
    /// 操作记录: the operation log grid of an account; CenterOperationLogHelper loads and filters it.
    /// </summary>
    public partial class CenterOperationLog : UserControl
    {
        /// <summary>
        /// 打开日志行的CSV文件 (set by the helper)
        /// </summary>
        public Action<MOperationLog> OpenCsv;


        public CenterOperationLog(DBKey aKey)
        {
            InitializeComponent();
            new CenterOperationLogHelper(this, aKey);
        }

        private void DataGrid_Log_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MOperationLog log = DataGrid_Log.SelectedItem as MOperationLog;
            Action<MOperationLog> open = OpenCsv;
            if (log != null && open != null)
            {
                open(log);
            }
        }
    }
}
