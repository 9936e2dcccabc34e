/*
 * Maps a stored record that ties a document template to a customer and a customer digital
 * certificate, each held as a nested ORM object. AllBaseAttributes collects the four static path
 * fields. Its object-typed entries carry the referenced types' own attribute collections, so the
 * collection also takes in the nested template, customer and certificate attributes.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Шаблон документа по умолчанию
    /// </summary>
    [Serializable]
    public class DefaultDocumentTemplate : BaseObject
    {
        /// <summary>
        /// Получить все атрибуты со всеми вложенными атрибутами
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            // Lists the path fields in AttributeIndex order 0 to 3; a new mapped property also
            // needs a path field added here to appear in this collection.
            get { return PathsCollection.GetBaseAttribute(_fId, _fTemplate, _fCustomer, _fCustomerDigitCertificate); }
        }

        [ORMClassMember(FieldName = "ID", AttributeIndex = 0, SimpleType = ORMSimpleType.Int, PrimaryKey = ORMBool.Yes)]
        public int ID { get; set; }

        [ORMClassMember(FieldName = "Template", AttributeIndex = 1, ObjectType = typeof(DocumentTemplate))]
        public DocumentTemplate Template { get; set; }

        [ORMClassMember(FieldName = "Customer", AttributeIndex = 2, ObjectType = typeof(Customer))]
        public Customer Customer { get; set; }

        [ORMClassMember(FieldName = "CustomerDigitCertificate", AttributeIndex = 3, ObjectType = typeof(CustomerDigitCertificate))]
        public CustomerDigitCertificate CustomerDigitCertificate { get; set; }

        #region BasePathsName
        private static PathAttribute _fId = new PathAttribute(DataType.Int);
        /// <summary>
        /// The nested collection is read once, when this type's static fields are initialized.
        /// </summary>
        private static PathAttribute _fTemplate = new PathAttribute(DataType.Object, DocumentTemplate.AllBaseAttributes);
        private static PathAttribute _fCustomer = new PathAttribute(DataType.Object, Customer.AllBaseAttributes);
        private static PathAttribute _fCustomerDigitCertificate = new PathAttribute(DataType.Object, CustomerDigitCertificate.AllBaseAttributes);
        #endregion
    }
}
