// 编辑器数据库 - Ios移动应用

namespace Editor.Domain.EditorDB
{
    namespace TableColumn
    {
        /// <summary>
        /// Column names of the iOS app table, with values equal to their constant names. The set
        /// matches CAndroid except that it has no package or detail-URL columns. The relation pairs
        /// list the Bak name first, as CHighlight does.
        /// </summary>
        public class CIos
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
            /// AppnameH1, PicImg and IosdownloadUrl are the content columns, and each has a Bak
            /// twin right after it.
            /// </summary>
            public const string AppnameH1 = "AppnameH1";
            public const string AppnameH1Bak = "AppnameH1Bak";
            public const string PicImg = "PicImg";
            public const string PicImgBak = "PicImgBak";
            /// <summary>
            /// This is the only URL column here, where CAndroid has two (download and detail). Note
            /// the lowercase d, which the value carries as well.
            /// </summary>
            public const string IosdownloadUrl = "IosdownloadUrl";
            public const string IosdownloadUrlBak = "IosdownloadUrlBak";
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
