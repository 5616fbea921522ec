namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorIosMulti
    {
        /// <summary>
        /// Members are const and so static, which leaves an instance of this class with nothing to
        /// read.
        /// </summary>
        public CSeniorIosMulti()
        {
        }
        public  const string UUID = "UUID";
        public const string ID = "ID";
        public  const string PlanUUID = "PlanUUID";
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
        /// In each app group the index follows Appname and Pic and ends IosdownloadUrl, so app 2 is
        /// Appname2H1, Pic2Img and IosdownloadUrl2. The H1 stays the same in every group. Three
        /// names with Bak twins across three apps make 18.
        /// </summary>
        public const string Appname1H1 = "Appname1H1";
        public const string Appname1H1Bak = "Appname1H1Bak";
        public const string Pic1Img = "Pic1Img";
        public const string Pic1ImgBak = "Pic1ImgBak";
        public const string IosdownloadUrl1 = "IosdownloadUrl1";
        public const string IosdownloadUrl1Bak = "IosdownloadUrl1Bak";
        public const string Appname2H1 = "Appname2H1";
        public const string Appname2H1Bak = "Appname2H1Bak";
        public const string Pic2Img = "Pic2Img";
        public const string Pic2ImgBak = "Pic2ImgBak";
        public const string IosdownloadUrl2 = "IosdownloadUrl2";
        public const string IosdownloadUrl2Bak = "IosdownloadUrl2Bak";
        /// <summary>
        /// App 3 follows the same pattern with index 3.
        /// </summary>
        public const string Appname3H1 = "Appname3H1";
        public const string Appname3H1Bak = "Appname3H1Bak";
        public const string Pic3Img = "Pic3Img";
        public const string Pic3ImgBak = "Pic3ImgBak";
        public const string IosdownloadUrl3 = "IosdownloadUrl3";
        public const string IosdownloadUrl3Bak = "IosdownloadUrl3Bak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        /// <summary>
        /// Reason has no Bak twin.
        /// </summary>
        public const string Reason = "Reason";
        /// <summary>
        /// Each relation pair lists its Bak name first.
        /// </summary>
        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
        public const string PhoneLibRelations = "PhoneLibRelations";
        public const string AppLibRelationsBak = "AppLibRelationsBak";
        public const string AppLibRelations = "AppLibRelations";
        public const string ImageLibRelationsBak = "ImageLibRelationsBak";
        public const string ImageLibRelations = "ImageLibRelations";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
