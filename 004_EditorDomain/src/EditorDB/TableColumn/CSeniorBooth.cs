namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorBooth
    {
        /// <summary>
        /// Since all members are const and therefore static, they are reached only through the type
        /// name. This constructor yields an object with nothing to read.
        /// </summary>
        public CSeniorBooth()
        {
        }
        public  const string UUID = "UUID";
        public const string ID = "ID";
        public  const string PlanUUID = "PlanUUID";
        public const string PlanID = "PlanID";
        public const string GroupUUID = "GroupUUID";
        public const string GroupID = "GroupID";
        /// <summary>
        /// The four status names have no Bak twin.
        /// </summary>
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
        /// Each of the three groups holds four names: SubpathH1n, SubpathTextn, PicnImg and
        /// SubpathUrln. Group 3 is SubpathH13, SubpathText3, Pic3Img and SubpathUrl3. With Bak
        /// twins that is 24 names.
        /// </summary>
        public const string SubpathH11 = "SubpathH11";
        public const string SubpathH11Bak = "SubpathH11Bak";
        public const string SubpathText1 = "SubpathText1";
        public const string SubpathText1Bak = "SubpathText1Bak";
        /// <summary>
        /// The picture name carries its group index in the middle (Pic1Img), while the other names
        /// of the group end with it.
        /// </summary>
        public const string Pic1Img = "Pic1Img";
        public const string Pic1ImgBak = "Pic1ImgBak";
        public const string SubpathUrl1 = "SubpathUrl1";
        public const string SubpathUrl1Bak = "SubpathUrl1Bak";
        public const string SubpathH12 = "SubpathH12";
        public const string SubpathH12Bak = "SubpathH12Bak";
        public const string SubpathText2 = "SubpathText2";
        public const string SubpathText2Bak = "SubpathText2Bak";
        public const string Pic2Img = "Pic2Img";
        public const string Pic2ImgBak = "Pic2ImgBak";
        public const string SubpathUrl2 = "SubpathUrl2";
        public const string SubpathUrl2Bak = "SubpathUrl2Bak";
        public const string SubpathH13 = "SubpathH13";
        public const string SubpathH13Bak = "SubpathH13Bak";
        public const string SubpathText3 = "SubpathText3";
        public const string SubpathText3Bak = "SubpathText3Bak";
        public const string Pic3Img = "Pic3Img";
        public const string Pic3ImgBak = "Pic3ImgBak";
        public const string SubpathUrl3 = "SubpathUrl3";
        public const string SubpathUrl3Bak = "SubpathUrl3Bak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        /// <summary>
        /// Reason has no Bak twin, whereas Pause and Repeat just above it do.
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
