/*
 * Holds account data for the UI. MoudleAccountViewModel raises PropertyChanged when most of its
 * properties change, so bound controls update. MAccountSelect is a plain holder of an account's
 * id, names and tooltip text, and it raises no events.
 */
using System.ComponentModel;

namespace Report.Model.Common
{
    public class MoudleAccountViewModel : INotifyPropertyChanged
    {
        private string _loginName;
        /// <summary>
        /// 用户名
        /// </summary>
        public string LoginName
        {
            get { return _loginName; }
            // Unlike the other setters, LoginName raises no change notification, so a bound
            // control keeps its old value after this setter runs.
            set { _loginName = value; }
        }
        private long _accountId;
        /// <summary>
        /// 账户ID
        /// </summary>
        public long VAccountID
        {
            get { return _accountId; }
            set { _accountId = value; NotifyPropertyChanged("VAccountID"); }
        }

        private string _accountName;
        /// <summary>
        /// 账户名
        /// </summary>
        public string VAccountName
        {
            get { return _accountName; }
            set { _accountName = value; NotifyPropertyChanged("VAccountName"); }
        }
        private string _vAgentName;
        /// <summary>
        /// 代理商名称
        /// </summary>
        public string VAgentName
        {
            get { return _vAgentName; }
            set { _vAgentName = value; NotifyPropertyChanged("VAgentName"); }
        }
        private string _vRemark;
        /// <summary>
        /// 备注
        /// </summary>
        public string VRemark
        {
            get { return _vRemark; }
            set { _vRemark = value; NotifyPropertyChanged("VRemark"); }
        }
        private int _onlineStatus;
        /// <summary>
        /// 账户在线状态
        /// </summary>
        public int VOnlineStatus
        {
            get { return _onlineStatus; }
            set { _onlineStatus = value; NotifyPropertyChanged("VOnlineStatus"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event is null, and this check skips raising it instead of
            // throwing.
            if (PropertyChanged != null)
            {
                // The name passed must match the property name exactly, or listeners will not
                // match it to the changed property.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
    /// <summary>
    /// Plain fields behind get/set properties, with no notification and no checks; VName and
    /// AccountName are separate values.
    /// </summary>
    public class MAccountSelect
    {
        private string _toolTipMessage;
        /// <summary>
        /// 提示信息
        /// </summary>
        public string ToolTipMessage
        {
            get { return _toolTipMessage; }
            set { _toolTipMessage = value; }
        }
        private string _vName;
        /// <summary>
        /// 账户名
        /// </summary>
        public string VName
        {
            get { return _vName; }
            set { _vName = value; }
        }
        private string _accountName;
        /// <summary>
        /// 账户名
        /// </summary>
        public string AccountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }
        private long _accountID;
        /// <summary>
        /// 账户ID
        /// </summary>
        public long AccountID
        {
            get { return _accountID; }
            set { _accountID = value; }
        }
    }
}
