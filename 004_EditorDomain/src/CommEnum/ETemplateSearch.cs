using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 模板搜索
    /// </summary>
    public enum ETemplateSearch
    {
        /// <summary>
        /// 高级模板
        /// </summary>
        [AttachBinderData("高级模板")]
        Advance,

        /// <summary>
        /// 所有数据
        /// </summary>
        [AttachBinderData("全部数据")]
        All,

        /// <summary>
        /// 未上传
        /// </summary>
        [AttachBinderData("本地未发布的数据")]
        UnUpload,

        /// <summary>
        /// 未上传包含子级
        /// </summary>
        [AttachBinderData("本地未发布的数据(包含子级修改)")]
        UnUploadWithChild,

        /// <summary>
        /// 错误数据
        /// </summary>
        [AttachBinderData("有错误的数据")]
        Error,

        /// <summary>
        /// 不含通配符的创意
        /// </summary>
        [AttachBinderData("不含通配符的创意")]
        NoWildcards,

        /// <summary>
        /// 推广组为空
        /// </summary>
        [AttachBinderData("推广组为空的推广计划")]
        GroupEmpty,

        /// <summary>
        /// 有效关键词为空
        /// </summary>
        [AttachBinderData("有效关键词为空的推广组")]
        EffectiveKeywordEmpty,

        /// <summary>
        /// 关键词为空的推广组
        /// </summary>
        [AttachBinderData("关键词为空的推广组")]
        KeywordEmpty,

        /// <summary>
        /// 有效创意为空的推广组
        /// </summary>
        [AttachBinderData("有效创意为空的推广组")]
        EffectiveIdeaEmpty,

        /// <summary>
        /// 创意为空的推广组
        /// </summary>
        [AttachBinderData("创意为空的推广组")]
        IdeaEmpty,

        /// <summary>
        /// 高级创意为空的推广组
        /// </summary>
        [AttachBinderData("高级创意为空的推广组")]
        AdvancedIdeaEmpty,

        /// <summary>
        /// 创意拓展为空的推广组
        /// </summary>
        [AttachBinderData("创意拓展为空的推广组")]
        ExtendIdeaEmpty,

        /// <summary>
        /// 账户内重复关键词
        /// </summary>
        [AttachBinderData("账户内重复的关键词")]
        KeywordRepeatAccount,

        /// <summary>
        /// 计划内重复关键词
        /// </summary>
        [AttachBinderData("计划内重复的关键词")]
        KeywordRepeatPlan,

        /// <summary>
        /// 推广组内重复关键词
        /// </summary>
        [AttachBinderData("推广组内重复的关键词")]
        KeywordRepeatGroup,

        /// <summary>
        /// 模板-重复关键词
        /// </summary>
        [AttachBinderData("模板-重复关键词")]
        KeywordRepeatTemplate,

        /// <summary>
        /// 自定义模板
        /// </summary>
        [AttachBinderData("自定义模板")]
        CustomTemplate
    }
}
