namespace Order.Common.StoredQuery
{
    /// <summary>The XML names the stored query parameters travel under.</summary>
    public static class XmlTagsNames
    {
        public static class StoredQueries
        {
            /// <summary>The data contract namespace of the query parameters (the one their CLR namespace gives by default).</summary>
            public const string QueryNamespace = "http://schemas.datacontract.org/2004/07/Order.Common.StoredQuery";
        }
    }
}
