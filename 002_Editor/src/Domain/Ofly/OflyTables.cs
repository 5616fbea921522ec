using Editor.Domain.EditorDB.TableName;

namespace Editor.Domain.Ofly
{
    // 升级命令所改的表名: the tables that the schema update commands alter, by the editor
    // database's table names where it has one.

    public static class WindowsTable { public const string Tablename = EditorDBTable.JW_Windows; }

    public static class NegativeWordTable { public const string Tablename = EditorDBTable.JW_NegativeWord; }

    public static class GuidesTable { public const string Tablename = EditorDBTable.JW_Guides; }

    public static class ShortGuideTable { public const string Tablename = EditorDBTable.JW_ShortGuides; }

    public static class LinksTable { public const string Tablename = EditorDBTable.JW_Links; }

    public static class PhoneTable { public const string Tablename = EditorDBTable.JW_Phone; }

    public static class GroupTable { public const string Tablename = EditorDBTable.JW_Group; }

    public static class KeywordTable { public const string Tablename = EditorDBTable.JW_Keyword; }

    public static class IdeaTable { public const string Tablename = EditorDBTable.JW_Idea; }

    public static class ListsTable { public const string Tablename = EditorDBTable.JW_Lists; }

    public static class ShortSublinkTable { public const string Tablename = EditorDBTable.JW_PCShortSublinks; }

    public static class ScriptTable { public const string Tablename = EditorDBTable.JW_Sublink; }

    public static class ImportExcelCfgTable { public const string Tablename = "ImportExcelCfg"; }
}
