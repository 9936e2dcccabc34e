// Stands in for the platform's ORM: stored queries (IStoredQuery builds the SqlCommand for a named listing and
// post-processes its result), their parameters (StoredParams, the paged form with ordering) and the response.
// The SQL text the queries build is the queries' own; running it against the in-memory store is not done here.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

/// <summary>The parameters of a stored query by name, plus the selection object and ordering.</summary>
[Serializable]
public class StoredParams : Dictionary<string, object>
{
    public StoredParams() { }

    /// <summary>A copy of the parameters with a map from a sort column to the ORDER BY text it stands for.</summary>
    public StoredParams(StoredParams source, Dictionary<string, string> sortMap)
    {
        if (source != null)
        {
            foreach (var p in source) this[p.Key] = p.Value;
            SelectionParameters = source.SelectionParameters;
            EnterpriseCode = source.EnterpriseCode;
        }
        SortMap = sortMap ?? new Dictionary<string, string>();
    }

    protected StoredParams(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    public Dictionary<string, string> SortMap { get; } = new Dictionary<string, string>();
    public object SelectionParameters { get; set; }
    public string EnterpriseCode { get; set; }

    /// <summary>One sort column.</summary>
    [Serializable]
    public class OrderItem : ORM.Engine.StoredParams.OrderItem { }
}

namespace ORM.Engine.StoredParams
{
    [Serializable]
    public class OrderItem
    {
        public string FieldName { get; set; }
        public string Column { get => FieldName; set => FieldName = value; }
        public bool IsDesc { get; set; }

        /// <summary>True when the sort is applied to the fetched rows rather than in the query.</summary>
        public bool IsServer { get; set; }

        public override string ToString() => FieldName + (IsDesc ? " desc" : "");
    }

    /// <summary>Parameters of a paged listing: the query's name, the search text, ordering and paging.</summary>
    [Serializable]
    public class StoredParamsForPagedQuery : global::StoredParams
    {
        public StoredParamsForPagedQuery() { }

        public StoredParamsForPagedQuery(string queryName, bool createQueryClass = false) { QueryName = queryName; }

        protected StoredParamsForPagedQuery(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        public string QueryName { get; set; }
        public string Query { get; set; }
        public string orderBy { get; set; }
        public OrderItem[] order { get; set; }
        public bool PagingEnabled { get; set; } = true;
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }

    public static class StoredParamsExtensions
    {
        /// <summary>Adds the paging and ordering parameters every paged listing takes.</summary>
        public static void AddCommonFieldsToSqlCommand(this SqlParameterCollection parameters, StoredParamsForPagedQuery p)
        {
            parameters.AddWithValue("@PagingEnabled", p.PagingEnabled);
            parameters.AddWithValue("@PageIndex", p.PageIndex);
            parameters.AddWithValue("@PageSize", p.PageSize);
            parameters.AddWithValue("@OrderBy", (object)p.orderBy ?? DBNull.Value);
        }
    }
}

namespace ORM.Engine
{
    /// <summary>A named listing: its command, and what is done with the rows that came back.</summary>
    public interface IStoredQuery
    {
        SqlCommand GetQuery(global::StoredParams parameters);
        void RunServerPostProcessing(ref StoredResponse responseData, global::StoredParams parameters);
    }

    /// <summary>The rows a stored query returned; Response is the first table, CurrentPageData its rows.</summary>
    [Serializable]
    public class StoredResponse
    {
        public DataSet Data { get; set; } = new DataSet();

        public DataTable Response
        {
            get => Data.Tables.Count > 0 ? Data.Tables[0] : null;
            set
            {
                if (Data.Tables.Count > 0) Data.Tables.RemoveAt(0);
                if (value == null) return;
                value.DataSet?.Tables.Remove(value);
                Data.Tables.Add(value);
            }
        }

        public IEnumerable<DataRow> CurrentPageData => Response?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>();
    }

    /// <summary>Sorting of a response's rows after the fetch.</summary>
    public class StoredResultHelper
    {
        private readonly StoredResponse _response;

        public StoredResultHelper(StoredResponse response) { _response = response; }

        /// <summary>The rows ordered by the field ("Name" or "Name desc"); as they are when no field is given.</summary>
        public DataTable ExecuteOrderByQuery(string field)
        {
            var table = _response.Response;
            if (table == null || string.IsNullOrEmpty(field)) return table;
            var view = new DataView(table) { Sort = field };
            return view.ToTable();
        }
    }
}
