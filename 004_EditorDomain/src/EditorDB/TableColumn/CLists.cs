/*
 * Holds the column names of a table as string constants, each value spelled exactly like its
 * constant, so callers can write CLists.Title1 instead of a bare literal. Most content columns
 * come in pairs: a name, and the same name ending in Bak. They repeat in six numbered slots, 1
 * through 6, each with Title, Description, Text, Url and ClickTitle. The identifying and status
 * columns at the top use the same strings as several other classes in this namespace, so a lookup
 * by string cannot tell which class a name came from.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// Only const members, which C# makes static, so no instance is needed; the values are
    /// compile-time constants copied into each caller, so changing one means rebuilding every
    /// assembly that reads it.
    /// </summary>
    public class CLists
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

        /// <summary>
        /// From Tag down to ClickTitle6Bak, every column has a partner whose name adds the Bak
        /// suffix.
        /// </summary>
        public const string Tag = "Tag";

        public const string TagBak = "TagBak";

        public const string Pause = "Pause";

        public const string PauseBak = "PauseBak";

        public const string Repeat = "Repeat";

        public const string RepeatBak = "RepeatBak";

        /// <summary>
        /// Slot 1 of six; slots 2 to 6 repeat the same five columns and their Bak partners with
        /// only the digit changed, e.g. slot 2 starts with Title2 and Title2Bak.
        /// </summary>
        public const string Title1 = "Title1";

        public const string Title1Bak = "Title1Bak";

        public const string Description1 = "Description1";

        public const string Description1Bak = "Description1Bak";

        public const string Text1 = "Text1";

        public const string Text1Bak = "Text1Bak";

        public const string Url1 = "Url1";

        public const string Url1Bak = "Url1Bak";

        public const string ClickTitle1 = "ClickTitle1";

        public const string ClickTitle1Bak = "ClickTitle1Bak";

        public const string Title2 = "Title2";

        public const string Title2Bak = "Title2Bak";

        public const string Description2 = "Description2";

        public const string Description2Bak = "Description2Bak";

        public const string Text2 = "Text2";

        public const string Text2Bak = "Text2Bak";

        public const string Url2 = "Url2";

        public const string Url2Bak = "Url2Bak";

        public const string ClickTitle2 = "ClickTitle2";

        public const string ClickTitle2Bak = "ClickTitle2Bak";

        public const string Title3 = "Title3";

        public const string Title3Bak = "Title3Bak";

        public const string Description3 = "Description3";

        public const string Description3Bak = "Description3Bak";

        public const string Text3 = "Text3";

        public const string Text3Bak = "Text3Bak";

        public const string Url3 = "Url3";

        public const string Url3Bak = "Url3Bak";

        public const string ClickTitle3 = "ClickTitle3";

        public const string ClickTitle3Bak = "ClickTitle3Bak";

        public const string Title4 = "Title4";

        public const string Title4Bak = "Title4Bak";

        public const string Description4 = "Description4";

        public const string Description4Bak = "Description4Bak";

        public const string Text4 = "Text4";

        public const string Text4Bak = "Text4Bak";

        public const string Url4 = "Url4";

        public const string Url4Bak = "Url4Bak";

        public const string ClickTitle4 = "ClickTitle4";

        public const string ClickTitle4Bak = "ClickTitle4Bak";

        public const string Title5 = "Title5";

        public const string Title5Bak = "Title5Bak";

        public const string Description5 = "Description5";

        public const string Description5Bak = "Description5Bak";

        public const string Text5 = "Text5";

        public const string Text5Bak = "Text5Bak";

        public const string Url5 = "Url5";

        public const string Url5Bak = "Url5Bak";

        public const string ClickTitle5 = "ClickTitle5";

        public const string ClickTitle5Bak = "ClickTitle5Bak";

        public const string Title6 = "Title6";

        public const string Title6Bak = "Title6Bak";

        public const string Description6 = "Description6";

        public const string Description6Bak = "Description6Bak";

        public const string Text6 = "Text6";

        public const string Text6Bak = "Text6Bak";

        public const string Url6 = "Url6";

        public const string Url6Bak = "Url6Bak";

        public const string ClickTitle6 = "ClickTitle6";

        public const string ClickTitle6Bak = "ClickTitle6Bak";

        /// <summary>
        /// Cause and LastUpdateTime have no Bak partner.
        /// </summary>
        public const string Cause = "Cause";

        public const string LastUpdateTime = "LastUpdateTime";
    }
}
