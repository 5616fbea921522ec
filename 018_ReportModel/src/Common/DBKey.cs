using Editor.Domain.CommEnum;

namespace Editor.Domain.Common
{
    public class DBKey
    {
        /// <summary>
        /// Key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public EDBType DBType { private get; set; }

        /// <summary>
        /// 获得DBType的字符串
        /// </summary>
        /// <returns>DBType字符串</returns>
        public string GetDBTypeString()
        {
            // Name of the enum value, which becomes the prefix of every key string.
            return DBType.ToString();
        }

        /// <summary>
        /// 获得DBType值
        /// </summary>
        /// <returns>DBType</returns>
        public EDBType GetDBType()
        {
            return DBType;
        }

        /// <summary>
        /// 标记
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Static, so one value is shared by every DBKey in the process.
        /// </summary>
        public static string UserNameIndex = string.Empty;
        /// <summary>
        /// 数据库的唯一索引
        /// </summary>
        public static string UserIndex = "";


        /// <summary>
        /// 获得数据库Key名称
        /// </summary>
        /// <returns>数据库Key名称</returns>
        public string GetName()
        {
            if (string.IsNullOrEmpty(Key))
            {
                return this.GetDBTypeString();
            }
            return this.GetDBTypeString() + "," + Key;
        }

        public override string ToString()
        {
            // Same text as GetName, so a key with no Key part prints as the bare type name.
            return GetDBTypeString() + (string.IsNullOrEmpty(Key) ? string.Empty : string.Format(",{0}", Key));
        }

        /// <summary>
        /// The hash comes from the text, so two keys with equal type and Key hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Equality compares the key text of two DBKey objects.
            var other = obj as DBKey;
            return other != null && string.Equals(ToString(), other.ToString());
        }
    

        /// <summary>
        /// 数据库Key名称（GetName）
        /// </summary>
        public string Name { get { return GetName(); } }

        /// <summary>
        /// 是否代理任务的数据库Key (a key made for an agent job; BKeyword.UpdateFixValidTaskInPlan)
        /// </summary>
        public bool IsAgent { get; set; }

        /// <summary>
        /// 代理任务类型
        /// </summary>
        public Editor.Domain.CommEnum.EHandlerType AgentType { get; set; }
    }
}
