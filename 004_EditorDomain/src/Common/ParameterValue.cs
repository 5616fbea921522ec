namespace Editor.Domain.Common
{
    /// <summary>
    /// 追踪URL参数的取值来源：一条数据所属的账户、计划、组及其名称和关键词
    /// </summary>
    public class ParameterValue
    {
        public long AID { get; set; }

        public long PID { get; set; }

        public long GID { get; set; }

        /// <summary>
        /// 计划名称
        /// </summary>
        public string PName { get; set; }

        /// <summary>
        /// 组名称
        /// </summary>
        public string GName { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string Word { get; set; }
    }
}
