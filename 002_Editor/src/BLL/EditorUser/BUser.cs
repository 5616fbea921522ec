using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorUser;
using Editor.Domain.EditorUser.TableColumn;
using Privonex.MainSDK;
using Privonex.MainSDK.Common;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyModels.User;

namespace Editor.BLL.EditorUser
{
    /// <summary>
    /// 用户表：本机登记的账户（JW_User），在用户库（不带账户的账户数据库 {DBFolder}/AccountDB.db）中；
    /// 每个账户自己的数据库在 {DBFolder}/{账户ID}/ 下
    /// </summary>
    public class BUser
    {
        /// <summary>
        /// 用户库的Key
        /// </summary>
        private static readonly DBKey UserDBKey = new DBKey() { DBType = EDBType.AccountDB };

        private static readonly object mLock = new object();

        private static readonly string[] mColumns = new string[]
        {
            CUser.ID, CUser.AccountName, CUser.LoginName, CUser.AgentName, CUser.AccessToken, CUser.RefreshToken, CUser.LastUpdateTime
        };

        /// <summary>
        /// 创建账户：先在账户服务登记，成功后记入本机用户表
        /// </summary>
        /// <param name="aAccount">账户</param>
        /// <returns>账户服务的结果</returns>
        public static Result<object> CreateAccount(AccAdd aAccount)
        {
            try
            {
                Result<object> _Result = ConvertResult<object>.ConvertToV1(new UserService().AccAdd(aAccount));
                if (_Result.Status != EResutStatus.OK)
                {
                    return _Result;
                }
                MUser _User = new MUser()
                {
                    ID = aAccount.Aid,
                    AccountName = aAccount.AName,
                    LoginName = aAccount.LName,
                    AgentName = string.Empty,
                    AccessToken = aAccount.AccessToken ?? string.Empty,
                    RefreshToken = string.Empty,
                    LastUpdateTime = DateTime.Now
                };
                lock (mLock)
                {
                    DbConnection _Conn = GetUserConn();
                    using (DbCommand _Comm = _Conn.CreateCommand())
                    {
                        _Comm.CommandText = "REPLACE INTO " + JW_User.TableName + " (" + string.Join(",", mColumns) + ") VALUES ("
                            + string.Join(",", mColumns.Select(c => "@" + c)) + ");";
                        AddParameter(_Comm, CUser.ID, _User.SqlGetID());
                        AddParameter(_Comm, CUser.AccountName, _User.SqlGetAccountName());
                        AddParameter(_Comm, CUser.LoginName, _User.SqlGetLoginName());
                        AddParameter(_Comm, CUser.AgentName, _User.SqlGetAgentName());
                        AddParameter(_Comm, CUser.AccessToken, _User.SqlGetAccessToken());
                        AddParameter(_Comm, CUser.RefreshToken, _User.SqlGetRefreshToken());
                        AddParameter(_Comm, CUser.LastUpdateTime, _User.SqlGetLastUpdateTime());
                        _Comm.ExecuteNonQuery();
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return new Result<object>()
                {
                    Status = EResutStatus.Exception,
                    Header = new ResutHeader() { Falures = new[] { new ResutHeader.ResutFalure() { Code = 0, Mess = ex.Message } } }
                };
            }
        }

        /// <summary>
        /// 获取本机登记的全部账户
        /// </summary>
        /// <returns>账户列表；出错时为null</returns>
        public static List<MUser> GetList()
        {
            try
            {
                List<MUser> _List = new List<MUser>();
                lock (mLock)
                {
                    DbConnection _Conn = GetUserConn();
                    using (DbCommand _Comm = _Conn.CreateCommand())
                    {
                        _Comm.CommandText = "SELECT " + string.Join(",", mColumns) + " FROM " + JW_User.TableName + ";";
                        using (DbDataReader _Reader = _Comm.ExecuteReader())
                        {
                            while (_Reader.Read())
                            {
                                MUser _User = new MUser();
                                _User.SqlSetID(_Reader[CUser.ID]);
                                _User.SqlSetAccountName(_Reader[CUser.AccountName]);
                                _User.SqlSetLoginName(_Reader[CUser.LoginName]);
                                _User.SqlSetAgentName(_Reader[CUser.AgentName]);
                                _User.SqlSetAccessToken(_Reader[CUser.AccessToken]);
                                _User.SqlSetRefreshToken(_Reader[CUser.RefreshToken]);
                                _User.SqlSetLastUpdateTime(_Reader[CUser.LastUpdateTime]);
                                _List.Add(_User);
                            }
                        }
                    }
                }
                return _List;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 删除账户的本机数据：用户表中的记录和账户的数据库文件夹
        /// </summary>
        /// <param name="aAccountID">账户ID</param>
        /// <returns>成功为true</returns>
        public static bool DeleteUserData(long aAccountID)
        {
            return DeleteUserData(new List<long>() { aAccountID });
        }

        /// <summary>
        /// 删除多个账户的本机数据
        /// </summary>
        /// <param name="aAccountIDs">账户ID列表</param>
        /// <returns>全部成功为true</returns>
        public static bool DeleteUserData(List<long> aAccountIDs)
        {
            if (aAccountIDs == null || aAccountIDs.Count == 0)
            {
                return true;
            }
            bool _Result = true;
            foreach (long _ID in aAccountIDs)
            {
                try
                {
                    lock (mLock)
                    {
                        DbConnection _Conn = GetUserConn();
                        using (DbCommand _Comm = _Conn.CreateCommand())
                        {
                            _Comm.CommandText = "DELETE FROM " + JW_User.TableName + " WHERE " + CUser.ID + " = @" + CUser.ID + ";";
                            AddParameter(_Comm, CUser.ID, _ID);
                            _Comm.ExecuteNonQuery();
                        }
                    }
                    // the account's databases are closed before their folder goes
                    DalFactory.DBManager.DBConn.CloseConn(new DBKey() { DBType = EDBType.EditorDB, Key = _ID.ToString() });
                    DalFactory.DBManager.DBConn.CloseConn(new DBKey() { DBType = EDBType.AccountDB, Key = _ID.ToString() });
                    SQLiteConnection.ClearAllPools();
                    string _Folder = Path.Combine(DBFileManager.DBFolder, _ID.ToString());
                    if (Directory.Exists(_Folder))
                    {
                        Directory.Delete(_Folder, true);
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _Result = false;
                }
            }
            return _Result;
        }

        /// <summary>
        /// 用户库的连接；库或用户表不存在时先建
        /// </summary>
        private static DbConnection GetUserConn()
        {
            string _Path = DBFileManager.GetDatabasePath(UserDBKey);
            if (!File.Exists(_Path))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_Path));
                SQLiteConnection.CreateFile(_Path);
            }
            DbConnection _Conn = DalFactory.DBManager.DBConn.GetConn(UserDBKey);
            using (DbCommand _Comm = _Conn.CreateCommand())
            {
                _Comm.CommandText = "CREATE TABLE IF NOT EXISTS " + JW_User.TableName + " ("
                    + CUser.ID + " INTEGER PRIMARY KEY, "
                    + CUser.AccountName + " TEXT, "
                    + CUser.LoginName + " TEXT, "
                    + CUser.AgentName + " TEXT, "
                    + CUser.AccessToken + " TEXT, "
                    + CUser.RefreshToken + " TEXT, "
                    + CUser.LastUpdateTime + " DATETIME);";
                _Comm.ExecuteNonQuery();
            }
            return _Conn;
        }

        private static void AddParameter(DbCommand aComm, string aName, object aValue)
        {
            DbParameter _Para = aComm.CreateParameter();
            _Para.ParameterName = "@" + aName;
            _Para.Value = aValue ?? DBNull.Value;
            aComm.Parameters.Add(_Para);
        }
    }
}
