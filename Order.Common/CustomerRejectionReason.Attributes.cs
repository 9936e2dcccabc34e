/*
 * Holds the rejection reason's attribute names as static PathCharacteristic fields, each built
 * from a string spelled like its field.
 */
namespace Order.Common
{
    public partial class CustomerRejectionReason
    {
        /// <summary>
        ///     Атрибуты сущности
        /// </summary>
        public static class Attributes
        {
            public static readonly PathCharacteristic ID = new PathCharacteristic("ID");
            public static readonly PathCharacteristic ReductionCancelContract = new PathCharacteristic("ReductionCancelContract");
            public static readonly PathCharacteristic ReductionProtocol = new PathCharacteristic("ReductionProtocol");
            public static readonly PathCharacteristic CreateDate = new PathCharacteristic("CreateDate");
            /// <summary>
            /// DigitCertificate, Comment, OperationID and Signature use the same names as
            /// CustomerDigitCertificate's attributes, though each class builds its own instances.
            /// </summary>
            public static readonly PathCharacteristic DigitCertificate = new PathCharacteristic("DigitCertificate");
            public static readonly PathCharacteristic Comment = new PathCharacteristic("Comment");
            public static readonly PathCharacteristic OperationID = new PathCharacteristic("OperationID");
            public static readonly PathCharacteristic Signature = new PathCharacteristic("Signature");
        }
    }
}
