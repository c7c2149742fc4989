/*
 * xUnit tests that run LiteDBHelper against a temporary database file. xUnit builds a new class
 * instance for each test, so each test gets its own path from Path.GetTempFileName, and Dispose
 * deletes that file afterwards. Store inserts the first name alone and the rest as a batch, so
 * both insert paths run before the assertions. Names reads every stored name back.
 */
using LiteDB;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Cysano.Maui.LiteDB.Tests
{
    public class Item
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class LiteDBHelperTests : IDisposable
    {
        private readonly string liteDbPath = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(liteDbPath);
        }

        private void Store(params string[] names)
        {
            Assert.True(LiteDBHelper.Insert("items", new Item { Name = names[0] }, liteDbPath));
            Assert.True(LiteDBHelper.Insert<Item>("items", names.Skip(1).Select(n => new Item { Name = n }).ToList(), liteDbPath));
        }

        private string[] Names()
        {
            return LiteDBHelper.FindAll<Item>("items", liteDbPath).Select(i => i.Name).ToArray();
        }

        [Fact]
        public void InsertOneAndMany_FindAllReturnsThemInOrder()
        {
            Store("a", "b", "c");
            Assert.Equal(new[] { "a", "b", "c" }, Names());
        }

        [Fact]
        public void Find_ByExpressionQueryAndId()
        {
            Store("a", "b", "c");
            // Each test starts from its own file, so auto-assigned int ids follow insertion order
            // starting at 1; "b" therefore gets id 2 and "c" id 3.
            Assert.Equal(2, LiteDBHelper.Find<Item>("items", i => i.Name == "b", liteDbPath).Single().Id);
            Assert.Equal(3, LiteDBHelper.Find<Item>("items", new Query { Where = { Query.EQ("Name", "c") } }, liteDbPath).Single().Id);
            Assert.Equal("a", LiteDBHelper.FindById<Item>("items", 1, liteDbPath).Name);
            // Id 9 was never assigned, so FindById returns null rather than throwing.
            Assert.Null(LiteDBHelper.FindById<Item>("items", 9, liteDbPath));
        }

        [Fact]
        public void Update_ChangesStoredDocument_MissingIdGivesFalse()
        {
            Store("a", "b");
            Assert.True(LiteDBHelper.Update("items", new Item { Id = 2, Name = "z" }, liteDbPath));
            // No document has id 9, so Update reports false and adds nothing, as the two names
            // checked next confirm.
            Assert.False(LiteDBHelper.Update("items", new Item { Id = 9, Name = "y" }, liteDbPath));
            Assert.Equal(new[] { "a", "z" }, Names());
        }

        [Fact]
        public void Delete_ByIdAndByExpression()
        {
            // "b" is stored twice so the expression delete can be shown to remove every match: 2
            // the first time, then 0.
            Store("a", "b", "b");
            Assert.True(LiteDBHelper.Delete<Item>("items", 1, liteDbPath));
            // The document with id 1 is already gone, so deleting it again returns false.
            Assert.False(LiteDBHelper.Delete<Item>("items", 1, liteDbPath));
            Assert.Equal(2, LiteDBHelper.Delete<Item>("items", i => i.Name == "b", liteDbPath));
            Assert.Equal(0, LiteDBHelper.Delete<Item>("items", i => i.Name == "b", liteDbPath));
        }

        [Fact]
        public void Exist_ByExpressionAndQuery()
        {
            Store("a", "b");
            Assert.True(LiteDBHelper.Exist<Item>("items", i => i.Name == "b", liteDbPath));
            Assert.False(LiteDBHelper.Exist<Item>("items", i => i.Name == "x", liteDbPath));
            Assert.True(LiteDBHelper.Exist<Item>("items", new Query { Where = { Query.EQ("Name", "a") } }, liteDbPath));
        }

        [Fact]
        public void TruncateCollection_EmptiesIt_FalseWhenMissing()
        {
            Store("a", "b");
            Assert.True(LiteDBHelper.TruncateCollection("items", liteDbPath));
            Assert.Empty(Names());
            // With nothing left to remove, a second truncate returns false.
            Assert.False(LiteDBHelper.TruncateCollection("items", liteDbPath));
        }

        [Fact]
        public void GetDatabaseAndGetCollection_Answer()
        {
            Store("a", "b");
            // Store is the only writer in this test, so "items" is the only collection name.
            Assert.Equal(new[] { "items" }, LiteDBHelper.GetDatabase(liteDbPath).GetCollectionNames());
            Assert.Equal(2, LiteDBHelper.GetCollection<Item>("items", liteDbPath).Count());
        }
    }
}
