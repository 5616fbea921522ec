/*
 * Names one record layout's fields as string constants equal to their identifiers. The unpaired
 * identity, plan, group and status block comes first. Then come the Tag, Title, DescText, ShowUrl
 * and TargetUrl pairs and three numbered blocks, followed by the Pause, Repeat, Reason,
 * LibRelations and LastUpdateTime names. The type holds no state.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorSubChain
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
        /// Block n, for n from 1 to 3, is H{n}1, Text{n} and Target{n}, each with its XBak partner.
        /// Only the H names carry a second digit, which is always 1 here.
        /// </summary>
        public const string H11 = "H11";
        public const string H11Bak = "H11Bak";
        public const string Text1 = "Text1";
        public const string Text1Bak = "Text1Bak";
        public const string Target1 = "Target1";
        public const string Target1Bak = "Target1Bak";
        public const string H21 = "H21";
        public const string H21Bak = "H21Bak";
        public const string Text2 = "Text2";
        public const string Text2Bak = "Text2Bak";
        public const string Target2 = "Target2";
        public const string Target2Bak = "Target2Bak";
        public const string H31 = "H31";
        public const string H31Bak = "H31Bak";
        public const string Text3 = "Text3";
        public const string Text3Bak = "Text3Bak";
        public const string Target3 = "Target3";
        public const string Target3Bak = "Target3Bak";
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
        /// The constructor is empty and nothing is initialised. The constants are read through the
        /// type name.
        /// </summary>
        public CSeniorSubChain()
        {}
    }
}
