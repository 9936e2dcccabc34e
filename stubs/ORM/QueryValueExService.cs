// Stands in for the platform's ORM: the data-service side of a listing (QueryValueEx) - the call that fills
// the response and the check of that response.
using System;
using System.Data;

namespace ORM.Engine
{
    /// <summary>What the data service answers for a listing: the rows of one page, or an error.</summary>
    [Serializable]
    public class QueryValueExResponse
    {
        public DataTable Result { get; set; }
        public string Error { get; set; }
    }

    public abstract partial class QueryValueEx
    {
        /// <summary>The last answer of the data service (filled by execute).</summary>
        protected QueryValueExResponse _response;

        /// <summary>
        /// Asks the platform's data service for the listing, fills _response and returns the total row count.
        /// The in-memory store holds no data service, so it cannot run a listing.
        /// </summary>
        protected int execute()
        {
            throw new NotSupportedException("The in-memory store cannot run the listing " + GetType().Name);
        }

        /// <summary>Throws when the service answered with an error or no answer.</summary>
        protected void HandleResponse(QueryValueExResponse response)
        {
            if (response == null)
                throw new InvalidOperationException("The listing " + GetType().Name + " has no response");
            if (response.Error != null)
                throw new InvalidOperationException(response.Error);
        }
    }
}
