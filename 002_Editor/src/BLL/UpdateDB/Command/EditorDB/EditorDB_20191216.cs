/*
 * Supplies an ordered batch of SQL statements that rebuilds three tables as an IUpdateCommand.
 * Each table is dropped if present and then created, so any rows it held are discarded.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.DalInterface;
using App.Logging;

namespace Editor.BLL.UpdateDB.Command.EditorDB
{
    public class EditorDB_20191216 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // Order matters: each DROP runs before its CREATE, and each CREATE INDEX follows
                // the CREATE TABLE it names, which must exist first.
                return new List<string>() { 
"DROP  TABLE IF EXISTS \"SelfWordCollection\";",
"CREATE TABLE \"SelfWordCollection\" (\"Id\" integer NOT NULL ,\"CarModelID\" integer NOT NULL ,\"Words\" TEXT ,\"IsDeleted\" integer NOT NULL DEFAULT 0, PRIMARY KEY (\"Id\") );",
"CREATE INDEX \"index_CarModelID\" ON \"SelfWordCollection\" (\"CarModelID\" ASC)",
"DROP  TABLE IF EXISTS \"HotWordCollection\";",
"CREATE TABLE \"HotWordCollection\" (\"Id\" integer NOT NULL ,\"Words\" TEXT ,\"IsDeleted\" integer NOT NULL DEFAULT 0, \"CreateTime\" TEXT, PRIMARY KEY (\"Id\") );",
"DROP  TABLE IF EXISTS \"SellPointCollection\";",
"CREATE TABLE \"SellPointCollection\" (\"Id\" integer NOT NULL ,\"CarModelId\" integer NOT NULL ,\"InsertContent\" TEXT ,\"Word\" TEXT ,\"Separator\" TEXT ,\"Example\" TEXT ,\"CreateTime\" TEXT, \"Selected\" integer NOT NULL,\"IsDeleted\" integer NOT NULL DEFAULT 0, PRIMARY KEY (\"Id\") );",
"CREATE INDEX \"index_SellPointCollection_CarModelId\" ON \"SellPointCollection\" (\"CarModelId\" ASC)",
                };
            }
            catch (Exception e)
            {
                // On an exception the error is logged and null is returned instead of a list, so
                // callers must handle a null batch.
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
    }
}
