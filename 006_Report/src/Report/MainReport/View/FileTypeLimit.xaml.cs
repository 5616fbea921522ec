using System.Windows;
using Report.Model;

namespace Report.MainReport.View
{
    /// <summary>
    /// 功能限制提示: tells the user that the feature of the given kind is not in their edition.
    /// </summary>
    public partial class FileTypeLimit : Window
    {
        public FileTypeLimit(FileExtension aExtension)
        {
            InitializeComponent();
            Title = aExtension.ToString();
        }
    }
}
