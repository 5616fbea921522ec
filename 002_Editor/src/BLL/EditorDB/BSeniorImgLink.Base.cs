using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The members of 组件图片管理 that BSeniorImgLink.cs calls and no first-commit piece holds:
    /// the reader over a built command, the read of one row on an open connection, and the
    /// defaults of a new row, in the form of the other advanced components.
    /// </summary>
    public partial class BSeniorImgLink
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader dr = _dal.ExecuteReader(_Comm))
                {
                    if (dr != null)
                    {
                        aCallback(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorImgLink GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                wheres.Add(_dal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorImgLink.UUID), aUUID));
                using (DbCommand comm = _dal.GetSelectCommand(aConn, wheres, null, null, aColumns))
                using (DbDataReader reader = _dal.ExecuteReader(comm))
                {
                    if (reader != null && reader.Read())
                    {
                        MSeniorImgLink model = new MSeniorImgLink();
                        ReaderToModel(reader, model, aColumns);
                        return model;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorImgLink aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    aSource.Tag = ETagType.Add;
                    aSource.TagBak = ETagType.Add;
                    aSource.Reason = string.Empty;
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
