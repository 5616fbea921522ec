using System.Collections.ObjectModel;
using System.Windows;
using Editor.Domain.Common;

namespace Report.MainReport
{
    /// <summary>
    /// The report client's main window: lists the tasks sent to the background.
    /// </summary>
    public partial class ReportMain : Window
    {
        private readonly ObservableCollection<TaskCommand> _BackTasks = new ObservableCollection<TaskCommand>();

        public ReportMain()
        {
            InitializeComponent();
            BackTaskList.ItemsSource = _BackTasks;
        }

        public void AddBackTask(TaskCommand aComm)
        {
            Dispatcher.Invoke(() => _BackTasks.Add(aComm));
        }

        public void RemoveBackTask(TaskCommand aComm)
        {
            Dispatcher.Invoke(() => _BackTasks.Remove(aComm));
        }

        public void ReturenBackTask(TaskCommand aComm)
        {
            Dispatcher.Invoke(() => _BackTasks.Remove(aComm));
        }
    }
}
