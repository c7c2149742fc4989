/*
 * Wraps LiteDB collection operations in static methods that each take a collection name and a
 * database file path. GetDatabase builds a shared-mode connection from the path, and GetCollection
 * gets a typed collection through it. Every query, insert, update, delete and existence check gets
 * its collection from GetCollection and then forwards to the matching LiteDB call, while
 * TruncateCollection goes through GetDatabase directly. No state is kept between calls, so each
 * method builds its connection again from the path.
 */
using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Cysano.Maui.LiteDB
{
    /// <summary>
    /// Static helpers over one LiteDB file. Every call takes the collection name and file path and
    /// opens the file in shared mode: each operation opens the file and closes it after, so callers
    /// keep no handle between calls.
    /// </summary>
    public class LiteDBHelper
    {

        public static LiteDatabase GetDatabase(string liteDbPath)
        {
            // Shared connection mode lets several LiteDatabase instances in the process use the
            // same file, taking hold of it only for each operation.
            using (var db = new LiteDatabase(new ConnectionString(liteDbPath) { Connection = ConnectionType.Shared }))
            {
                return db;
            }
        }

        public static bool TruncateCollection(string liteDbCollectionName, string liteDbPath)
        {
            // DropCollection returns false when no collection with that name exists, so true means
            // a collection was removed together with its documents.
            return GetDatabase(liteDbPath).DropCollection(liteDbCollectionName);
        }

        public static ILiteCollection<T> GetCollection<T>(string liteDbCollectionName, string liteDbPath)
        {
            ILiteCollection<T> col = null;

            using (LiteDatabase db = GetDatabase(liteDbPath))
            {
                col = db.GetCollection<T>(liteDbCollectionName);
            }

            return col;
        }

        public static IEnumerable<T> FindAll<T>(string liteDbCollectionName, string liteDbPath)
        {
            return GetCollection<T>(liteDbCollectionName, liteDbPath).FindAll();
        }

        public static IEnumerable<T> Find<T>(string liteDbCollectionName, Expression<Func<T, bool>> predicate, string liteDatabasePath)
        {
            return GetCollection<T>(liteDbCollectionName, liteDatabasePath).Find(predicate);
        }

        public static IEnumerable<T> Find<T>(string liteDbCollectionName,Query liteDBQuery, string liteDbPath)
        {
            return GetCollection<T>(liteDbCollectionName, liteDbPath).Find(liteDBQuery);
        }

        /// <summary>
        /// When no document has this id, FindById returns the default of T, which is null for a
        /// class.
        /// </summary>
        public static T FindById<T>(string liteDbCollectionName, int id, string liteDbPath)
        {
            return GetCollection<T>(liteDbCollectionName, liteDbPath).FindById(id);
        }

        public static bool Insert<T>(string liteDbCollectionName, T item, string liteDbPath)
        {
            // Insert returns the new document's _id as a BsonValue, so the result is true whenever
            // an id comes back.
            return GetCollection<T>(liteDbCollectionName, liteDbPath).Insert(item) != null;
        }

        public static bool Insert<T>(string liteDbCollectionName, IEnumerable<T> items, string liteDbPath)
        {
            return (BsonValue)GetCollection<T>(liteDbCollectionName, liteDbPath).Insert(items) != null;
        }

        public static bool Update<T>(string liteDbCollectionName, T item, string liteDbPath)
        {
            // Update matches on the item's _id and returns false when no stored document has that
            // id, without inserting it.
            return GetCollection<T>(liteDbCollectionName, liteDbPath).Update(item);
        }

        public static bool Delete<T>(string liteDbCollectionName, int id, string liteDbPath)
        {
            // True only when a document with that id existed and was removed.
            return GetCollection<T>(liteDbCollectionName, liteDbPath).Delete(id);
        }

        public static int Delete<T>(string liteDbCollectionName,Expression<Func<T, bool>> predicate, string liteDbPath)
        {
            // Returns the number of documents the predicate matched and deleted, 0 when none
            // matched.
            return GetCollection<T>(liteDbCollectionName, liteDbPath).DeleteMany(predicate);
        }

        public static bool Exist<T>(string liteDbCollectionName, Expression<Func<T,bool>> predicate, string liteDbPath)
        {
            // True when at least one stored document satisfies the predicate.
            return GetCollection<T>(liteDbCollectionName, liteDbPath).Exists(predicate);
        }

        public static bool Exist<T>(string liteDbCollectionName, Query liteDBQuery, string liteDbPath)
        {
            return GetCollection<T>(liteDbCollectionName, liteDbPath).Exists(liteDBQuery);
        }

    }
}
