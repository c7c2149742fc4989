/*
 * Command-line demo that runs each LiteDBHelper operation once on an "items" collection in the
 * database file named by the first argument. It inserts every remaining argument as a name, lists
 * them, looks one up by name and by id, renames it, deletes it, and then truncates the collection.
 */
using System;
using System.Linq;

namespace Cysano.Maui.LiteDB.Example
{
    public class Item
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class Program
    {
        // Usage: dotnet run --project example -- FILE NAME...
        public static void Main(string[] args)
        {
            string liteDbPath = args[0];
            string first = args[1];
            LiteDBHelper.Insert<Item>("items", args.Skip(1).Select(n => new Item { Name = n }), liteDbPath);
            Console.WriteLine("all: " + string.Join(", ", LiteDBHelper.FindAll<Item>("items", liteDbPath).Select(i => i.Id + "=" + i.Name)));
            // Skip(1) keeps args[1], so the name is always among those inserted; if it was given
            // twice, First() takes the earliest match.
            Item item = LiteDBHelper.Find<Item>("items", i => i.Name == first, liteDbPath).First();
            Console.WriteLine("by name " + first + ": id " + item.Id);
            Console.WriteLine("by id " + item.Id + ": " + LiteDBHelper.FindById<Item>("items", item.Id, liteDbPath).Name);
            item.Name = first.ToUpper();
            Console.WriteLine("update: " + LiteDBHelper.Update("items", item, liteDbPath) + ", now " + LiteDBHelper.FindById<Item>("items", item.Id, liteDbPath).Name);
            Console.WriteLine("delete id " + item.Id + ": " + LiteDBHelper.Delete<Item>("items", item.Id, liteDbPath));
            Console.WriteLine("truncate: " + LiteDBHelper.TruncateCollection("items", liteDbPath) + ", left " + LiteDBHelper.FindAll<Item>("items", liteDbPath).Count());
        }
    }
}
