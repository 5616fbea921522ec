/*
 * Holds one record layout's names as string constants equal to their identifiers, most in X and
 * XBak pairs. After the unpaired identity, plan, group and status block come Tag, Title, DescText,
 * ShowUrl and TargetUrl. Then come three picture titles, two heading rows with their own target
 * addresses, More, four numbered pictures and the closing Pause, Repeat, Reason, LibRelations and
 * LastUpdateTime names. Nothing here holds state or runs logic. Changed values reach other
 * assemblies only when they recompile.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorNavigationSupremacy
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
        /// The number sits in the middle of these names, as in PicImg1Title, and only slots 1 to 3
        /// are declared.
        /// </summary>
        public const string PicImg1Title = "PicImg1Title";
        public const string PicImg1TitleBak = "PicImg1TitleBak";
        public const string PicImg2Title = "PicImg2Title";
        public const string PicImg2TitleBak = "PicImg2TitleBak";
        public const string PicImg3Title = "PicImg3Title";
        public const string PicImg3TitleBak = "PicImg3TitleBak";
        /// <summary>
        /// Row 1 is H11 to H14 followed by TargetUrl1. In each H name the first digit is the row
        /// and the second is the position, from 1 to 4.
        /// </summary>
        public const string H11 = "H11";
        public const string H11Bak = "H11Bak";
        public const string H12 = "H12";
        public const string H12Bak = "H12Bak";
        public const string H13 = "H13";
        public const string H13Bak = "H13Bak";
        public const string H14 = "H14";
        public const string H14Bak = "H14Bak";
        public const string TargetUrl1 = "TargetUrl1";
        public const string TargetUrl1Bak = "TargetUrl1Bak";
        /// <summary>
        /// Row 2 mirrors row 1 with first digit 2, ending in TargetUrl2. A third row would need H31
        /// to H34 and TargetUrl3, with XBak partners.
        /// </summary>
        public const string H21 = "H21";
        public const string H21Bak = "H21Bak";
        public const string H22 = "H22";
        public const string H22Bak = "H22Bak";
        public const string H23 = "H23";
        public const string H23Bak = "H23Bak";
        public const string H24 = "H24";
        public const string H24Bak = "H24Bak";
        public const string TargetUrl2 = "TargetUrl2";
        public const string TargetUrl2Bak = "TargetUrl2Bak";
        public const string More = "More";
        public const string MoreBak = "MoreBak";
        /// <summary>
        /// Four picture pairs, Pic1Img to Pic4Img, use the digit-in-the-middle spelling.
        /// </summary>
        public const string Pic1Img = "Pic1Img";
        public const string Pic1ImgBak = "Pic1ImgBak";
        public const string Pic2Img = "Pic2Img";
        public const string Pic2ImgBak = "Pic2ImgBak";
        public const string Pic3Img = "Pic3Img";
        public const string Pic3ImgBak = "Pic3ImgBak";
        public const string Pic4Img = "Pic4Img";
        public const string Pic4ImgBak = "Pic4ImgBak";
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

        /// <summary>
        /// The empty constructor sets nothing, since all members are static constants.
        /// </summary>
        public CSeniorNavigationSupremacy()
        {}
    }
}
