using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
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
    /// The phone pieces (BPhone.DeleteAndReplace/.WordEditWorkers) on a real SQLite file: the word replace and the delete.
    /// </summary>
    public class PhoneEditTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly long mGroup;

        public PhoneEditTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-ph-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30022", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            mGroup = GuidFactory.GetGuid(mKey);
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private MPhone Phone(string aNum, ETagType aTag)
        {
            var phone = new MPhone { Num = aNum };
            BPhone.SetAddDefaultBase(mKey, phone);
            phone.GroupUUID = mGroup;
            phone.Tag = aTag;
            BPhone.UpdateRepeat(phone);
            BPhone.UpdateBak(phone);
            Assert.Equal(1, BPhone.Insert(new DBHelper(mKey).Conn, new List<MPhone> { phone }));
            return phone;
        }

        [Fact]
        public void AFindTextWithRegexCharactersIsReplacedLiterally_AndTheRowIsTaggedUpdate()
        {
            MPhone phone = Phone("+86 400-1234", ETagType.Default);
            var data = new WordReplaceEditModel { FindString = "+86", ReplaceString = "0086", ROpt = EWordReplaceOpt.Normal };
            data.Coloums.Add(nameof(MPhone.Num));

            AdvEditResult result = BPhone.WordReplace(new TaskCommand(), mKey, new List<long> { phone.UUID }, data);

            Assert.True(result.Result);
            MPhone read = BPhone.GetByIndex(new DBHelper(mKey).Conn, phone.UUID);
            Assert.Equal("0086 400-1234", read.Num);
            Assert.Equal(ETagType.Update, read.Tag);
            Assert.Equal(BKeyword.GetRepeatKey("0086 400-1234"), read.Repeat);
        }

        [Fact]
        public void DeleteRemovesAPhoneNeverUploaded_AndTagsAnUploadedOneDelete()
        {
            MPhone added = Phone("400-1", ETagType.Add);
            MPhone uploaded = Phone("400-2", ETagType.Default);

            Assert.True(BPhone.Delete(new TaskCommand(), mKey, new List<long> { added.UUID, uploaded.UUID }));

            var conn = new DBHelper(mKey).Conn;
            Assert.Null(BPhone.GetByIndex(conn, added.UUID));
            Assert.Equal(ETagType.Delete, BPhone.GetByIndex(conn, uploaded.UUID).Tag);
        }
    }
}
