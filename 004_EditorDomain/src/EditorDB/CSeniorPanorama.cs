// 编辑器数据库 - 高级全景

namespace Editor.Domain.EditorDB
{
    namespace TableColumn
    {
        /// <summary>
        /// Column names of the senior panorama table, with values equal to their names. After the
        /// shared key, plan, group and status columns, it carries a single content block (Title,
        /// PicImg, DescText, ShowUrl, TargetUrl) and no numbered slots. It ends with the usual
        /// Pause, Repeat, Reason, relation and update-time columns.
        /// </summary>
        public class CSeniorPanorama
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
            public const string Title = "Title";
            public const string TitleBak = "TitleBak";
            /// <summary>
            /// PicImg sits between Title and DescText, the same order CSeniorTagText uses.
            /// CSeniorCard has no PicImg column at this level.
            /// </summary>
            public const string PicImg = "PicImg";
            public const string PicImgBak = "PicImgBak";
            public const string DescText = "DescText";
            public const string DescTextBak = "DescTextBak";
            public const string ShowUrl = "ShowUrl";
            public const string ShowUrlBak = "ShowUrlBak";
            public const string TargetUrl = "TargetUrl";
            public const string TargetUrlBak = "TargetUrlBak";
            /// <summary>
            /// From Pause to LastUpdateTime, the columns are the same as in every other Senior
            /// class here. The relation pairs list the Bak name first.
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
