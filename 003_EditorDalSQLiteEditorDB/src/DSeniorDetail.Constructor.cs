/*
 * Constructor part of a SQLite data-access class that fixes which table holds its senior detail
 * records.
 */
using System.Data.SQLite;

using Editor.Domain.EditorDB;




namespace Editor.DalSQLite.EditorDB

{
	public partial class DSeniorDetail : Basic.DBasic, DalInterface.EditorDB.ISeniorDetail

	{
        /// <summary>
        /// Read-only, so it is set once in the constructor from the domain type's TableName.
        /// </summary>
        private readonly string tableName;

      public DSeniorDetail()  
      {
        tableName = Domain.EditorDB.JW_SeniorDetail.TableName; 
      }
    }
}
