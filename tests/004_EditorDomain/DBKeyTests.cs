using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Xunit;

namespace Tests.EditorDomain
{
    public class DBKeyTests
    {
        [Fact]
        public void TheDatabaseNameJoinsTheTypeAndTheUsersKey()
        {
            DBKey key = new DBKey() { DBType = EDBType.EditorDB, Key = "2031" };

            Assert.Equal("EditorDB,2031", key.GetName());
            Assert.Equal(key.GetName(), key.ToString());
        }

        [Fact]
        public void AKeyWithoutAUserPartIsNamedByItsTypeAlone()
        {
            DBKey key = new DBKey() { DBType = EDBType.AccountDB };

            Assert.Equal("AccountDB", key.GetName());
            Assert.Equal(EDBType.AccountDB, key.GetDBType());
        }

        [Fact]
        public void KeysForTheSameTypeAndUserAreEqualAndOthersAreNot()
        {
            DBKey a = new DBKey() { DBType = EDBType.EditorDB, Key = "7" };
            DBKey same = new DBKey() { DBType = EDBType.EditorDB, Key = "7" };
            DBKey otherUser = new DBKey() { DBType = EDBType.EditorDB, Key = "8" };
            DBKey otherType = new DBKey() { DBType = EDBType.AccountDB, Key = "7" };

            Assert.True(a.Equals(same));
            Assert.Equal(a.GetHashCode(), same.GetHashCode());
            Assert.False(a.Equals(otherUser));
            Assert.False(a.Equals(otherType));
        }
    }
}
