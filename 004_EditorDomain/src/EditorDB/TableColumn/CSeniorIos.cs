namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorIos
    {
        /// <summary>
        /// Every member is const and therefore static, so an instance from this constructor holds
        /// none of them.
        /// </summary>
        public CSeniorIos()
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
        /// <summary>
        /// The app name, description and download URL carry no number, since this class holds a
        /// single app.
        /// </summary>
        public const string AppnameH1 = "AppnameH1";
        public const string AppnameH1Bak = "AppnameH1Bak";
        public const string AppdescText = "AppdescText";
        public const string AppdescTextBak = "AppdescTextBak";
        public const string ShowUrl = "ShowUrl";
        public const string ShowUrlBak = "ShowUrlBak";
        public const string TargetUrl = "TargetUrl";
        public const string TargetUrlBak = "TargetUrlBak";
        public const string PicImg = "PicImg";
        public const string PicImgBak = "PicImgBak";
        /// <summary>
        /// The download URL pair is separate from ShowUrl and TargetUrl above it.
        /// </summary>
        public const string IosdownloadUrl = "IosdownloadUrl";
        public const string IosdownloadUrlBak = "IosdownloadUrlBak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        /// <summary>
        /// Reason has no Bak twin.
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
