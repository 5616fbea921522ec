namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 分类
    /// </summary>
    public class CTabs
    {
        /// <summary>
        /// UUID
        /// </summary>
        public const string UUID = "UUID";
        /// <summary>
        /// 账户端ID（投放平台）
        /// </summary>
        public const string ID = "ID";
        /// <summary>
        /// 分类名
        /// </summary>
        public const string TabsName = "TabsName";
        /// <summary>
        /// 关键词集合
        /// </summary>
        public const string KeywordIDs = "KeywordIDs";
        /// <summary>
        /// 关键词UUID集合
        /// </summary>
        public const string KeywordUUIDs = "KeywordUUIDs";
        /// <summary>
        ///  TAG颜色
        /// </summary>
        public const string TagColor = "TagColor";

    }
}
