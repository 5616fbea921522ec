using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The sublink's checks (BSublink.QueriesAndValidation's ToValid, as the copy and paste workers call it): an empty
    /// description, and a repeat key that another sublink of the same group holds.
    /// </summary>
    public class SublinkValidTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SublinkValidTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-slv-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30026", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void AnEmptyDescAndARepeatHeldInTheSameGroupAreErrorsButNotInAnotherGroup()
        {
            var helper = new DBHelper(mKey);
            var held = new MSublink { UUID = GuidFactory.GetGuid(mKey), ID = 1, PlanUUID = 5, GroupUUID = 7, Desc = "a", DescUrl = "http://a.com/a", Repeat = 42, LocalStatus = "", Tag = ETagType.Add };
            Assert.Equal(1, BSublink.Insert(helper.Conn, new List<MSublink> { held }));

            var same = new MSublink { UUID = GuidFactory.GetGuid(mKey), PlanUUID = 5, GroupUUID = 7, Desc = "", Repeat = 42, Tag = ETagType.Add };
            var errors = BSublink.ToValid(mKey, same, new List<string> { nameof(MSublink.Desc) }, true);
            Assert.Equal(new[] { nameof(MSublink.Desc), nameof(MSublink.Repeat) }, errors.Where(e => e.IsError).Select(e => e.ColumnName).OrderBy(c => c).ToArray());

            var other = new MSublink { UUID = GuidFactory.GetGuid(mKey), PlanUUID = 5, GroupUUID = 8, Desc = "b", Repeat = 42, Tag = ETagType.Add };
            Assert.Empty(BSublink.ToValid(mKey, other, null, true).Where(e => e.IsError));
        }
    }
}
