/*
 * Names the fields of one record layout as string constants, each equal to its identifier. After
 * the shared identity, plan, group and status block, the names form X and XBak pairs. This class
 * lists no PhoneLibRelations, AppLibRelations or ImageLibRelations names, though most of the other
 * non-report classes here do. Reason and LastUpdateTime stand alone.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorArticleDetail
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
        public const string DescText = "DescText";
        public const string DescTextBak = "DescTextBak";
        /// <summary>
        /// Each article n, for n of 1 and 2, has four pairs in fixed order: Article{n}Title,
        /// Article{n}Text, Article{n}Url and Article{n}Pic. A third article would need eight new
        /// names.
        /// </summary>
        public const string Article1Title = "Article1Title";
        public const string Article1TitleBak = "Article1TitleBak";
        public const string Article1Text = "Article1Text";
        public const string Article1TextBak = "Article1TextBak";
        public const string Article1Url = "Article1Url";
        public const string Article1UrlBak = "Article1UrlBak";
        public const string Article1Pic = "Article1Pic";
        public const string Article1PicBak = "Article1PicBak";
        public const string Article2Title = "Article2Title";
        public const string Article2TitleBak = "Article2TitleBak";
        public const string Article2Text = "Article2Text";
        public const string Article2TextBak = "Article2TextBak";
        public const string Article2Url = "Article2Url";
        public const string Article2UrlBak = "Article2UrlBak";
        public const string Article2Pic = "Article2Pic";
        public const string Article2PicBak = "Article2PicBak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        public const string Reason = "Reason";
        public const string LastUpdateTime = "LastUpdateTime";

        /// <summary>
        /// The constructor is empty and sets no state, since every member is a compile-time
        /// constant.
        /// </summary>
        public CSeniorArticleDetail()
        {}
    }
}
