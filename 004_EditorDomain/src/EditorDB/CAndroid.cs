// 编辑器数据库 - 安卓移动应用

namespace Editor.Domain.EditorDB
{
    namespace TableColumn
    {
        /// <summary>
        /// Holds the column names of the Android app table as string constants, and each value is
        /// spelled exactly like its constant's name. They are const fields, so the compiler copies
        /// the value into every piece of code that uses it. If you change a value here, you must
        /// rebuild those callers too, or they keep the old column name.
        /// </summary>
        public class CAndroid
        {
            /// <summary>
            /// UUID through LocalStatus (the keys, plan and group links, and the four status
            /// columns) have no partner column with Bak appended.
            /// </summary>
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
            /// <summary>
            /// From Tag to PhoneLibRelationsBak, each column is followed directly by a twin whose
            /// name has Bak appended. When adding a column, add its Bak twin next to it so this
            /// pattern holds.
            /// </summary>
            public const string Tag = "Tag";
            public const string TagBak = "TagBak";
            public const string AppnameH1 = "AppnameH1";
            public const string AppnameH1Bak = "AppnameH1Bak";
            public const string PicImg = "PicImg";
            public const string PicImgBak = "PicImgBak";
            /// <summary>
            /// The lowercase d after Android in AndroiddownloadUrl and AndroiddetailUrl is part of
            /// the string value too. Changing the casing here changes the column name that callers
            /// receive.
            /// </summary>
            public const string AndroiddownloadUrl = "AndroiddownloadUrl";
            public const string AndroiddownloadUrlBak = "AndroiddownloadUrlBak";
            public const string AndroiddetailUrl = "AndroiddetailUrl";
            public const string AndroiddetailUrlBak = "AndroiddetailUrlBak";
            public const string PackageNameH1 = "PackageNameH1";
            public const string PackageNameH1Bak = "PackageNameH1Bak";
            public const string PackageVersionH1 = "PackageVersionH1";
            public const string PackageVersionH1Bak = "PackageVersionH1Bak";
            public const string Pause = "Pause";
            public const string PauseBak = "PauseBak";
            public const string Repeat = "Repeat";
            public const string RepeatBak = "RepeatBak";
            public const string ImageLibRelations = "ImageLibRelations";
            public const string ImageLibRelationsBak = "ImageLibRelationsBak";
            public const string AppLibRelations = "AppLibRelations";
            public const string AppLibRelationsBak = "AppLibRelationsBak";
            public const string PhoneLibRelations = "PhoneLibRelations";
            public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
            /// <summary>
            /// Reason and LastUpdateTime sit after the paired block and have no Bak twins.
            /// </summary>
            public const string Reason = "Reason";
            public const string LastUpdateTime = "LastUpdateTime";
        }
    }
}
