using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Отмена (отказ) участника от заключения контракта в том виде, в каком она выгружается в реестр:
    /// сведения процедуры, организатора, участника и файлов отмены, прочитанные из хранилища по контракту.
    /// </summary>
    public class ReductionParticipantCancelContractManaged
    {
        private readonly int _contractId;
        private ReductionParticipantCancelContract _source;

        private ReductionParticipantCancelContractManaged(int contractId)
        {
            _contractId = contractId;
        }

        /// <summary>Отмена по контракту; full - сразу прочитать её сведения.</summary>
        public static ReductionParticipantCancelContractManaged Load(int contractId, bool full)
        {
            var managed = new ReductionParticipantCancelContractManaged(contractId);
            if (full)
                managed.Load(true);
            return managed;
        }

        /// <summary>
        /// Прочитать (заново) отмену по контракту из хранилища; при нескольких - последнюю.
        /// full - вместе с файлами. Отсутствие отмены - ошибка.
        /// </summary>
        public void Load(bool full)
        {
            _source = BaseObject.SearchByAttributes<ReductionParticipantCancelContract>(new Hashtable { { "Contract.ID", _contractId } })
                .OrderBy(c => c.ObjectID)
                .LastOrDefault();
            if (_source == null)
                throw new InvalidOperationException("Не найдена отмена участника по контракту " + _contractId);

            Reduction = new ReductionInfo(_source.Reduction, _source.Customer ?? _source.Reduction?.Customer);
            Files = full && _source.Files != null
                ? _source.Files.OfType<DocumentFile>().Select(f => new ReductionParticipantCancelContractFileManaged(f)).ToList()
                : new List<ReductionParticipantCancelContractFileManaged>();
        }

        public ReductionInfo Reduction { get; private set; }
        public DateTime? ProtocolDate => _source.ProtocolDate;
        public string RejectReason => _source.RejectReason;
        public LotParticipant LotParticipant => _source.LotParticipant;
        public byte[] Signature => _source.Signature;
        public List<ReductionParticipantCancelContractFileManaged> Files { get; private set; }

        /// <summary>
        /// Наибольшая версия среди файлов отмены (0 без файлов); withContentOnly - только файлы с
        /// содержимым, xmlOnly - только файлы, содержимое которых - XML.
        /// </summary>
        public int GetLastFileVersion(bool withContentOnly, bool xmlOnly)
        {
            return Files
                .Where(f => !withContentOnly || f.HasContent)
                .Where(f => !xmlOnly || f.XmlDocument != null)
                .Select(f => f.Version)
                .DefaultIfEmpty(0)
                .Max();
        }

        /// <summary>Процедура отмены: её лот и сведения о торгах.</summary>
        public class ReductionInfo
        {
            internal ReductionInfo(Order.Common.Reduction reduction, Customer organizer)
            {
                Lot = new LotInfo { Tender = new TenderInfo { PlanningNumber = reduction?.Number, MainOrganizer = new OrganizerInfo(organizer) } };
            }

            public LotInfo Lot { get; }
        }

        public class LotInfo
        {
            public TenderInfo Tender { get; internal set; }
        }

        public class TenderInfo
        {
            /// <summary>Номер процедуры в плане (номер процедуры)</summary>
            public string PlanningNumber { get; internal set; }
            public OrganizerInfo MainOrganizer { get; internal set; }
        }

        /// <summary>Организатор (заказчик) процедуры</summary>
        public class OrganizerInfo
        {
            private readonly Customer _customer;

            internal OrganizerInfo(Customer customer)
            {
                _customer = customer;
            }

            public string LongName => _customer?.FullName;

            /// <summary>Идентификатор организации в сервисе аккредитации: идентификатор заказчика.</summary>
            public int GetAccreditationServiceOrganizationId()
            {
                return _customer?.ObjectID ?? 0;
            }
        }
    }

    /// <summary>
    /// Файл отмены участника: версия и XML содержимого (null, если содержимое не XML).
    /// </summary>
    public class ReductionParticipantCancelContractFileManaged
    {
        internal ReductionParticipantCancelContractFileManaged(DocumentFile file)
        {
            Version = file.GetValue<int>("Version");
            var content = file.Content;
            HasContent = content != null && content.Length > 0;
            if (HasContent)
            {
                try
                {
                    XmlDocument = XDocument.Parse(Encoding.UTF8.GetString(content));
                }
                catch (System.Xml.XmlException)
                {
                    XmlDocument = null;
                }
            }
        }

        public int Version { get; }
        public bool HasContent { get; }
        public XDocument XmlDocument { get; }
    }
}
