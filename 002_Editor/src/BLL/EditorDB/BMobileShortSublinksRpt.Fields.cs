namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinksRpt
    {
        // Column names of JW_MobileShortSublinksRpt, as the other piece names them
        private const string aFIELD_SESS_ID = "ID";
        private const string aFIELD_SESS_CLICK = "Click";
        private const string aFIELD_SESS_COST = "Cost";
        private const string aFIELD_SESS_IMPRESSION = "Impression";
        private const string aFIELD_SESS_CMOBILE = "CMobile";
        private const string aFIELD_SESS_CTR = "Ctr";
        private const string aFIELD_SESS_REPORTDATE = "ReportDate";
        private const string aFIELD_SESS_DEVICETYPE = "DeviceType";
        private const string aFIELD_SESS_LASTUPDATETIME = "LastUpdateTime";
        private const string aFIELD_COUNT = "COUNT(*)";
    }
}
