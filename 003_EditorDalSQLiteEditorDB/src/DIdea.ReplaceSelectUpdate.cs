using Editor.Domain.EditorDB;
using global::System;
using global::System.Collections.Generic;
using global::System.Data;
using global::System.Data.Common;
using global::System.Data.SQLite;
using global::System.Linq;
using global::System.Runtime.CompilerServices;
using global::System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Builds the SQLite commands for the JW_Idea table. It never opens a connection or executes
    /// anything, so the caller runs and disposes each returned command.
    /// </summary>
    public partial class DIdea : DBasic, IIdea
    {
        // The replace command writes an image library's columns (OriginPath, PreviewPath, Sha256, PicSize, IdeaShowAreaSort ...)
        // that the idea table lacks: it stays out of the build (DIdea.cs and DIdea.Commands hold this table's).
#if IDEA_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// Returns an insert-or-replace command for one full JW_Idea row. The caller must add a
        /// value for every listed column before executing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder tSB = new StringBuilder();
            // REPLACE INTO deletes any existing row that conflicts on a unique key, then inserts
            // the new row. Any column left out of the list is reset to its default rather than
            // kept.
            tSB.Append(@"REPLACE INTO " + JW_Idea.TableName + @" (");
            tSB.Append(JW_Idea.ColumnName.Uuid + @", ");
            tSB.Append(JW_Idea.ColumnName.State + @", ");
            tSB.Append(JW_Idea.ColumnName.CreateTime + @", ");
            tSB.Append(JW_Idea.ColumnName.ModifyTime + @", ");
            tSB.Append(JW_Idea.ColumnName.OriginPath + @", ");
            tSB.Append(JW_Idea.ColumnName.PreviewPath + @", ");
            tSB.Append(JW_Idea.ColumnName.IsDeleted + @", ");
            tSB.Append(JW_Idea.ColumnName.DeleteTime + @", ");
            tSB.Append(JW_Idea.ColumnName.FileName + @", ");
            tSB.Append(JW_Idea.ColumnName.SourceOrigin + @", ");
            tSB.Append(JW_Idea.ColumnName.DeleteUserName + @", ");
            tSB.Append(JW_Idea.ColumnName.KeyWord + @", ");
            tSB.Append(JW_Idea.ColumnName.IdeaShowAreaSort + @", ");
            tSB.Append(JW_Idea.ColumnName.Location_X + @", ");
            tSB.Append(JW_Idea.ColumnName.Location_Y + @", ");
            tSB.Append(JW_Idea.ColumnName.Goodness + @", ");
            tSB.Append(JW_Idea.ColumnName.ContentType + @", ");
            tSB.Append(JW_Idea.ColumnName.PicType + @", ");
            tSB.Append(JW_Idea.ColumnName.PicSize + @", ");
            tSB.Append(JW_Idea.ColumnName.Version + @", ");
            tSB.Append(JW_Idea.ColumnName.IsUpload + @", ");
            tSB.Append(JW_Idea.ColumnName.UploadTime + @", ");
            tSB.Append(JW_Idea.ColumnName.Sha256 + @", ");
            tSB.Append(JW_Idea.ColumnName.NewLocalPath + @", ");
            tSB.Append(JW_Idea.ColumnName.SourceName + @", ");
            tSB.Append(JW_Idea.ColumnName.DescribeText + @", ");
            tSB.Append(JW_Idea.ColumnName.AssociatedIdeaUuid + @", ");
            tSB.Append(JW_Idea.ColumnName.UploadUserUuid + @", ");
            tSB.Append(JW_Idea.ColumnName.UploadUserName + @", ");
            tSB.Append(JW_Idea.ColumnName.UploadUserType + @", ");
            tSB.Append(JW_Idea.ColumnName.RecoverUserName + @", ");
            tSB.Append(JW_Idea.ColumnName.RejectReason + @", ");
            tSB.Append(JW_Idea.ColumnName.Size + @", ");
            tSB.Append(JW_Idea.ColumnName.RecoverTime);
            // Each placeholder is "?" plus the column name, the same naming the parameters use
            // elsewhere in this class. A column added to the list above also needs its own
            // placeholder here.
            tSB.Append(@") VALUES (");
            tSB.Append(@"?" + JW_Idea.ColumnName.Uuid + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.State + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.CreateTime + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.ModifyTime + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.OriginPath + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.PreviewPath + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.IsDeleted + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.DeleteTime + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.FileName + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.SourceOrigin + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.DeleteUserName + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.KeyWord + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.IdeaShowAreaSort + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.Location_X + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.Location_Y + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.Goodness + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.ContentType + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.PicType + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.PicSize + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.Version + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.IsUpload + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.UploadTime + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.Sha256 + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.NewLocalPath + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.SourceName + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.DescribeText + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.AssociatedIdeaUuid + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.UploadUserUuid + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.UploadUserName + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.UploadUserType + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.RecoverUserName + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.RejectReason + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.Size + @", ");
            tSB.Append(@"?" + JW_Idea.ColumnName.RecoverTime);
            tSB.Append(@")");
            tSB.Append(@";");

            // No parameters are attached here. Binding the row values is left to the caller.
            DbCommand tCommand = new SQLiteCommand
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = tSB.ToString()
            };
            return tCommand;
        }
#endif

        /// <summary>
        /// Builds a SELECT with optional WHERE, ORDER BY and GROUP BY. Only the WHERE clause adds
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder tSB = new StringBuilder();
            List<SQLiteParameter> tSQLiteParameterList = new List<SQLiteParameter>();

            tSB.Append(@"SELECT ");
            // A null or empty column list selects every column of the table.
            if (aColumns == null || aColumns.Length == 0)
            {
                tSB.Append(JW_Idea.TableName + @".* ");
            }
            else
            {
                foreach (var tColumn in aColumns)
                {
                    // A column with no table name is written bare, without a table prefix.
                    if (string.IsNullOrEmpty(tColumn.TableName))
                    {
                        tSB.Append(tColumn.ColumnName + @", ");
                    }
                    else
                    {
                        tSB.Append(tColumn.TableName + @"." + tColumn.ColumnName + @", ");
                    }
                }

                tSB.Remove(tSB.Length - 2, 1);
            }

            tSB.Append(@"FROM " + JW_Idea.TableName + @" ");

            // Filter values are gathered into the list as parameters, not written into the text.
            // They are attached to the command below.
            SqlClauseBuilder.AppendWhere(tSB, aWhere, tSQLiteParameterList);
            SqlClauseBuilder.AppendGroupBy(tSB, aGroups);
            SqlClauseBuilder.AppendOrderBy(tSB, aSorts);

            tSB.Append(";");
            DbCommand tCommand = new SQLiteCommand
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = tSB.ToString()
            };
            tCommand.Parameters.AddRange(tSQLiteParameterList.ToArray());
            return tCommand;
        }

        /// <summary>
        /// Updates the named columns of the rows matching aWhere. The caller must add one parameter
        /// per column, named after that column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to SET. A command whose text is only ";" is
            // returned, so callers always get a runnable command and never null.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = @";"
                };
            }

            StringBuilder tSB = new StringBuilder();
            List<SQLiteParameter> tSQLiteParameterList = new List<SQLiteParameter>();

            tSB.Append(@"UPDATE " + JW_Idea.TableName + @" SET ");

            // Column names are copied into the SQL text as they are, so only real column names may
            // be passed here, never values.
            foreach (var tColumn in aColumns)
            {
                tSB.Append(tColumn + @" = @" + tColumn + @", ");
            }

            tSB.Remove(tSB.Length - 2, 1);

            SqlClauseBuilder.AppendWhere(tSB, aWhere, tSQLiteParameterList);

            tSB.Append(";");

            DbCommand tCommand = new SQLiteCommand
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = tSB.ToString()
            };
            tCommand.Parameters.AddRange(tSQLiteParameterList.ToArray());
            return tCommand;
        }

        /// <summary>
        /// Same as the filtered update, but limited to the single row whose Uuid equals aUuid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = @";"
                };
            }

            StringBuilder tSB = new StringBuilder();
            List<SQLiteParameter> tSQLiteParameterList = new List<SQLiteParameter>();

            tSB.Append(@"UPDATE " + JW_Idea.TableName + @" SET ");

            foreach (var tColumn in aColumns)
            {
                tSB.Append(tColumn + @" = @" + tColumn + @", ");
            }

            tSB.Remove(tSB.Length - 2, 1);

            // If Uuid is among aColumns, its SET placeholder has the same name as this WHERE
            // parameter.
            tSB.Append(@" WHERE " + Editor.Domain.EditorDB.TableColumn.CIdea.UUID + @" = @" + Editor.Domain.EditorDB.TableColumn.CIdea.UUID);

            tSB.Append(@";");

            tSQLiteParameterList.Add(new SQLiteParameter
            {
                ParameterName = Editor.Domain.EditorDB.TableColumn.CIdea.UUID,
                Value = aUuid
            });

            DbCommand tCommand = new SQLiteCommand
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = tSB.ToString()
            };
            tCommand.Parameters.AddRange(tSQLiteParameterList.ToArray());
            return tCommand;
        }


        // The restore command writes the same library's columns (IsDeleted, RecoverTime, RecoverUserName ...): it stays out of the build
        // (DIdea.Commands holds this table's restore).
#if IDEA_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// Marks the matching rows as not deleted, clears who deleted them and when, and stamps the
        /// recovery time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder tSB = new StringBuilder();
            List<SQLiteParameter> tSQLiteParameterList = new List<SQLiteParameter>();

            tSB.Append(@"UPDATE " + JW_Idea.TableName + @" SET ");
            tSB.Append(JW_Idea.ColumnName.IsDeleted + @" = ?" + JW_Idea.ColumnName.IsDeleted + @", ");
            tSB.Append(JW_Idea.ColumnName.DeleteTime + @" = ?" + JW_Idea.ColumnName.DeleteTime + @", ");
            tSB.Append(JW_Idea.ColumnName.DeleteUserName + @" = ?" + JW_Idea.ColumnName.DeleteUserName + @", ");
            tSB.Append(JW_Idea.ColumnName.RecoverTime + @" = ?" + JW_Idea.ColumnName.RecoverTime + @", ");
            tSB.Remove(tSB.Length - 2, 1);

            SqlClauseBuilder.AppendWhere(tSB, aWhere, tSQLiteParameterList);

            tSB.Append(";");

            // These parameters are bound by name, so adding them after the WHERE parameters does
            // not change how they bind.
            tSQLiteParameterList.Add(new SQLiteParameter
            {
                ParameterName = JW_Idea.ColumnName.IsDeleted,
                Value = 0
            });
            // A delete time of 0 together with IsDeleted = 0 is the cleared state this restore
            // writes.
            tSQLiteParameterList.Add(new SQLiteParameter
            {
                ParameterName = JW_Idea.ColumnName.DeleteTime,
                Value = 0
            });
            tSQLiteParameterList.Add(new SQLiteParameter
            {
                ParameterName = JW_Idea.ColumnName.DeleteUserName,
                Value = string.Empty
            });
            // The recovery time is taken when the command is built, not when it is executed.
            tSQLiteParameterList.Add(new SQLiteParameter
            {
                ParameterName = JW_Idea.ColumnName.RecoverTime,
                Value = MyTools.CurrentDateTime()
            });
            DbCommand tCommand = new SQLiteCommand
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = tSB.ToString()
            };
            tCommand.Parameters.AddRange(tSQLiteParameterList.ToArray());
            return tCommand;
        }
#endif
    }
}
