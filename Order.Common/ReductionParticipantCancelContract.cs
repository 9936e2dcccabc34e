/*
 * Represents a participant's cancellation of, or refusal from, a contract in a reduction, and
 * sends it to the order service as an integration document. Publish checks the state and hands off
 * to AddReductionCancelContractIntegrationAction, which builds draft parameters whose content
 * comes from ToXml. ToXml reloads the record as ReductionParticipantCancelContractManaged and
 * reads its latest file's XML through GetContractFileXml. It then combines tender, organizer,
 * participant and file data into one ReductionCancelContract document.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using ORM.Engine;
using ORM.Engine.DBQuery;
using RTS.Web.Utils.Extensions;
using AlroLin.Common;
using AlroLin.Common.Config;
using AlroLin.Order.DI;
using AlroLin.Services.Common;
using AlroLin.Services.Common.Util.CustomManagedOpenSsl;

namespace Order.Common
{
    /// <summary>
    /// Отмена/отказ участника от участия в переторжке
    /// </summary>
    [Serializable]
    public partial class ReductionParticipantCancelContract : BaseObject
    {
        /// <summary>
        /// Filled by the static constructor and shared by all instances.
        /// </summary>
        private static PathsCollection allBaseAttributes;
        private ChildList files;

        /// <summary>
        /// Набор базовых атрибутов
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get { return allBaseAttributes; }
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Переторжка
        /// </summary>
        public Reduction Reduction { get; set; }

        /// <summary>
        /// Контракт
        /// </summary>
        public Contract Contract { get; set; }

        /// <summary>
        /// Заказчик
        /// </summary>
        public Customer Customer { get; set; }

        /// <summary>
        /// Участник лота
        /// </summary>
        public LotParticipant LotParticipant { get; set; }

        /// <summary>
        /// Состояние
        /// </summary>
        public CommonState State { get; set; }

        /// <summary>
        /// Причина отказа
        /// </summary>
        public string RejectReason { get; set; }

        /// <summary>
        /// Подпись
        /// </summary>
        public byte[] Signature { get; set; }

        /// <summary>
        /// Дата протокола
        /// </summary>
        public DateTime? ProtocolDate { get; set; }

        /// <summary>
        /// Файл протокола
        /// </summary>
        public DocumentFile ProtocolFile { get; set; }

        /// <summary>
        /// Файлы
        /// </summary>
        public ChildList Files
        {
            // Created on first read and reused afterwards; the string passed matches the name of
            // the back-reference property on ReductionParticipantCancelContractFile.
            get { return files ?? (files = new ChildList(this, typeof(ReductionParticipantCancelContractFile), "ReductionParticipantCancelContract")); }
        }

        /// <summary>
        /// Отмена/отказ участника от участия в переторжке.
        /// Подготовка уведомлений.
        /// </summary>
        /// <param name="participantUserId">Идентификатор пользователя участника</param>
        public void Publish(int participantUserId)
        {
            // Only a record whose state name equals CommonState.PLACED_STATE can be published; any
            // other state throws before anything is sent.
            if (State.Name != CommonState.PLACED_STATE)
                throw new Exception("Вы не можете удалить отмену или отказ от участия в переторжке на этом этапе");

            AddReductionCancelContractIntegrationAction(participantUserId);
        }

        /// <summary>
        /// Requires Contract to be set, because its ID and Type identify the contract in the draft
        /// and its ID is passed to ToXml.
        /// </summary>
        public void AddReductionCancelContractIntegrationAction(int participantUserId)
        {
            // This action type supplies the type name, schema description, title and action type
            // of the draft.
            var actionType = ReductionCancelContractType.Load(ReductionCancelContractType.ACTION_PLACED_DOCUMENT);
            // The same number goes into SchemeVersion and into the Version element of the
            // generated XML, keeping both consistent.
            int version = 1;

            var paramModel = new PlaceDocumentDraftParams
            {
                Type = new OwnerDoc(actionType.TypeName),
                Schema = actionType.FormatDescription,
                Title = actionType.DocumentName,
                SchemeVersion = version,
                XmlDocumentCreatorId = participantUserId,
                ContractId = new SyncObject
                {
                    Id = Contract.ID,
                    Type = Contract.Type
                },
                IntegrationDocuments = new[]
                {
                    new PlaceIntegrationAction
                    {
                        // The XML from ToXml is sent as text, as a private office action.
                        Content = ToXml(Contract.ID, version).GetString(),
                        Type = actionType.ActionType,
                        Location = LocationAction.PRIVATE_OFFICE,
                    }
                }
            };

            using (var remote = new RemoteServices())
            {
                // Blocks on Result until the draft exists, because its returned id is needed by
                // the next call.
                int docId = remote.OrderActions.PlaceDocumentDraft(paramModel).Result;
                // Places the draft created above; the connection is disposed after both calls.
                remote.OrderActions.PlaceDocument(docId);
            }
        }

        private XDocument ToXml(int contractId, int version)
        {
            // Builds the XML from freshly loaded data rather than from this instance's fields.
            var contract = ReductionParticipantCancelContractManaged.Load(contractId, true);
            contract.Load(true);

            // The latest file's XML must contain NoticeInformation/RegNumber and
            // NoticeInformation/Name, since Value is read straight from the XPath results.
            var sourceXml = GetContractFileXml(contract);

            // A null ProtocolDate or RejectReason yields an empty element, while Signature must be
            // non-null because Convert.ToBase64String throws on null.
            var reductionCancelContractElement = new XElement("ReductionCancelContract",
                new XElement("Version", version),
                new XElement("BaseInformation",
                    new XElement("PublicationNumber", contract.Reduction.Lot.Tender.PlanningNumber)
                ),
                new XElement("NoticeInformation",
                    new XElement("ProtocolDate", contract.ProtocolDate),
                    new XElement("RejectReason", contract.RejectReason)
                ),
                new XElement("Organizer",
                    new XElement("ID", contract.Reduction.Lot.Tender.MainOrganizer.GetAccreditationServiceOrganizationId()),
                    new XElement("FullName", contract.Reduction.Lot.Tender.MainOrganizer.LongName)
                ),
                new XElement("ParticipantsInformation",
                    cancelParticipants(contract.LotParticipant)
                ),
                new XElement("ParticipantCancelContractDoc",
                    new XElement("RegNumber", sourceXml.XPathSelectElement("NoticeInformation/RegNumber").Value),
                    new XElement("Name", sourceXml.XPathSelectElement("NoticeInformation/Name").Value),
                    new XElement("Signature", Convert.ToBase64String(contract.Signature))
                )
            );

            return reductionCancelContractElement.ToXDocument();
        }

        /// <summary>
        /// Сведения об участниках переторжки
        /// </summary>
        /// <param name="participant"></param>
        /// <returns></returns>
        private XElement[] cancelParticipants(LotParticipant participant)
        {
            // XElement adds each array item as a child, so ParticipantsInformation gets exactly
            // one ParticipantRef for the given participant.
            return new[]
            {
                 new XElement("ParticipantRef",
                        new XElement("ParticipantID", participant.OrgAccreditationTypeOrganizationId),
                        new XElement("BidNumber", participant.BidNumber),
                        new XElement("PublishTime", participant.Published)
                    )
            };
        }

        /// <summary>
        /// Picks the file whose Version equals GetLastFileVersion(false, true); FirstOrDefault
        /// returns null when none matches, so such a file must exist before XmlDocument is read.
        /// </summary>
        private XDocument GetContractFileXml(ReductionParticipantCancelContractManaged contract)
        {
            var cancelContracts = contract.Files.Cast<ReductionParticipantCancelContractFileManaged>().FirstOrDefault(x => x.Version == contract.GetLastFileVersion(false, true));
            return cancelContracts.XmlDocument;
        }

        /// <summary>
        /// Runs once before the type is first used: caches attribute paths for AllBaseAttributes,
        /// then calls DIContainer.BindAll.
        /// </summary>
        static ReductionParticipantCancelContract()
        {
            allBaseAttributes = typeof(ReductionParticipantCancelContract).GetAllAttributes();
            DIContainer.BindAll();
        }
    }
}
