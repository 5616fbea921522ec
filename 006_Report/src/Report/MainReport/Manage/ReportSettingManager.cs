using Prilarix.Common;
using Report.Model.Config;

namespace Report.MainReport.Manage
{
    /// <summary>
    /// 报告设置管理: the settings kept in the report settings file (ReportConfig.ReportSettingFilePath),
    /// section [ReportSetting].
    /// </summary>
    public static class ReportSettingManager
    {
        private const string Section = "ReportSetting";

        /// <summary>
        /// 选中的账户ID (-1: none)
        /// </summary>
        public static void SaveIsSelectSetting(long aID)
        {
            new IniFileHelper(ReportConfig.ReportSettingFilePath).WriteString(Section, "IsSelect", aID.ToString());
        }

        /// <summary>
        /// -1 while nothing is saved or the value is not a number.
        /// </summary>
        public static long LoadIsSelectSetting()
        {
            long tID;
            string value = new IniFileHelper(ReportConfig.ReportSettingFilePath).ReadString(Section, "IsSelect", null);
            return long.TryParse(value, out tID) ? tID : -1L;
        }
    }
}
