/*
 * Collects one record layout's names as string constants whose values equal their identifiers.
 * After the shared unpaired identity, plan, group and status block, and the Tag, Title, ShowUrl
 * and TargetUrl pairs, come two product blocks of seven X and XBak pairs each. The type closes
 * with the Pause, Repeat, Reason, LibRelations and LastUpdateTime names. The type is stateless,
 * and const values are fixed into callers when they compile.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorGoodsCardSlogan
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
        public const string ShowUrl = "ShowUrl";
        public const string ShowUrlBak = "ShowUrlBak";
        public const string TargetUrl = "TargetUrl";
        public const string TargetUrlBak = "TargetUrlBak";
        /// <summary>
        /// Product block 1 runs ProTitle1, ProDesc1, ProH11, ProH12, ProPrice1, ProUrl1 and
        /// ProPicImg1, each with its XBak pair. In ProH11 and ProH12 the first digit is the block
        /// number and the second counts 1 to 2 within the block.
        /// </summary>
        public const string ProTitle1 = "ProTitle1";
        public const string ProTitle1Bak = "ProTitle1Bak";
        public const string ProDesc1 = "ProDesc1";
        public const string ProDesc1Bak = "ProDesc1Bak";
        public const string ProH11 = "ProH11";
        public const string ProH11Bak = "ProH11Bak";
        public const string ProH12 = "ProH12";
        public const string ProH12Bak = "ProH12Bak";
        public const string ProPrice1 = "ProPrice1";
        public const string ProPrice1Bak = "ProPrice1Bak";
        public const string ProUrl1 = "ProUrl1";
        public const string ProUrl1Bak = "ProUrl1Bak";
        public const string ProPicImg1 = "ProPicImg1";
        public const string ProPicImg1Bak = "ProPicImg1Bak";
        /// <summary>
        /// Product block 2 repeats block 1's order with the digit 2, so ProH21 and ProH22 belong to
        /// this block. A new block would need fourteen names in this order.
        /// </summary>
        public const string ProTitle2 = "ProTitle2";
        public const string ProTitle2Bak = "ProTitle2Bak";
        public const string ProDesc2 = "ProDesc2";
        public const string ProDesc2Bak = "ProDesc2Bak";
        public const string ProH21 = "ProH21";
        public const string ProH21Bak = "ProH21Bak";
        public const string ProH22 = "ProH22";
        public const string ProH22Bak = "ProH22Bak";
        public const string ProPrice2 = "ProPrice2";
        public const string ProPrice2Bak = "ProPrice2Bak";
        public const string ProUrl2 = "ProUrl2";
        public const string ProUrl2Bak = "ProUrl2Bak";
        public const string ProPicImg2 = "ProPicImg2";
        public const string ProPicImg2Bak = "ProPicImg2Bak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        public const string Reason = "Reason";
        /// <summary>
        /// As in the other classes here, each LibRelations XBak name comes before its plain name.
        /// </summary>
        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
        public const string PhoneLibRelations = "PhoneLibRelations";
        public const string AppLibRelationsBak = "AppLibRelationsBak";
        public const string AppLibRelations = "AppLibRelations";
        public const string ImageLibRelationsBak = "ImageLibRelationsBak";
        public const string ImageLibRelations = "ImageLibRelations";
        public const string LastUpdateTime = "LastUpdateTime";

        /// <summary>
        /// The empty constructor sets nothing, and const members can't be read from an instance.
        /// </summary>
        public CSeniorGoodsCardSlogan()
        {}
    }
}
