using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The connection-level reads that BSeniorBooth.Generated calls (GetByIndex by key, the
    /// Get*DataReader readers); no piece holds them. In BSeniorBooking.CheckParaDataAccess's form.
    /// </summary>
    public partial class BSeniorBooth
    {
        /// <summary>
        /// The first row whose UUID is aUUID on the connection, null when none (or on failure).
        /// </summary>
        public static MSeniorBooth GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                wheres.Add(bl.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, aUUID));
                using (DbCommand comm = bl.GetSelectCommand(aConn, wheres, null, null, aColumns))
                using (DbDataReader reader = bl.ExecuteReader(comm))
                {
                    if (reader != null && reader.Read())
                    {
                        MSeniorBooth vModel = new MSeniorBooth();
                        ReaderToModel(reader, vModel, aColumns);
                        return vModel;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Runs the command and hands its reader to the callback.
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader reader = bl.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
