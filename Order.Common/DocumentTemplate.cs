using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;
using System.Data.SqlClient;

namespace Order.Common
{
    /// <summary>
    /// Шаблон документа
    /// </summary>
    [Serializable]
    public partial class DocumentTemplate : BaseObject
    {
        /// <summary>
        /// Получить все атрибуты со всеми вложенными атрибутами
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // The paths are listed in the same order as AttributeIndex 0 to 9; keep both in
                // step when adding a field.
                return PathsCollection.GetBaseAttribute(
                    _fId, 
                    _fName, 
                    _fUser, 
                    _fCustomer,
                    _fParticipant, 
                    _fVisibilityType, 
                    _fInsertDate, 
                    _fUpdateDate, 
                    _fTemplateType, 
                    _fTemplateFile);
            }
        }

        [ORMClassMember(FieldName = "ID", AttributeIndex = 0, SimpleType = ORMSimpleType.Int, PrimaryKey = ORMBool.Yes)]
        public int ID { get; set; }

        /// <summary>
        /// Stored as NVarChar, and its path below uses VarNChar; the two must describe the same
        /// column.
        /// </summary>
        [ORMClassMember(FieldName = "Name", AttributeIndex = 1, SimpleType = ORMSimpleType.NVarChar)]
        public string Name { get; set; }

        [ORMClassMember(FieldName = "User", AttributeIndex = 2, ObjectType = typeof(User))]
        public User User { get; set; }

        [ORMClassMember(FieldName = "Customer", AttributeIndex = 3, ObjectType = typeof(Customer))]
        public Customer Customer { get; set; }

        [ORMClassMember(FieldName = "Participant", AttributeIndex = 4, ObjectType = typeof(Participant))]
        public Participant Participant { get; set; }

        [ORMClassMember(FieldName = "VisibilityType", AttributeIndex = 5, ObjectType = typeof(DocumentTemplateVisibilityType))]
        public DocumentTemplateVisibilityType VisibilityType { get; set; }

        /// <summary>
        /// InsertDate and UpdateDate are non-nullable DateTime, so an unset value is
        /// DateTime.MinValue.
        /// </summary>
        [ORMClassMember(FieldName = "InsertDate", AttributeIndex = 6, SimpleType = ORMSimpleType.DateTime)]
        public DateTime InsertDate { get; set; }
        [ORMClassMember(FieldName = "UpdateDate", AttributeIndex = 7, SimpleType = ORMSimpleType.DateTime)]
        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// Тип шаблона
        /// </summary>
        [ORMClassMember(FieldName = "TemplateType", AttributeIndex = 8, ObjectType = typeof(DocumentTemplateType))]
        public DocumentTemplateType TemplateType { get; set; }
        /// <summary>
        /// Файл шаблона
        /// </summary>
        [ORMClassMember(FieldName = "TemplateFile", AttributeIndex = 9, ObjectType = typeof(DocumentFile))]
        public DocumentFile TemplateFile { get; set; }


        /// <summary>
        /// Уровни доступа
        /// </summary>
        /// <returns></returns>
        public static Criteria CreateVisibilityCriteria()
        {
            // A template is visible to its own user, and to everyone when it is made for all
            // customers.
            Filter filter = new Filter();
            filter.And(Criterion.Create("User", GlobalProcessor.CurrentUser)
                | Criterion.Create("VisibilityType", DocumentTemplateVisibilityType.Для_всех_заказчиков));
            return new Criteria(typeof(DocumentTemplate), filter);
        }

        /// <summary>
        /// Шаблоны сообщения, доступные данному пользователю и заказчику
        /// </summary>
        /// <returns></returns>
        public static Criteria CreateCriteriaForSelect(DocumentTemplateType type)
        {
            // The visible templates of the type; types are compared by ID.
            Criteria criteria = CreateVisibilityCriteria();
            criteria.ObjectFilter.And("TemplateType.ID", type.ID);
            return criteria;
        }

        /// <summary>
        /// Автоматически выбрать протокол
        /// </summary>
        /// <param name="customerDigitCertificateId"></param>
        /// <param name="reductionProtocolId"></param>
        /// <param name="documentTemplateId"></param>
        /// <returns>Определился ли шаблон документа</returns>
        public static bool AutoSelectDocumentTemplate(int customerDigitCertificateId, int reductionProtocolId, out int documentTemplateId)
        {
            // The out value is set before returning, as C# requires, so callers always get 0 when
            // no template is found.
            bool isFoundedDocumentTemplate = false;
            documentTemplateId = 0;

            // The certificate's templates for the protocol's type are matched against the
            // protocol's participant counts.
            CustomerDigitCertificate certificate = CustomerDigitCertificate.GetCustomerDigitCertificateWithDocumentTemplates(customerDigitCertificateId);
            ReductionProtocol protocol = LoadObject<ReductionProtocol>(reductionProtocolId);
            int lotParticipantCount, acceptedLotParticipantCount;
            protocol.ComputeLotParticipantCounts(out lotParticipantCount, out acceptedLotParticipantCount);
            DocumentTemplate documentTemplate = FetchDocumentTemplate(GetMostSatisfiedDocumentTemplate(
                certificate.GetDocumentTemplatesForProtocol(protocol.ProtocolType), lotParticipantCount, acceptedLotParticipantCount));
            if (documentTemplate != null)
            {
                documentTemplateId = documentTemplate.ID;
                isFoundedDocumentTemplate = true;
            }

            return isFoundedDocumentTemplate;
        }
        /// <summary>
        /// Выбор шаблона по заранее установленному соотношению сертификат ЭЦП - шаблон
        /// </summary>
        /// <param name="documentTemplate"></param>
        /// <returns></returns>
        private static DocumentTemplate FetchDocumentTemplate(DocumentTemplate documentTemplate)
        {
            // The template the certificate's link names, read in full from storage; null for none.
            return documentTemplate == null ? null : LoadObject<DocumentTemplate>(documentTemplate.ID);
        }

        /// <summary>
        /// Выбор шаблона по полному удовлетворению параметров
        /// </summary>
        /// <param name="documentTemplates"></param>
        /// <param name="lotParticipantCount"></param>
        /// <param name="acceptedLotParticipantCount"></param>
        /// <returns></returns>
        private static DocumentTemplate GetMostSatisfiedDocumentTemplate(List<CustomerDigitCertificateDocumentTemplate> documentTemplates,
            int lotParticipantCount, int acceptedLotParticipantCount)
        {
            // Both counts are int here while the stored counts are byte, so a comparison between
            // them widens the byte values. The first link whose both signs hold is taken; a link
            // without a sign sets no limit on that count.
            CustomerDigitCertificateDocumentTemplate satisfied = documentTemplates.FirstOrDefault(t =>
                (t.LotParticipantSign == null || t.LotParticipantSign.IsSatisfied(lotParticipantCount, t.LotParticipantCount))
                && (t.AcceptedLotParticipantSign == null || t.AcceptedLotParticipantSign.IsSatisfied(acceptedLotParticipantCount, t.AcceptedLotParticipantCount)));
            return satisfied == null ? null : satisfied.DocumentTemplate;
        }

        #region BasePathsName
        /// <summary>
        /// Static initializers run in textual order when the class is first used, and each one
        /// reads AllBaseAttributes of a referenced type.
        /// </summary>
        private static PathAttribute _fId = new PathAttribute(DataType.Int);
        private static PathAttribute _fName = new PathAttribute(DataType.VarNChar);
        private static PathAttribute _fUser = new PathAttribute(DataType.Object, User.AllBaseAttributes);
        private static PathAttribute _fCustomer = new PathAttribute(DataType.Object, Customer.AllBaseAttributes);
        private static PathAttribute _fParticipant = new PathAttribute(DataType.Object, Participant.AllBaseAttributes);
        private static PathAttribute _fVisibilityType = new PathAttribute(DataType.Object, DocumentTemplateVisibilityType.AllBaseAttributes);
        private static PathAttribute _fInsertDate = new PathAttribute(DataType.DateTime);
        private static PathAttribute _fUpdateDate = new PathAttribute(DataType.DateTime);
        private static PathAttribute _fTemplateType = new PathAttribute(DataType.Object, DocumentTemplateType.AllBaseAttributes);
        private static PathAttribute _fTemplateFile = new PathAttribute(DataType.Object, DocumentFile.AllBaseAttributes);
        #endregion
    }
}
