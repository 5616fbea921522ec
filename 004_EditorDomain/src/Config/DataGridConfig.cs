/*
 * Holds fixed column setups for data grids as public static fields on nested classes of
 * DataGridConfig. Idea's static constructor fills its five settings once, before its first use: no
 * default sort, the grid columns, the index column, the union column names and the report column
 * names. Every column name comes from EncryptedStrings.Get with a fixed numeric key. Keyword
 * declares the same five static fields but gives them no values, so they stay null until something
 * assigns them. Because the fields are public, static and mutable lists, all callers share one
 * copy per class, and a change made by any caller is seen by all.
 */
using System.Collections.Generic;
using Editor.Domain.SQL.Model;

namespace Editor.Domain.Config
{
    public partial class DataGridConfig
    {
        public partial class Idea
        {
            /// <summary>
            /// The runtime runs this exactly once per application domain, before the first access
            /// to any static member of Idea, so readers never see these fields before they are
            /// filled.
            /// </summary>
            static Idea()
            {
                // Left null rather than set to an empty list, so any code that reads DefaultSort
                // must test for null before it builds an ORDER BY clause from it.
                DefaultSort = null;
                // Lists 23 columns in display order, and every one is bound to the JW_Idea table
                // name, so all columns point to a single source table.
                GridShowColumns = new List<SqlColumn>
                {
                    new SqlColumn { ColumnName = EncryptedStrings.Get(7398), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(5178), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(8368), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(5508), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(8388), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(5524), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(8410), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(8444), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(7794), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(11554), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(7768), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(7506), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(8472), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(8506), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(11594), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(11628), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(11662), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(11696), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(11766), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(11812), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(11878), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(8220), TableName = Editor.Domain.EditorDB.JW_Idea.TableName },
                    new SqlColumn { ColumnName = EncryptedStrings.Get(5124), TableName = Editor.Domain.EditorDB.JW_Idea.TableName }
                };
                // Uses the same key, 7398, as the first entry of GridShowColumns, so the index
                // column is also the first column shown. This is a separate SqlColumn object, not
                // a reference to that list entry, so changing one does not change the other.
                IndexColumn = new SqlColumn { ColumnName = EncryptedStrings.Get(7398), TableName = Editor.Domain.EditorDB.JW_Idea.TableName };
                // Plain strings with no table name attached, unlike the SqlColumn entries above.
                // The list has 10 entries.
                UnionColumns = new List<string>
                {
                    EncryptedStrings.Get(30220), EncryptedStrings.Get(32688), EncryptedStrings.Get(30258), EncryptedStrings.Get(34290), EncryptedStrings.Get(34306),
                    EncryptedStrings.Get(34322), EncryptedStrings.Get(34350), EncryptedStrings.Get(34382), EncryptedStrings.Get(32704), EncryptedStrings.Get(34422)
                };
                // Holds 66 report column names: thirteen rows of five, plus one more at the end.
                // Their order here is the order in which they appear in the list.
                ReportColumns = new List<string>
                {
                    EncryptedStrings.Get(32742), EncryptedStrings.Get(32758), EncryptedStrings.Get(32772), EncryptedStrings.Get(32784), EncryptedStrings.Get(32796),
                    EncryptedStrings.Get(32822), EncryptedStrings.Get(32836), EncryptedStrings.Get(32858), EncryptedStrings.Get(32888), EncryptedStrings.Get(32926),
                    EncryptedStrings.Get(32962), EncryptedStrings.Get(33006), EncryptedStrings.Get(33028), EncryptedStrings.Get(33058), EncryptedStrings.Get(33086),
                    EncryptedStrings.Get(33122), EncryptedStrings.Get(33142), EncryptedStrings.Get(33170), EncryptedStrings.Get(33196), EncryptedStrings.Get(33230),
                    EncryptedStrings.Get(33242), EncryptedStrings.Get(33254), EncryptedStrings.Get(33266), EncryptedStrings.Get(33290), EncryptedStrings.Get(33314),
                    EncryptedStrings.Get(33338), EncryptedStrings.Get(33362), EncryptedStrings.Get(33386), EncryptedStrings.Get(33410), EncryptedStrings.Get(33430),
                    EncryptedStrings.Get(33458), EncryptedStrings.Get(33484), EncryptedStrings.Get(33518), EncryptedStrings.Get(33536), EncryptedStrings.Get(33562),
                    EncryptedStrings.Get(33580), EncryptedStrings.Get(33606), EncryptedStrings.Get(33624), EncryptedStrings.Get(33650), EncryptedStrings.Get(33668),
                    EncryptedStrings.Get(33694), EncryptedStrings.Get(33710), EncryptedStrings.Get(33734), EncryptedStrings.Get(33756), EncryptedStrings.Get(33786),
                    EncryptedStrings.Get(33808), EncryptedStrings.Get(33838), EncryptedStrings.Get(33854), EncryptedStrings.Get(33878), EncryptedStrings.Get(33904),
                    EncryptedStrings.Get(33938), EncryptedStrings.Get(33952), EncryptedStrings.Get(33974), EncryptedStrings.Get(33990), EncryptedStrings.Get(34014),
                    EncryptedStrings.Get(34034), EncryptedStrings.Get(34062), EncryptedStrings.Get(34080), EncryptedStrings.Get(34106), EncryptedStrings.Get(34128),
                    EncryptedStrings.Get(34158), EncryptedStrings.Get(34176), EncryptedStrings.Get(34202), EncryptedStrings.Get(34220), EncryptedStrings.Get(34246), 
                    EncryptedStrings.Get(34264)
                };
            }
        }

        public partial class Keyword
        {
            /// <summary>
            /// These five fields match the settings that Idea fills, but they have no initializer
            /// and no static constructor, so each one starts as null and any reader must handle
            /// that case.
            /// </summary>
            public static List<SqlSort> DefaultSort;
            public static List<SqlColumn> GridShowColumns;
            public static SqlColumn IndexColumn;
            public static List<string> UnionColumns;
            public static List<string> ReportColumns;

            /// <summary>
            /// The constructor is empty, and every field is static, so creating a Keyword instance
            /// neither sets nor resets any of these settings.
            /// </summary>
            public Keyword()
            {
            }
        }
    }
}
