// Stands in for the platform's store of purchase documents (SecurityService.Contract): Entire, queried
// for one document or for several, over the documents kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SecurityService.Contract
{
    public static class Entire
    {
        /// <summary>The stored documents.</summary>
        public static List<EntireDocumentModel> Documents { get; } = new List<EntireDocumentModel>();

        /// <summary>The one document the query picks (null when none matches).</summary>
        public static EntireDocumentModel Get(Func<EntireQuery, EntireQuery.One> query) =>
            query(new EntireQuery(Documents.ToList())).Document;

        /// <summary>The documents the query picks.</summary>
        public static List<EntireDocumentModel> Get(Func<EntireQuery, EntireQuery.Many> query) =>
            query(new EntireQuery(Documents.ToList())).Documents;
    }

    /// <summary>A query over the stored documents.</summary>
    public class EntireQuery
    {
        private readonly List<EntireDocumentModel> _documents;

        public EntireQuery(List<EntireDocumentModel> documents) { _documents = documents; }

        /// <summary>The first document meeting the condition.</summary>
        public One Where(Func<EntireDocumentModel, bool> condition) => new One(_documents.FirstOrDefault(condition));

        /// <summary>The documents whose key is one of the values.</summary>
        public Many WhereIn<TKey>(Func<EntireDocumentModel, TKey> key, IEnumerable<TKey> values)
        {
            var set = new HashSet<TKey>(values ?? Enumerable.Empty<TKey>());
            return new Many(_documents.Where(d => set.Contains(key(d))).ToList());
        }

        public class One
        {
            public One(EntireDocumentModel document) { Document = document; }
            public EntireDocumentModel Document { get; }
        }

        public class Many
        {
            public Many(List<EntireDocumentModel> documents) { Documents = documents; }
            public List<EntireDocumentModel> Documents { get; }
        }
    }
}
