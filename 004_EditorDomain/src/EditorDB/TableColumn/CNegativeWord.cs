/*
 * Two column names, UUID and Word, spelled like their constants.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CNegativeWord
    {

        public const string UUID = "UUID";

        public const string Word = "Word";
    }
}
