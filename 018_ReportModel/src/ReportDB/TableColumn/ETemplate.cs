namespace Report.Model.ReportDB.TableColumn
{
    /// <summary>
    /// Column names for the template report. ID maps to lower-case "id" while the others are
    /// PascalCase, so the strings must not be normalised.
    /// </summary>
    public class ETemplate
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        public const string ID = "id";

        /// <summary>
        /// 账户ID
        /// </summary>
        public const string AccountID = "AccountID";

        /// <summary>
        /// 账户名
        /// </summary>
        public const string AccountName = "AccountName";

        /// <summary>
        /// 创意协议ID
        /// </summary>
        public const string TemplateID = "TemplateID";

        /// <summary>
        /// 创意ID
        /// </summary>
        public const string TemIdeaID = "TemIdeaID";

        /// <summary>
        /// 创意描述
        /// </summary>
        public const string TemIdeaDes = "TemIdeaDes";

        /// <summary>
        /// 计划ID
        /// </summary>
        public const string PlanID = "PlanID";

        /// <summary>
        /// 计划名
        /// </summary>
        public const string PlanName = "PlanName";

        /// <summary>
        ///组id 
        /// </summary>
        public const string GroupID = "GroupID";

        /// <summary>
        /// 组名
        /// </summary>
        public const string GroupName = "GroupName";

        /// <summary>
        /// 时间
        /// </summary>
        public const string RDate = "RDate";

        /// <summary>
        /// 创意结算金额
        /// </summary>
        public const string RCost = "RCost";

        /// <summary>
        /// 创意查看次数
        /// </summary>
        public const string RImpression = "RImpression";

        /// <summary>
        /// 创意点击次数
        /// </summary>
        public const string RClick = "RClick";

        /// <summary>
        /// 创意平均点击价格
        /// </summary>
        public const string RCpc = "RCpc";

        /// <summary>
        /// 点击率
        /// </summary>
        public const string RCtr = "RCtr";
    }
}
