using System;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorUser;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Privonex.MainSDK;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The account jobs the 360 clients run through BUser: an account made after a sign-in (as
    /// the 360 report client's LoginManager does) is kept in the local user table, listed, and
    /// its data deleted (as the 360 editor's UserManager and MianManager do).
    /// </summary>
    [Collection("MainSDK session")]
    public class UserJobsTests : IDisposable
    {
        private readonly string mDir;

        public UserJobsTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editoruser-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(new DBKey { DBType = EDBType.AccountDB });
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static AccAdd Account(long aid)
        {
            return new AccAdd { Aid = aid, AName = "acc" + aid, LName = "login" + aid, Plat = EPlatform.QH360, Proid = EProduct.QH360_REPORT, LPwd = "" };
        }

        [Fact]
        public void AnAccountCreatedAfterSignInIsListedAndItsDataDeleted()
        {
            ResSessionDescript session = StandInService.SignIn("13600002001");
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);

            Assert.Equal(EResutStatus.OK, BUser.CreateAccount(Account(36001)).Status);
            var key = new DBKey { DBType = EDBType.EditorDB, Key = "36001" };
            Assert.True(DBFileManager.InitDatabase(key, false));

            var user = BUser.GetList().Find(u => u.ID == 36001);
            Assert.Equal("acc36001", user.AccountName);
            Assert.Equal("login36001", user.LoginName);

            Assert.True(BUser.DeleteUserData(36001));

            Assert.DoesNotContain(BUser.GetList(), u => u.ID == 36001);
            Assert.False(File.Exists(DBFileManager.GetDatabasePath(key)));
        }

        [Fact]
        public void WithoutASessionTheAccountIsRefusedAndNotKept()
        {
            ApiConfigSet.SetSessionId("no-such-session", "");

            Result<object> r = BUser.CreateAccount(Account(36002));

            Assert.NotEqual(EResutStatus.OK, r.Status);
            Assert.NotEmpty(r.Header.Falures);
            Assert.Empty(BUser.GetList());
        }
    }
}
