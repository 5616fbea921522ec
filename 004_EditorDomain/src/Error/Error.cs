namespace Editor.Domain.Error
{
    /// <summary>
    /// 自定义模板的校验错误：each value is its code in the language table (key error_code). The
    /// first commit holds neither these numbers nor the table, so they are numbered here from
    /// 9901001 in name order, clear of the platform codes.
    /// </summary>
    public enum Error : long
    {
        CustomSaasTempalteShowUrlContainsSensiDomain = 9901001,
        CustomSaasTemplateShowUrlContainsHttp = 9901002,
        CustomSamplingCheckURLHttpHeaderError = 9901003,
        CustomSeniorIosMultiSupremacyTemplateAppDescLengthError = 9901004,
        CustomSeniorIosMultiSupremacyTemplateAppDescMustHave = 9901005,
        CustomSeniorIosMultiSupremacyTemplateAppIcoMustHave = 9901006,
        CustomSeniorIosMultiSupremacyTemplateAppNameLengthError = 9901007,
        CustomSeniorIosMultiSupremacyTemplateAppNameMustHave = 9901008,
        CustomSeniorIosMultiSupremacyTemplateAppUrlLengthError = 9901009,
        CustomSeniorIosMultiSupremacyTemplateAppUrlMustHave = 9901010,
        CustomSeniorIosMultiSupremacyTemplateDescTextLengthError = 9901011,
        CustomSeniorIosMultiSupremacyTemplateDescTextMustHave = 9901012,
        CustomSeniorIosMultiSupremacyTemplateJumpUrlContainsSensiDomain = 9901013,
        CustomSeniorIosMultiSupremacyTemplateJumpUrlMustHave = 9901014,
        CustomSeniorIosMultiSupremacyTemplateJumpUrlTooLong = 9901015,
        CustomSeniorIosMultiSupremacyTemplateMoreLengthError = 9901016,
        CustomSeniorIosMultiSupremacyTemplateMoreMustHave = 9901017,
        CustomSeniorIosMultiSupremacyTemplatePicImgMustHave = 9901018,
        CustomSeniorIosMultiSupremacyTemplateShowUrlMustHave = 9901019,
        CustomSeniorIosMultiSupremacyTemplateShowUrlTooLong = 9901020,
        CustomSeniorIosMultiSupremacyTemplateTitleLengthError = 9901021,
        CustomSeniorIosMultiSupremacyTemplateTitleMustHave = 9901022,
    }
}
