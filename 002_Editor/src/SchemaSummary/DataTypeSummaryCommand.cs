/*
 * Builds, rather than runs, a creation script for two helper tables: DIY_SQLite_MinMax, which
 * holds a MinId/MaxId pair per table name, and ImportExcelCfg, which holds import settings plus
 * its own MinId and MaxId. While building the list, GetCommand calls getMaxId, which does query
 * the database through a DBHelper for the given key, and bakes the result into the seed row named
 * 'All'. The list order matters: each CREATE must run before the INSERT that fills it, and the
 * UPDATE script from GetExportRealCommandSql comes last because it reads those seeded rows. Any
 * exception is logged and yields null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Ofly;

namespace SchemaSummary
{
    class DataTypeSummaryCommand : Editor.BLL.UpdateDB.Command.IUpdateCommand
    {
        public List<string> GetCommand(DBKey c)
        {
            try
            {
                var sqlArray = new List<string>();

                sqlArray.Add($@"CREATE TABLE [DIY_SQLite_MinMax] ( 
                    [TableName]   CHAR (30) NOT NULL 
                    DEFAULT ''                     ,
                    [MinId]       INTEGER  NOT NULL 
                    DEFAULT 0,
                    [MaxId]       INTEGER  NOT NULL 
                    DEFAULT 0
                    );");

                // The highest id is read once, while the list is built, and embedded as a literal;
                // rows added to the source tables afterwards are not reflected in the script.
                long startId = getMaxId(c);

                // Seeds the 'All' row with MinId set to that maximum and MaxId set to 0; the later
                // UPDATE statements read and write this row by its name.
                sqlArray.Add($@"insert into DIY_SQLite_MinMax (TableName,MinId,MaxId) values ('All','{startId}',0);");

                sqlArray.Add(@"
                CREATE TABLE ImportExcelCfg (
                [FUserId]          NCHAR (36)     ,
                [FProjectFID]      NCHAR (36)     ,
                [FSourceStartLine] INTEGER        NOT NULL,
                [FSourceEndLine]   INTEGER        DEFAULT (0) NOT NULL,
                [FTargetStartLine] INTEGER        NOT NULL,
                [FTargetEndLine]   INTEGER        NOT NULL,
                [IdentifiyMode] integer not null default 0,
                [FJsonData] text,
                [MinId]            NCHAR (36)     COLLATE NOCASE
                NOT NULL
                DEFAULT '',
                [MaxId]            NCHAR (36)     COLLATE NOCASE
                NOT NULL
                DEFAULT '',
                [Memo]             NVARCHAR (480)  DEFAULT NULL
                );");

                // Inserts the single default settings row; the MinId and MaxId UPDATEs built
                // further down have no filter on ImportExcelCfg, so they write to this row and any
                // others present.
                var SQL = @"INSERT INTO ImportExcelCfg([FUserId],[FProjectFID],[FSourceStartLine],[FSourceEndLine],[FTargetStartLine],[FTargetEndLine],[IdentifiyMode],[FJsonData],[MinId],[MaxId],[Memo])
 VALUES ('','',1,1,2,0,'0','','','','');";

                sqlArray.Add(SQL);

                sqlArray.Add(GetExportRealCommandSql());

                return sqlArray;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Takes the largest id reported by GetMax across fifteen entity tables for the key, all
        /// read over the same connection. A value is kept only when it is strictly greater than the
        /// current maximum, which starts at -1. For example, Account 500, Keyword 1200 and the rest
        /// lower gives 1200, while every call returning -1 or less gives -1.
        /// </summary>
        private long getMaxId(DBKey c)
        {
            try
            {
                var helper = new Editor.BLL.Factory.DBHelper(c);

                // The key's string form is the filter passed to every GetMax call.
                var baseGuid = c.ToString();

                long max = -1;
                long id = -1;

                if (id > max)
                {
                    max = id;
                }

                //账户和计划可能比较靠前，取较大值
                id = DalFactory.EditorDB.Account.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.Plan.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.Group.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.Keyword.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.Idea.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.Sublink.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.Phone.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.Windows.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.Guides.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.Lists.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.Links.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.PCShortSublinks.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.MobileShortSublinks.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.ShortGuides.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                id = DalFactory.EditorDB.NegativeWord.GetMax(helper.Conn, baseGuid);
                if (id > max)
                {
                    max = id;
                }

                return max;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // If any query throws, the partial maximum is discarded and the value from
                // MyTools.GuidToLongID becomes the seed instead.
                return Pro.Common.MyTools.GuidToLongID();
            }
        }

        private string GetExportRealCommandSql()
        {
            try
            {
                // One entry per table whose range is recorded; each key becomes the table name in
                // the generated UPDATEs, and the statements for all entries are joined into one
                // string.
                var dic = new Dictionary<string, EDataType>();
                dic.Add("ImportExcelCfg", EDataType.None);
                dic.Add("DIY_SQLite_MinMax", EDataType.None);

                var sb = new StringBuilder();

                foreach (var item in dic)
                {
                    sb.AppendLine(GetExportRealCommandSqlImport(item.Key, item.Value));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                // On failure the method falls through to return an empty string, which GetCommand
                // still adds to its list as one entry.
                LogContext.GetLogger().Print.Error("垃圾数据，需要清理数据库文件", ex);
            }

            return "";
        }

        /// <summary>
        /// Produces five UPDATE ... FROM statements for one table. They copy the 'All' row's MaxId
        /// into this table's MinId, take this table's MaxId from its first row via a scalar
        /// subquery (so the table must have a MaxId column), and copy that back into the 'All'
        /// row's MinId. They then write this table's MinId and MaxId into every ImportExcelCfg row.
        /// The first three change only rows whose TableName matches.
        /// </summary>
        private string GetExportRealCommandSqlImport(string tableName, EDataType dataType)
        {
            var sb = new StringBuilder();

            sb.AppendLine($@"UPDATE DIY_SQLite_MinMax
SET MinId = B.MinId
FROM DIY_SQLite_MinMax A, (SELECT (SELECT MaxId FROM DIY_SQLite_MinMax WHERE TableName='All') AS MinId) B
WHERE A.TableName='{tableName}';");
            sb.AppendLine($@"UPDATE DIY_SQLite_MinMax
SET MaxId = B.MaxId
FROM DIY_SQLite_MinMax A, (SELECT (SELECT MaxId FROM {tableName}) AS MaxId) B
WHERE A.TableName='{tableName}';");
            sb.AppendLine($@"UPDATE DIY_SQLite_MinMax
SET MinId = B.MaxId
FROM DIY_SQLite_MinMax A, DIY_SQLite_MinMax B
WHERE A.TableName='All' AND B.TableName='{tableName}';");
            sb.AppendLine($@"UPDATE ImportExcelCfg
SET MinId = B.MinId
FROM ImportExcelCfg A, DIY_SQLite_MinMax B
WHERE B.TableName='{tableName}';");
            sb.AppendLine($@"UPDATE ImportExcelCfg
SET MaxId = B.MaxId
FROM ImportExcelCfg A, DIY_SQLite_MinMax B
WHERE B.TableName='{tableName}';");

            return sb.ToString();
        }
    }
}
