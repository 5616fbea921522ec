/*
 * Holds one account record as three plain get/set properties, each backed by its own private
 * field, with no validation or conversion on read or write.
 */
namespace Pro.ReportQH360Client.Common
{
    public class AgentAccountModel
    {
        private long m_id;
        public long ID
        {
            get { return m_id; }
            set { m_id = value; }
        }
   
        private string m_name;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private string m_pwd;
        public string Pwd
        {
            get { return m_pwd; }
            set { m_pwd = value; }
        }

    }

}
