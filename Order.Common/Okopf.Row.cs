using System;

namespace Order.Common
{
    public partial class Okopf
    {
        /// <summary>The row's identifier in the reference data (OID).</summary>
        public Guid Oid { get; set; }

        /// <summary>When the row was last changed (UPDATED_AT).</summary>
        public DateTime UpdatedAt { get; set; }

        /// <summary>When the row was made (ROW_CREATED_AT).</summary>
        public DateTime CreatedAt { get; set; }
    }
}
