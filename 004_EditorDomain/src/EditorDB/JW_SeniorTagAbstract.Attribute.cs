namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 高级样式公共列: the column names that every advanced component table shares (ids, local status, update time). DSeniorTagAbstract.ParametersAndUnion binds its parameters under these names.
    /// </summary>
    public static class JW_BaseSeniorAbstract
    {
        public static class Attribute
        {
            public const string UUID = "UUID";
            public const string ID = "ID";
            public const string PlanUUID = "PlanUUID";
            public const string PlanID = "PlanID";
            public const string GroupUUID = "GroupUUID";
            public const string GroupID = "GroupID";
            public const string LocalStatus = "LocalStatus";
            public const string LastUpdateTime = "LastUpdateTime";
        }
    }

    /// <summary>
    /// 高级样式状态列: the check columns (conflict, repeat, reason) of the advanced component tables. DSeniorTagAbstract.ParametersAndUnion binds its parameters under these names.
    /// </summary>
    public static class JW_TagSeniorAbstract
    {
        public static class Attribute
        {
            public const string ConflictsStatus = "ConflictsStatus";
            public const string RepeatStatus = "RepeatStatus";
            public const string Reason = "Reason";
        }
    }

    /// <summary>
    /// 标签摘要列: the tag abstract table's own columns. DSeniorTagAbstract.ParametersAndUnion binds its parameters under these names.
    /// </summary>
    public partial class JW_SeniorTagAbstract
    {
        public static class Attribute
        {
            public const string OnlineStatus = "OnlineStatus";
            public const string Tag = "Tag";
            public const string TagBak = "TagBak";
            public const string Title = "Title";
            public const string TitleBak = "TitleBak";
            public const string DescText = "DescText";
            public const string DescTextBak = "DescTextBak";
            public const string ShowUrl = "ShowUrl";
            public const string ShowUrlBak = "ShowUrlBak";
            public const string TargetUrl = "TargetUrl";
            public const string TargetUrlBak = "TargetUrlBak";
            public const string Tag_1H1 = "Tag1H1";
            public const string Tag_1H1_Bak = "Tag1H1Bak";
            public const string Text_1 = "Text1";
            public const string Text_1_Bak = "Text1Bak";
            public const string TargetUrl_1 = "TargetUrl1";
            public const string TargetUrl_1_Bak = "TargetUrl1Bak";
            public const string Tag_2H1 = "Tag2H1";
            public const string Tag_2H1_Bak = "Tag2H1Bak";
            public const string Text_2 = "Text2";
            public const string Text_2_Bak = "Text2Bak";
            public const string TargetUrl_2 = "TargetUrl2";
            public const string TargetUrl_2_Bak = "TargetUrl2Bak";
            public const string Pause = "Pause";
            public const string PauseBak = "PauseBak";
            public const string Repeat = "Repeat";
            public const string RepeatBak = "RepeatBak";
            public const string PhoneLib_Relations_Bak = "PhoneLibRelationsBak";
            public const string PhoneLib_Relations = "PhoneLibRelations";
            public const string AppLib_Relations_Bak = "AppLibRelationsBak";
            public const string AppLib_Relations = "AppLibRelations";
            public const string ImageLib_Relations_Bak = "ImageLibRelationsBak";
            public const string ImageLib_Relations = "ImageLibRelations";
        }
    }
}
