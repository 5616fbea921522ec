// 编辑器数据库 - 高级商品

namespace Editor.Domain.EditorDB
{
    namespace TableColumn
    {
        /// <summary>
        /// Column names of the senior supreme goods table, the widest content layout in this
        /// namespace. It holds the shared Title, DescText, ShowUrl and TargetUrl block, three
        /// picture titles, two product slots, a CheckMore column and four picture images. Every
        /// content column has a Bak twin directly after it. All values are const strings equal to
        /// their names, so callers pick up a change only when rebuilt.
        /// </summary>
        public class CSeniorSupremeGoods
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
            public const string DescText = "DescText";
            public const string DescTextBak = "DescTextBak";
            public const string ShowUrl = "ShowUrl";
            public const string ShowUrlBak = "ShowUrlBak";
            public const string TargetUrl = "TargetUrl";
            public const string TargetUrlBak = "TargetUrlBak";
            /// <summary>
            /// PicTitle1 to PicTitle3 are numbered from 1, each with a Bak twin. The image columns
            /// further down run to 4, so the title and image numbers do not line up one to one.
            /// </summary>
            public const string PicTitle1 = "PicTitle1";
            public const string PicTitle1Bak = "PicTitle1Bak";
            public const string PicTitle2 = "PicTitle2";
            public const string PicTitle2Bak = "PicTitle2Bak";
            public const string PicTitle3 = "PicTitle3";
            public const string PicTitle3Bak = "PicTitle3Bak";
            /// <summary>
            /// The product slots here have only a title, price and URL: ProTitle, ProPrice and
            /// ProUrl, numbered 1 and 2. CSeniorCard's slots also carry ProDesc and ProPicImg.
            /// ProTitle1, ProPrice1 and ProUrl1 have the same string values as in CSeniorCard, so
            /// the same name refers to a column in either table.
            /// </summary>
            public const string ProTitle1 = "ProTitle1";
            public const string ProTitle1Bak = "ProTitle1Bak";
            public const string ProPrice1 = "ProPrice1";
            public const string ProPrice1Bak = "ProPrice1Bak";
            public const string ProUrl1 = "ProUrl1";
            public const string ProUrl1Bak = "ProUrl1Bak";
            public const string ProTitle2 = "ProTitle2";
            public const string ProTitle2Bak = "ProTitle2Bak";
            public const string ProPrice2 = "ProPrice2";
            public const string ProPrice2Bak = "ProPrice2Bak";
            public const string ProUrl2 = "ProUrl2";
            public const string ProUrl2Bak = "ProUrl2Bak";
            /// <summary>
            /// CheckMore and its Bak twin are the only columns in this class that have no digit and
            /// are not part of the shared block.
            /// </summary>
            public const string CheckMore = "CheckMore";
            public const string CheckMoreBak = "CheckMoreBak";
            /// <summary>
            /// PicImg1 through PicImg4, each with a Bak twin, follow CheckMore. No plain PicImg
            /// column exists in this class.
            /// </summary>
            public const string PicImg1 = "PicImg1";
            public const string PicImg1Bak = "PicImg1Bak";
            public const string PicImg2 = "PicImg2";
            public const string PicImg2Bak = "PicImg2Bak";
            public const string PicImg3 = "PicImg3";
            public const string PicImg3Bak = "PicImg3Bak";
            public const string PicImg4 = "PicImg4";
            public const string PicImg4Bak = "PicImg4Bak";
            /// <summary>
            /// The tail from Pause to LastUpdateTime matches the other Senior classes, with the Bak
            /// name first in each relation pair.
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
