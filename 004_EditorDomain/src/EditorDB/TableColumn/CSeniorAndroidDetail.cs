/*
 * Gives one record layout a fixed set of public string constants, each spelled exactly like its
 * own identifier, so callers can write CSeniorAndroidDetail.Title and let the compiler catch a
 * misspelling that a bare literal would hide. Most content names come in pairs: a plain name X,
 * then the name XBak. The UUID, ID, plan, group and four status names, Reason and LastUpdateTime
 * have no XBak partner. The type has no state and no logic, and its members are read only through
 * the type name.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// C# copies const values into every caller at compile time, so a changed value reaches code in
    /// another assembly only after that assembly is rebuilt.
    /// </summary>
    public class CSeniorAndroidDetail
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
        public const string AppnameH1 = "AppnameH1";
        public const string AppnameH1Bak = "AppnameH1Bak";
        public const string AppdescText = "AppdescText";
        public const string AppdescTextBak = "AppdescTextBak";
        public const string AppTag1 = "AppTag1";
        public const string AppTag1Bak = "AppTag1Bak";
        public const string AppTag2 = "AppTag2";
        public const string AppTag2Bak = "AppTag2Bak";
        public const string AppLongDescText = "AppLongDescText";
        public const string AppLongDescTextBak = "AppLongDescTextBak";
        /// <summary>
        /// The unnumbered PicImg pair is followed by the numbered pairs Pic1Img through Pic6Img,
        /// which makes seven picture pairs in all; a new picture slot needs both its X and XBak
        /// names.
        /// </summary>
        public const string PicImg = "PicImg";
        public const string PicImgBak = "PicImgBak";
        public const string Pic1Img = "Pic1Img";
        public const string Pic1ImgBak = "Pic1ImgBak";
        public const string Pic2Img = "Pic2Img";
        public const string Pic2ImgBak = "Pic2ImgBak";
        public const string Pic3Img = "Pic3Img";
        public const string Pic3ImgBak = "Pic3ImgBak";
        public const string Pic4Img = "Pic4Img";
        public const string Pic4ImgBak = "Pic4ImgBak";
        public const string Pic5Img = "Pic5Img";
        public const string Pic5ImgBak = "Pic5ImgBak";
        public const string Pic6Img = "Pic6Img";
        public const string Pic6ImgBak = "Pic6ImgBak";
        public const string AndroiddownloadUrl = "AndroiddownloadUrl";
        public const string AndroiddownloadUrlBak = "AndroiddownloadUrlBak";
        public const string PackageNameH1 = "PackageNameH1";
        public const string PackageNameH1Bak = "PackageNameH1Bak";
        public const string PackageVersionH1 = "PackageVersionH1";
        public const string PackageVersionH1Bak = "PackageVersionH1Bak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        public const string Reason = "Reason";
        /// <summary>
        /// In the three LibRelations pairs the XBak name is declared before the plain name, the
        /// reverse of every earlier pair; declaration order does not change any value.
        /// </summary>
        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
        public const string PhoneLibRelations = "PhoneLibRelations";
        public const string AppLibRelationsBak = "AppLibRelationsBak";
        public const string AppLibRelations = "AppLibRelations";
        public const string ImageLibRelationsBak = "ImageLibRelationsBak";
        public const string ImageLibRelations = "ImageLibRelations";
        public const string LastUpdateTime = "LastUpdateTime";

        /// <summary>
        /// The empty constructor sets nothing, and const members are implicitly static, so they
        /// cannot be reached through an instance; an object of this type has nothing to offer.
        /// </summary>
        public CSeniorAndroidDetail()
        {}
    }
}
