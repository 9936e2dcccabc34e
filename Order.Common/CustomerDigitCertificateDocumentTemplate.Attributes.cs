namespace Order.Common
{
    public partial class CustomerDigitCertificateDocumentTemplate
    {
        /// <summary>
        /// Protocol the template is linked for (the query or the result protocol).
        /// </summary>
        public ProtocolType ProtocolType { get; set; }

        /// <summary>
        /// The template used by default for its template type.
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        ///     Ссылки на родительские сущности, по которым шаблон присоединяется к ним в запросе
        /// </summary>
        public static class RelationsWithParents
        {
            public static readonly PathCharacteristic CustomerDigitCertificate = Attributes.CustomerDigitCertificate;
        }

        /// <summary>
        ///     Атрибуты сущности
        /// </summary>
        public static class Attributes
        {
            /// <summary>The certificate the template is linked to.</summary>
            public static readonly PathCharacteristic CustomerDigitCertificate = new PathCharacteristic("CustomerDigitCertificate", () => Order.Common.CustomerDigitCertificate.AllBaseAttributes);
            public static readonly PathCharacteristic DocumentTemplate = new PathCharacteristic("DocumentTemplate", () => Order.Common.DocumentTemplate.AllBaseAttributes);
        }
    }
}
