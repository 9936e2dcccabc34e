/*
 * Declares, for five persisted classes, nested static Paths classes that name their attributes as
 * PropertyPath objects for building queries. Plain value attributes use the stored attribute name
 * as the path. Most reference attributes use the form "Relation.ID", so a filter compares against
 * the related object's ID rather than the object itself. Every getter constructs a new
 * PropertyPath on each read, so callers never share one instance.
 */
using ORM.Engine;

namespace Order.Common
{
    public partial class ReductionCustomerKladrPlace
    {
        /// <summary>Пути атрибутов ReductionCustomerKladrPlace (ссылки - через ID связанного объекта)</summary>
        public static class Paths
        {
            /// <summary>
            /// A new PropertyPath is built on every read of this property, as with every member
            /// below.
            /// </summary>
            public static PropertyPath ID { get { return new PropertyPath("ID"); } }
            public static PropertyPath ReductionCustomerID { get { return new PropertyPath("ReductionCustomer.ID"); } }
            /// <summary>
            /// The member name ends in Ref, but the path goes through the Kladr reference to its
            /// ID, so a filter on it takes the Kladr object's ID.
            /// </summary>
            public static PropertyPath KladrRef { get { return new PropertyPath("Kladr.ID"); } }
            /// <summary>
            /// This follows the same shape as KladrRef: the path goes through the Country reference
            /// to that object's ID.
            /// </summary>
            public static PropertyPath CountryRef { get { return new PropertyPath("Country.ID"); } }
            public static PropertyPath DeliveryPlace { get { return new PropertyPath("DeliveryPlace"); } }
            public static PropertyPath Region { get { return new PropertyPath("Region"); } }
            public static PropertyPath Settlement { get { return new PropertyPath("Settlement"); } }
        }
    }

    public partial class ReductionCustomerNonbudgetFinancing
    {
        /// <summary>Пути атрибутов ReductionCustomerNonbudgetFinancing (ссылки - через ID связанного объекта)</summary>
        public static class Paths
        {
            public static PropertyPath ID { get { return new PropertyPath("ID"); } }
            public static PropertyPath ReductionCustomerID { get { return new PropertyPath("ReductionCustomer.ID"); } }
            public static PropertyPath KosguCode { get { return new PropertyPath("KosguCode"); } }
            /// <summary>
            /// Sum and Year are value attributes, so the path is just the attribute name.
            /// </summary>
            public static PropertyPath Sum { get { return new PropertyPath("Sum"); } }
            public static PropertyPath Year { get { return new PropertyPath("Year"); } }
        }
    }

    public partial class ReductionProtocolCommissionWithoutLot
    {
        /// <summary>Пути атрибутов ReductionProtocolCommissionWithoutLot (ссылки - через ID связанного объекта)</summary>
        public static class Paths
        {
            public static PropertyPath ID { get { return new PropertyPath("ID"); } }
            public static PropertyPath ReductionProtocolID { get { return new PropertyPath("ReductionProtocol.ID"); } }
            /// <summary>
            /// The path goes through the CommissionUser reference, so a filter takes the user's ID.
            /// </summary>
            public static PropertyPath CommissionUserID { get { return new PropertyPath("CommissionUser.ID"); } }
            public static PropertyPath Active { get { return new PropertyPath("Active"); } }
        }
    }

    public partial class ReductionLotPublicDiscussion
    {
        /// <summary>Пути атрибутов ReductionLotPublicDiscussion (ссылки - через ID связанного объекта)</summary>
        public static class Paths
        {
            public static PropertyPath ID { get { return new PropertyPath("ID"); } }
            /// <summary>
            /// Unlike the other members ending in ID, this path names the ReductionLot attribute
            /// itself, without a trailing ".ID".
            /// </summary>
            public static PropertyPath ReductionLotID { get { return new PropertyPath("ReductionLot"); } }
            public static PropertyPath NoPublicDiscussion { get { return new PropertyPath("NoPublicDiscussion"); } }
            public static PropertyPath Number { get { return new PropertyPath("Number"); } }
            public static PropertyPath Href { get { return new PropertyPath("Href"); } }
        }
    }

    public partial class ReductionProtocolFile
    {
        /// <summary>Пути атрибутов ReductionProtocolFile (ссылки - через ID связанного объекта)</summary>
        public static class Paths
        {
            /// <summary>
            /// Only these two reference paths are declared for ReductionProtocolFile, and both end
            /// in ".ID".
            /// </summary>
            public static PropertyPath ReductionProtocolID { get { return new PropertyPath("ReductionProtocol.ID"); } }
            public static PropertyPath DelayedPublicationProtocolDocumentID { get { return new PropertyPath("DelayedPublicationProtocolDocument.ID"); } }
        }
    }
}
