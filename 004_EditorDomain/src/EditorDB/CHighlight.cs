// 编辑器数据库 - 高光

namespace Editor.Domain.EditorDB
{
    namespace TableColumn
    {
        /// <summary>
        /// Column names of the highlight table. The key, plan, group and status columns match
        /// CAndroid. LogoImg is the only content column besides Tag, Pause and Repeat. As
        /// constants, their values are fixed into callers when those callers are compiled.
        /// </summary>
        public class CHighlight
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
            /// <summary>
            /// Tag, LogoImg, Pause and Repeat each come with a Bak twin on the next line.
            /// </summary>
            public const string Tag = "Tag";
            public const string TagBak = "TagBak";
            public const string LogoImg = "LogoImg";
            public const string LogoImgBak = "LogoImgBak";
            public const string Pause = "Pause";
            public const string PauseBak = "PauseBak";
            public const string Repeat = "Repeat";
            public const string RepeatBak = "RepeatBak";
            /// <summary>
            /// Here Reason sits before the relation columns. In each relation pair below, the Bak
            /// name comes first, the reverse of CAndroid's order. Order within the class has no
            /// effect on the values.
            /// </summary>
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
