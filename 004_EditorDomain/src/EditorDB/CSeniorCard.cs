// 编辑器数据库 - 高级卡片

namespace Editor.Domain.EditorDB
{
    namespace TableColumn
    {
        /// <summary>
        /// Column names of the senior card table. It shares the key, plan, group and status columns
        /// with the other tables here. On top of the Title, DescText, ShowUrl and TargetUrl block,
        /// which every Senior class in this namespace also has, it adds two numbered product slots.
        /// Because the values are compile-time constants, a change here only reaches callers once
        /// they are rebuilt.
        /// </summary>
        public class CSeniorCard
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
            /// Title, DescText, ShowUrl and TargetUrl, each with a Bak twin, appear under the same
            /// names and values in CSeniorPanorama, CSeniorSupremeGoods, CSeniorTagAbstract and
            /// CSeniorTagText.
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
            /// Product slot 1 has five columns: ProTitle1, ProDesc1, ProPrice1, ProUrl1 and
            /// ProPicImg1, each followed by its Bak twin. Slot 2 below repeats the same five with
            /// the digit 2. A third slot would need all ten names in the same pattern.
            /// </summary>
            public const string ProTitle1 = "ProTitle1";
            public const string ProTitle1Bak = "ProTitle1Bak";
            public const string ProDesc1 = "ProDesc1";
            public const string ProDesc1Bak = "ProDesc1Bak";
            public const string ProPrice1 = "ProPrice1";
            public const string ProPrice1Bak = "ProPrice1Bak";
            public const string ProUrl1 = "ProUrl1";
            public const string ProUrl1Bak = "ProUrl1Bak";
            /// <summary>
            /// ProPicImg1 is specific to this class. CSeniorSupremeGoods keeps its images in
            /// separate PicImg1 to PicImg4 columns instead.
            /// </summary>
            public const string ProPicImg1 = "ProPicImg1";
            public const string ProPicImg1Bak = "ProPicImg1Bak";
            public const string ProTitle2 = "ProTitle2";
            public const string ProTitle2Bak = "ProTitle2Bak";
            public const string ProDesc2 = "ProDesc2";
            public const string ProDesc2Bak = "ProDesc2Bak";
            public const string ProPrice2 = "ProPrice2";
            public const string ProPrice2Bak = "ProPrice2Bak";
            public const string ProUrl2 = "ProUrl2";
            public const string ProUrl2Bak = "ProUrl2Bak";
            public const string ProPicImg2 = "ProPicImg2";
            public const string ProPicImg2Bak = "ProPicImg2Bak";
            /// <summary>
            /// Pause, Repeat, Reason, the three relation pairs (Bak first) and LastUpdateTime form
            /// the same tail as CHighlight and CIos.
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
