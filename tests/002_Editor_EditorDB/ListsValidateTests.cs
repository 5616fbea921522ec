using System;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// A list (the six-slot hot-word component) through ListsValidate.Validate, the entry the upload and
    /// the grid call, on an account database whose account row names the allowed domain.
    /// </summary>
    public class ListsValidateTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public ListsValidateTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-lv-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30011", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO JW_Account (Domain) VALUES (@d);";
                comm.Parameters.Add(new SQLiteParameter("@d", "example.com"));
                comm.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static MLists FourSlots()
        {
            var list = new MLists();
            list.Title1 = "Fresh flowers"; list.Text1 = "Order"; list.ClickTitle1 = "Buy now"; list.Url1 = "http://www.example.com/1";
            list.Title2 = "Fresh roses"; list.Text2 = "Order"; list.ClickTitle2 = "Buy now"; list.Url2 = "http://www.example.com/2";
            list.Title3 = "Fresh lilies"; list.Text3 = "Order"; list.ClickTitle3 = "Buy now"; list.Url3 = "http://shop.example.com/3";
            list.Title4 = "Fresh tulips"; list.Text4 = "Order"; list.ClickTitle4 = "Buy now"; list.Url4 = "http://www.example.com/4";
            return list;
        }

        [Fact]
        public void AListPassesAndEachSlotRuleNamesItsItem()
        {
            MLists good = FourSlots();
            Assert.False(ListsValidate.Validate(mKey, good).IsError);
            // every filled field differs from its (empty) backup: the conversion records the change
            Assert.Contains(good.Modfs, m => m.Column == JW_Lists.Url3Column && m.ColumnAfter == "http://shop.example.com/3");

            // an address outside the account's domain, in the third slot
            MLists offDomain = FourSlots();
            offDomain.Url3 = "http://www.other.org/3";
            ValidResult domain = ListsValidate.Validate(mKey, offDomain);
            Assert.True(domain.IsError);
            Assert.StartsWith("第3项", domain.Message);

            // a one-byte title in the second slot
            MLists shortTitle = FourSlots();
            shortTitle.Title2 = "R";
            ValidResult title = ListsValidate.Validate(mKey, shortTitle);
            Assert.True(title.IsError);
            Assert.StartsWith("第2项", title.Message);

            // slot 1: title 2 + text 2 + click title 2 bytes = 6, under the combined minimum of 20
            MLists thin = FourSlots();
            thin.Title1 = "ab"; thin.Text1 = "cd"; thin.ClickTitle1 = "ef";
            ValidResult combined = ListsValidate.Validate(mKey, thin);
            Assert.True(combined.IsError);
            Assert.StartsWith("第1项", combined.Message);
            // a description of 2 bytes lifts it to 8: still short
            thin.Description1 = "gh";
            Assert.True(ListsValidate.Validate(mKey, thin).IsError);
        }

        [Fact]
        public void ASixthSlotBringsTheFifthAlongAndADescriptionMayBeRequired()
        {
            MLists list = FourSlots();
            list.Url6 = "http://www.example.com/6";
            // slot 5 is sent empty so that slot 6 keeps its place: its empty title fails as item 5
            ValidResult empty5 = ListsValidate.Validate(mKey, list);
            Assert.True(empty5.IsError);
            Assert.StartsWith("第5项", empty5.Message);

            // the API-item form: with validateDes the missing description of item 1 fails
            var items = global::Editor.BLL.EditorDB.BLists.ConvertToAPIModel(FourSlots());
            Assert.Equal(4, items.Count);
            Assert.False(ListsValidate.Validate(mKey, items).IsError);
            ValidResult des = ListsValidate.Validate(mKey, items, true);
            Assert.True(des.IsError);
            Assert.StartsWith("第1项", des.Message);
            // fewer than four items
            items.RemoveAt(3);
            Assert.True(ListsValidate.Validate(mKey, items).IsError);
        }

        [Fact]
        public void ClearedFifthAndSixthSlotsAreRecordedAsChanges()
        {
            // slots 5 and 6 had content when last saved; the user clears them
            MLists list = FourSlots();
            list.Title5Bak = "Fresh orchids"; list.Url5Bak = "http://www.example.com/5";
            list.Title6Bak = "Fresh daisies"; list.Url6Bak = "http://www.example.com/6";
            list.Title5 = ""; list.Url5 = ""; list.Title6 = ""; list.Url6 = "";

            var items = global::Editor.BLL.EditorDB.BLists.ConvertToAPIModel(list);
            Assert.Equal(4, items.Count);
            Assert.Contains(list.Modfs, m => m.Column == JW_Lists.Url6Column && m.ColumnBefore == "http://www.example.com/6" && m.ColumnAfter == "");
            Assert.Contains(list.Modfs, m => m.Column == JW_Lists.Title6Column && m.ColumnBefore == "Fresh daisies");
            Assert.Contains(list.Modfs, m => m.Column == JW_Lists.Url5Column && m.ColumnBefore == "http://www.example.com/5" && m.ColumnAfter == "");
            Assert.Contains(list.Modfs, m => m.Column == JW_Lists.Title5Column && m.ColumnBefore == "Fresh orchids");

            // slot 6 cleared while slot 5 keeps its content: five items, and slot 6's clearing is recorded
            MLists only6 = FourSlots();
            only6.Title5 = "Fresh orchids"; only6.Url5 = "http://www.example.com/5";
            only6.Title5Bak = "Fresh orchids"; only6.Url5Bak = "http://www.example.com/5";
            only6.Url6Bak = "http://www.example.com/6";
            only6.Url6 = "";
            Assert.Equal(5, global::Editor.BLL.EditorDB.BLists.ConvertToAPIModel(only6).Count);
            Assert.Contains(only6.Modfs, m => m.Column == JW_Lists.Url6Column && m.ColumnBefore == "http://www.example.com/6");
            Assert.DoesNotContain(only6.Modfs, m => m.Column == JW_Lists.Url5Column);
        }
    }
}
