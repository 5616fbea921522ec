using Pro.EditorQH360Enterprise.Controls.Account.Model;
using Privonex.MainSDK.V2.MyModels.User;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.Controls.Account.Report
{
    /// <summary>
    /// 对比报表: for each selected account, its report period's totals beside the compared
    /// period's (plainest form: one grid row an account).
    /// </summary>
    public class AccountComparedReportControl : UserControl
    {
        private readonly DataGrid DataGrid_Compared = new DataGrid() { IsReadOnly = true, AutoGenerateColumns = false, CanUserAddRows = false };

        public AccountComparedReportControl()
        {
            AddColumn("账户名", "AccountName");
            AddColumn("消费", "Cost");
            AddColumn("对比消费", "CostCompared");
            AddColumn("点击", "Click");
            AddColumn("对比点击", "ClickCompared");
            AddColumn("展现", "Impression");
            AddColumn("对比展现", "ImpressionCompared");
            Content = DataGrid_Compared;
        }

        private void AddColumn(string aHeader, string aPath)
        {
            DataGrid_Compared.Columns.Add(new DataGridTextColumn() { Header = aHeader, Binding = new System.Windows.Data.Binding(aPath) });
        }

        /// <summary>
        /// 更新帐户报表: null or an empty list clears the grid; accounts without a stored report
        /// are left out.
        /// </summary>
        public void ToUpdateAccountReport(List<ResAccList> aAccounts, bool aIsRefresh)
        {
            List<ComparedRow> rows = new List<ComparedRow>();
            if (aAccounts != null)
            {
                foreach (ResAccList acc in aAccounts)
                {
                    AccountReportData data = acc.QH360Data.ReportData as AccountReportData;
                    if (data == null)
                    {
                        continue;
                    }
                    ComparedReportSource select = new ComparedReportSource() { Acc = acc, ReportDataList = data.SelectReport };
                    ComparedReportSource compared = new ComparedReportSource() { Acc = acc, ReportDataList = data.ComparedReport };
                    rows.Add(new ComparedRow(select, compared));
                }
            }
            DataGrid_Compared.ItemsSource = rows;
        }

        private class ComparedRow
        {
            public ComparedRow(ComparedReportSource aSelect, ComparedReportSource aCompared)
            {
                AccountName = aSelect.Acc.AName;
                var select = aSelect.ReportDataList ?? new List<Editor.Domain.EditorDB.MAccountRpt>();
                var compared = aCompared.ReportDataList ?? new List<Editor.Domain.EditorDB.MAccountRpt>();
                Cost = select.Sum(a => a.Cost).ToString("0.00");
                CostCompared = compared.Sum(a => a.Cost).ToString("0.00");
                Click = select.Sum(a => a.Click);
                ClickCompared = compared.Sum(a => a.Click);
                Impression = select.Sum(a => a.Impression);
                ImpressionCompared = compared.Sum(a => a.Impression);
            }

            public string AccountName { get; private set; }
            public string Cost { get; private set; }
            public string CostCompared { get; private set; }
            public long Click { get; private set; }
            public long ClickCompared { get; private set; }
            public long Impression { get; private set; }
            public long ImpressionCompared { get; private set; }
        }
    }
}
