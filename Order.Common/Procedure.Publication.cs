using System;

namespace Order.Common
{
    public partial class Procedure
    {
        /// <summary>The procedure's publication date (the same attribute as PublishDate).</summary>
        public DateTime PublicationDate
        {
            get { return PublishDate; }
            set { PublishDate = value; }
        }
    }
}
