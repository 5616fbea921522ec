using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 上传的数据类型
    /// </summary>
    public enum EUploadDataType
    {
        [AttachBinderData("账户")]
        Account,
        [AttachBinderData("推广计划")]
        Plan,
        [AttachBinderData("推广组")]
        Group,
        [AttachBinderData("关键词")]
        Keyword,
        [AttachBinderData("创意")]
        Idea,
        [AttachBinderData("子链")]
        Sublink,
        [AttachBinderData("电话")]
        Phone,
        [AttachBinderData("图片")]
        Picture,
        [AttachBinderData("标签")]
        Tag,
        Links,
        Lists,
        Guides,
        ShortGuides,
        Windows,
        PCShortSublinks,
        MobileShortSublinks,
        /// <summary>
        /// 全部（待上传与上传中的记录）
        /// </summary>
        All,
        /// <summary>
        /// 无对应的上传数据类型（UploadCheckData.ToUploadDataType）
        /// </summary>
        None,
        /// <summary>
        /// 高阶应用：安卓模板、安卓详情模板、安卓系列多个应用、安卓系列至尊版（BAndroidAppUpload 的上传）
        /// </summary>
        SeniorAndroid,
        SeniorAndroidDetail,
        SeniorAndroidMulti,
        SeniorAndroidMultiSupremacy
    }
}
