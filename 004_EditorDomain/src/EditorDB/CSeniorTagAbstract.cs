// 编辑器数据库 - 高级摘要框


namespace Editor.Domain.EditorDB
{
    namespace TableColumn
    {
        /// <summary>
        /// Column names of the senior tag abstract table. After the shared key, plan, group and
        /// status columns and the Title, DescText, ShowUrl and TargetUrl block, it defines two
        /// numbered tag slots. Each value repeats its constant's name, and the compiler copies it
        /// into every caller.
        /// </summary>
        public class CSeniorTagAbstract
        {
            public const string UUID = "UUID";
            public const string ID = "ID";
            public const string PlanUUID = "PlanUUID";
            public const string PlanID = "PlanID";
            public const string GroupUUID = "GroupUUID";
            public const string GroupID = "GroupID";
            public const string ConflictsStatus = "ConflictsStatus";
            public const string RepeatStatus = "RepeatStatus";
            public const string OnlineStatus = "OnlineStatus";
            public const string LocalStatus = "LocalStatus";
            public const string Tag = "Tag";
            public const string TagBak = "TagBak";
            /// <summary>
            /// This class has no PicImg column, unlike CSeniorPanorama and CSeniorTagText.
            /// </summary>
            public const string Title = "Title";
            public const string TitleBak = "TitleBak";
            public const string DescText = "DescText";
            public const string DescTextBak = "DescTextBak";
            public const string ShowUrl = "ShowUrl";
            public const string ShowUrlBak = "ShowUrlBak";
            public const string TargetUrl = "TargetUrl";
            public const string TargetUrlBak = "TargetUrlBak";
            /// <summary>
            /// Tag slot n has three columns: Tag{n}H1, Text{n} and TargetUrl{n}, each followed by
            /// its Bak twin, for n of 1 and 2. TargetUrl1 and TargetUrl2 are separate columns from
            /// the unnumbered TargetUrl above.
            /// </summary>
            public const string Tag1H1 = "Tag1H1";
            public const string Tag1H1Bak = "Tag1H1Bak";
            public const string Text1 = "Text1";
            public const string Text1Bak = "Text1Bak";
            /// <summary>
            /// Here the slot URL is named TargetUrl1, while CSeniorTagText names its slot URLs
            /// ProUrl1 to ProUrl3. Code that handles both tables cannot use one name for both.
            /// </summary>
            public const string TargetUrl1 = "TargetUrl1";
            public const string TargetUrl1Bak = "TargetUrl1Bak";
            public const string Tag2H1 = "Tag2H1";
            public const string Tag2H1Bak = "Tag2H1Bak";
            public const string Text2 = "Text2";
            public const string Text2Bak = "Text2Bak";
            public const string TargetUrl2 = "TargetUrl2";
            public const string TargetUrl2Bak = "TargetUrl2Bak";
            /// <summary>
            /// The tail from Pause to LastUpdateTime is the same as in the other Senior classes.
            /// </summary>
            public const string Pause = "Pause";
            public const string PauseBak = "PauseBak";
            public const string Repeat = "Repeat";
            public const string RepeatBak = "RepeatBak";
            public const string Reason = "Reason";
            public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
            public const string PhoneLibRelations = "PhoneLibRelations";
            public const string AppLibRelationsBak = "AppLibRelationsBak";
            public const string AppLibRelations = "AppLibRelations";
            public const string ImageLibRelationsBak = "ImageLibRelationsBak";
            public const string ImageLibRelations = "ImageLibRelations";
            public const string LastUpdateTime = "LastUpdateTime";
        }
    }
}
