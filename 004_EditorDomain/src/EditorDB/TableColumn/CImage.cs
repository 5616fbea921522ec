/*
 * Names image column names as constants equal to their identifiers. Unlike CGroup or CKeyword, it
 * has no LocalStatus or LastUpdateTime column. Its timing is held in AddTime and UpdateTIme
 * instead.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CImage
    {
        public const string UUID = "UUID";
        public const string ID = "ID";
        public const string URL = "URL";
        public const string OnlineURL = "OnlineURL";
        public const string Width = "Width";
        public const string Height = "Height";
        public const string OnlineStatus = "OnlineStatus";

        public const string Tag = "Tag";
        public const string TagBak = "TagBak";
        public const string TagWord = "TagWord";
        public const string TagWordBak = "TagWordBak";
        public const string Type = "Type";
        public const string Source = "Source";
        public const string AddTime = "AddTime";
        public const string UpdateTIme = "UpdateTIme";
        public const string IsBindGroup = "IsBindGroup";
    }
}
