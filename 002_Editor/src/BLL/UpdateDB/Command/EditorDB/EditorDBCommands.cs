/*
 * Supplies three sets of schema-upgrade statements, one class per set, each implementing
 * IUpdateCommand.GetCommand. Each returns a new list of ALTER TABLE ... ADD column strings whose
 * table names come from the static Tablename members of the table classes. Nothing here executes
 * the SQL; the caller receives the list and decides how to run it. The DBKey argument is accepted
 * but not read. Each method builds its list inside a try block, logs any exception and returns
 * null, so callers must handle a null list as well as a full one.
 */
using App.Logging;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Ofly;
using System;
using System.Collections.Generic;

namespace Editor.BLL.UpdateDB.Command.EditorDB
{
    public class EditorDB_20191015 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<string> cmdList = new List<string>();

                // The Windows table statement is built first but only appended at the end, so it
                // sits last in the returned list, after the Phone statements.
                string strPRio = $@"ALTER TABLE {WindowsTable.Tablename}
                               ADD [ExtraScriptEnum] int(4) NOT NULL DEFAULT (0);";
                // Each added column is NOT NULL with a default, so rows already in the table
                // receive the default (0 here) rather than needing a value.
                cmdList.Add($@"ALTER TABLE {NegativeWordTable.Tablename}
                               ADD [Source] smallint NOT NULL DEFAULT (0);");

                cmdList.Add($@"ALTER TABLE {GuidesTable.Tablename}
                               ADD ExtraScriptEnum INT NOT NULL DEFAULT (0);");

                cmdList.Add($@"ALTER TABLE {LinksTable.Tablename}
                               ADD [ExtraScriptEnum] int(4) NOT NULL DEFAULT (0);");

                cmdList.Add($@"ALTER TABLE {LinksTable.Tablename}
                               ADD [IsSearchNegKeyword] INT NOT NULL DEFAULT 0;");

                cmdList.Add($@"ALTER TABLE {LinksTable.Tablename}
                               ADD [MinShowIndex] int NOT NULL DEFAULT 0;");

                cmdList.Add($@"ALTER TABLE {PhoneTable.Tablename}
                               ADD [ExtraScriptEnum] int(4) NOT NULL DEFAULT (0);");

                cmdList.Add($@"ALTER TABLE {PhoneTable.Tablename}
                               ADD [IsSearchNegKeyword] INT NOT NULL DEFAULT 0;");

                cmdList.Add($@"ALTER TABLE {PhoneTable.Tablename}
                               ADD [MinShowIndex] int NOT NULL DEFAULT 0;");

                cmdList.Add(strPRio);

                return cmdList;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // A failure yields null, not a partial list, so no statement from this set reaches
                // the caller.
                return null;
            }
        }
    }

    public class EditorDB_20191118 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // Ten statements; most touch the Script table, while the Group, Keyword and Idea
                // tables each gain one text column defaulting to the empty string. SpecialNumber
                // is the only column here without NOT NULL, so it may later hold NULL even though
                // existing rows get ''.
                return new List<string>()
                {
                    $@"ALTER TABLE {ScriptTable.Tablename}
                        ADD [ChildCount] INT NOT NULL DEFAULT (0);",

                    $@"ALTER TABLE {ScriptTable.Tablename}
                        ADD [ScriptType] INT NOT NULL DEFAULT (0);",

                    $@"ALTER TABLE {GroupTable.Tablename}
                        ADD [GroupCode] varchar(24) NOT NULL DEFAULT '';",

                    $@"ALTER TABLE {KeywordTable.Tablename}
                        ADD [KeywordGroupID] char(36) NOT NULL DEFAULT '';",

                    $@"ALTER TABLE {IdeaTable.Tablename}
                        ADD [IdeaGroupID] char(36) NOT NULL DEFAULT '';",

                    $@"ALTER TABLE {ScriptTable.Tablename}
                        ADD [SpecialNumber] VARCHAR(50) DEFAULT '';",

                    $@"ALTER TABLE {ScriptTable.Tablename}
                        ADD [IsLinkSubLink] INT NOT NULL DEFAULT (0);",

                    $@"ALTER TABLE {ScriptTable.Tablename}
                        ADD [ExtraScriptEnum] INT NOT NULL DEFAULT (0);",

                    $@"ALTER TABLE {ScriptTable.Tablename}
                        ADD [ExtraScriptParen] CHAR(36) NOT NULL DEFAULT '';",

                    $@"ALTER TABLE {ScriptTable.Tablename}
                        ADD [IsSearchNegKeyword] int NOT NULL DEFAULT 0;",
                };
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }

    public class EditorDB_20200103 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // All eight columns go to the Lists table and none is declared NOT NULL; the text
                // columns default to NULL, and the integer flags and Price default to 0.
                return new List<string>()
                {
                    $@"ALTER TABLE {ListsTable.Tablename}
                        ADD [RuleName] VARCHAR(150) DEFAULT NULL;",

                    $@"ALTER TABLE {ListsTable.Tablename}
                        ADD [IsListKeyPrefix] INT DEFAULT 0;",

                    $@"ALTER TABLE {ListsTable.Tablename}
                        ADD [IsListKeyPostfix] INT DEFAULT 0;",

                    $@"ALTER TABLE {ListsTable.Tablename}
                        ADD [IsListIdeaPrefix] INT DEFAULT 0;",

                    $@"ALTER TABLE {ListsTable.Tablename}
                        ADD [IsListIdeaPostfix] INT DEFAULT 0;",

                    $@"ALTER TABLE {ListsTable.Tablename}
                        ADD [TargetTitle] NVARCHAR(280) DEFAULT NULL;",

                    $@"ALTER TABLE {ListsTable.Tablename}
                        ADD [Price] INT DEFAULT 0;",

                    $@"ALTER TABLE {ListsTable.Tablename}
                        ADD [PriceEx] NVARCHAR(200) DEFAULT NULL;",
                };
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
