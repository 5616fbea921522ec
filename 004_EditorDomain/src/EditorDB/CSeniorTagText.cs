// 编辑器数据库 - 高级标签文本

namespace Editor.Domain.EditorDB
{
    namespace TableColumn
    {
        /// <summary>
        /// Column names of the senior tag text table. It carries the shared key, status and Title
        /// to TargetUrl block, including PicImg, followed by three numbered tag slots, with a Bak
        /// twin after each content column. The values equal the constant names and are fixed into
        /// callers at compile time.
        /// </summary>
        public class CSeniorTagText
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
            /// As in CSeniorPanorama, PicImg is placed between Title and DescText.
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
            /// Tag slot n has three columns: Tag{n}H1, Text{n} and ProUrl{n}, each with a Bak twin,
            /// for n from 1 to 3. CSeniorTagAbstract has two slots and names the URL TargetUrl{n}
            /// instead.
            /// </summary>
            public const string Tag1H1 = "Tag1H1";
            public const string Tag1H1Bak = "Tag1H1Bak";
            public const string Text1 = "Text1";
            public const string Text1Bak = "Text1Bak";
            /// <summary>
            /// ProUrl1 and ProUrl2 have the same values as the product URL columns in CSeniorCard
            /// and CSeniorSupremeGoods. ProUrl3 appears only in this class.
            /// </summary>
            public const string ProUrl1 = "ProUrl1";
            public const string ProUrl1Bak = "ProUrl1Bak";
            public const string Tag2H1 = "Tag2H1";
            public const string Tag2H1Bak = "Tag2H1Bak";
            public const string Text2 = "Text2";
            public const string Text2Bak = "Text2Bak";
            public const string ProUrl2 = "ProUrl2";
            public const string ProUrl2Bak = "ProUrl2Bak";
            public const string Tag3H1 = "Tag3H1";
            public const string Tag3H1Bak = "Tag3H1Bak";
            public const string Text3 = "Text3";
            public const string Text3Bak = "Text3Bak";
            public const string ProUrl3 = "ProUrl3";
            public const string ProUrl3Bak = "ProUrl3Bak";
            /// <summary>
            /// From Pause to LastUpdateTime, the columns repeat the common tail, with the Bak name
            /// before the plain name in each relation pair.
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
