using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;
using Order.Common.Documents;
namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Генератор документа протокола рассмотрения заявок
    /// </summary>
    [Serializable]
    public partial class SecondProtocolDocumentGenerator : ProtocolDocumentGenerator
    {
        #region Свойства

        /// <summary>
        ///  Данные по ОТК
        /// </summary>
        private bool _useOtcParticipantData;
        
        /// <summary>
        /// Информация по участниками в ОТК
        /// </summary>
        private List<SecondProtocolParticipantInfo> _otcParticipantInfo;

        /// <summary>
        /// Информация по победителю лота
        /// </summary>
        private SecondProtocolParticipantInfo _winnerParticipantData;

        /// <summary>
        /// Информация по контрагенту лота
        /// </summary>
        private SecondProtocolParticipantInfo _contractorParticipantData;

        /// <summary>
        /// Получение и установка выжности отображения данных по ОТК
        /// </summary>
        protected bool UseOtcParticipantData
        {
            // The getter returns true whatever the stored field holds, so every
            // UseOtcParticipantData check in this class takes the OTC branch and the base-class
            // branches after those checks are not reached.
            get { return true; }
            set
            {
                _useOtcParticipantData = value;
            }
        }

        /// <summary>
        /// Информация по участниками в ОТК
        /// </summary>
        protected List<SecondProtocolParticipantInfo> OtcParticipantInfo
        {
            get { return _otcParticipantInfo; }
            set { _otcParticipantInfo = value; }
        }

        /// <summary>
        /// Получение информации по победителю лота
        /// </summary>
        protected SecondProtocolParticipantInfo ProtocolWinnerParticipantData
        {
            // The value is cached only when it is non-null. When CreateWinnerParticipantInfo
            // returns null, every access runs it again.
            get { return _winnerParticipantData ?? (_winnerParticipantData = CreateWinnerParticipantInfo()); }
        }

        /// <summary>
        /// Получение информации по контрагенту лота
        /// </summary>
        protected SecondProtocolParticipantInfo ContractorParticipantData
        {
            // The value is cached only when it is non-null. When there is no contractor, every
            // access runs CreateContractorParticipantInfo again, including its Contractor lookup.
            get { return _contractorParticipantData ?? (_contractorParticipantData = CreateContractorParticipantInfo()); }
        }

        #endregion

        /// <summary>
        /// Возвращает заполненную базовую запись из БД по идентификатору записи
        /// </summary>
        /// <param name="primaryKey">Идентификатор записи</param>
        /// <returns>Запись из БД</returns>
        protected override BaseObject SelectDataObject(object primaryKey)
        {
            if (UseOtcParticipantData)
            {
                using (var filter = new SecondProtocolParticipantInfo.Filter())
                {
                    // Convert.ToInt32 maps a null key to 0, which filters on lot 0.
                    filter.LotId = Convert.ToInt32(primaryKey);
                    var infos = SecondProtocolParticipantInfo.Find(filter).ToList();
                    OtcParticipantInfo = infos.ToList();
                    // Both checks run independently and neither stops generation. When a check
                    // fails, an error text is written into the reduction-number field. If both
                    // fail, the place-1 message is written last.
                    if (!infos.Any(pi => pi.IsWinner))
                    {
                        NumberReductionReportField.SetValueInWord("Ошибка при формировании отчета. Отсутствуют данные по победителю лота в ОТК");
                    }
                    if (!infos.Any(pi => pi.Place == 1))
                    {
                        NumberReductionReportField.SetValueInWord("Ошибка при формировании отчета. Отсутствуют данные по победителю лота");
                    }
                }

                // Null is returned in the OTC branch, so no base data object is loaded. The
                // document is built from OtcParticipantInfo and the lot data instead.
                return null;
            }

            return base.SelectDataObject(primaryKey);
        }

        /// <summary>
        /// Формирует список полей документа отчета World
        /// </summary>
        /// <returns>Список полей документа отчета World</returns>
        protected override IEnumerable<Field> CreateSingleFields()
        {
            List<Field> singlFields = base.CreateSingleFields().ToList();
            // The winner and contractor fields are appended after the base fields. The base fields
            // therefore keep their positions in the list.
            singlFields.AddRange(new List<BuiltInField>
            {
                // Отклонен пункт
                NumberReductionReportField,
                // Отклонение в % от НМЦ
                LoweringAmountPercentReportField,
                // Процент отклонения, которое присутсвует в документе, но не определено 
                LoweringServicesTotalCostPercentReportField,
                // Наименование победителя
                WinnerNameReportField,
                // Полное наименование победителя
                WinnerFullNameReportField,
                // ИНН победителя
                WinnerINNReportField,
                // КПП победителя
                WinnerKPPReportField,
                // Адрес победителя
                WinnerAddressReportField,
                // Почтовый адрес победителя
                WinnerPostAddressReportField,
                // Телефон победителя
                WinnerPhoneReportField,
                // Email победителя
                WinnerEMailReportField,
                // Наименование контрагента
                ContractorNameReportField,
                // Полное наименование контрагента
                ContractorFullNameReportField,
                // ИНН контрагента
                ContractorINNReportField,
                // КПП контрагента
                ContractorKPPReportField,
                // Адрес контрагента
                ContractorAddressReportField,
                // Почтовый адрес контрагента
                ContractorPostAddressReportField,
                // Телефон контрагента
                ContractorPhoneReportField,
                // Email контрагента
                ContractorEMailReportField
            });

            return singlFields;
        }

        /// <summary>
        /// Формирует список полей таблиц документа отчета World
        /// </summary>
        /// <returns>Список полей таблиц документа отчета World</returns>
        protected override IEnumerable<TableFields> CreateTableFields()
        {
            var tableFields = base.CreateTableFields().ToList();

            // The absent-member and OTC-participant tables are appended after the base tables,
            // before placeholder filtering.
            tableFields.AddRange(new[]
                {
                    CommissionAbsentUserTableFields,
                    OtkParticipantTableFields
                });

            // Table definitions without a placeholder are dropped before filling. This also covers
            // the two tables added above.
            return tableFields.Where(f => f.Placeholder != null).ToList();
        }

        /// <summary>
        /// Действия перед заливкой данных в таблицы
        /// </summary>
        protected override void BeforeFillTableFields()
        {
            base.BeforeFillTableFields();
            if (UseOtcParticipantData && OtcParticipantInfo.Any())
            {
                // Both lists are sorted by their own identifiers so that equal positions can be
                // paired. The OTC list is ordered by LotParticipantId and the protocol list by
                // LotApplicationId, with the newest entry first within one application.
                var sortedParticipants = OtcParticipantInfo.OrderBy(pinfo => pinfo.LotParticipantId)
                    .ToList();

                var sortedProtocolParticipants = ProtocolLotsParticipants.OrderBy(pinfo => pinfo.LotApplicationId)
                    .ThenByDescending(pinfo => pinfo.Journaling.GetDateCreate())
                    .ToList();

                // When the counts differ, only protocol entries created after the newest OTC
                // record are kept. For example, with 3 OTC records and 5 protocol entries, 2 of
                // them older than the latest OTC Created, 3 entries remain. OtcParticipantInfo is
                // non-empty here, so Max cannot throw.
                if (sortedParticipants.Count != sortedProtocolParticipants.Count)
                {
                    sortedProtocolParticipants = sortedProtocolParticipants.Where(p => p.Journaling.GetDateCreate() > OtcParticipantInfo.Max(pinfo => pinfo.Created))
                    .ToList();
                }

                // If the counts still differ, OTC records are kept only when their
                // LotParticipantId appears among the remaining protocol LotApplicationIds. Because
                // of this, the OTC list can end up shorter than the protocol list.
                if (sortedParticipants.Count != sortedProtocolParticipants.Count)
                {
                    var protocolParticipantIds = sortedProtocolParticipants.Select(p=>p.LotApplicationId).ToList();
                    sortedParticipants = sortedParticipants.Where(p=>protocolParticipantIds.Contains(p.LotParticipantId)).ToList();
                }

                // Entries are paired by position, so the protocol list must be at least as long as
                // the OTC list after the filtering above, or indexing it throws. Each OTC record
                // overwrites the number, prices and qualification of the protocol entry at the
                // same index.
                for (var i = 0; i < sortedParticipants.Count; i++)
                {
                    var protLot = sortedProtocolParticipants[i];
                    var participant = sortedParticipants[i];
                    //fix FOS-13926 несовпадение участников
                    //т.к. номер заявкии др. идентификаторы не совпадают, сопоставляем по количеству
                    
                    if ((decimal) participant.Price < (decimal) protLot.Price || (decimal) participant.PriceWithPreference < (decimal) protLot.PriceWithPreference)
                    {
                        throw new Exception("Ошибка формирования документа");
                    }

                    // The application number is stored as a string in the protocol entry,
                    // converted from the OTC number.
                    protLot.Number = Convert.ToString(participant.ApplicationNumber);
                    protLot.Price = (decimal) participant.Price;
                    protLot.PriceWithPreference = (decimal) participant.PriceWithPreference;
                    protLot.Qualified = participant.Qualified;
                    protLot.QualifiedFail = participant.QualifiedFail;

                    // The date is cleared first so that an entry never keeps its old value. The
                    // OTC date is copied only for a qualified participant and only when it differs
                    // from default(DateTime), which counts as "not set".
                    protLot.QualifiedDate = null;
                    if (protLot.Qualified && participant.QualifiedDate != new DateTime())
                    {
                        protLot.QualifiedDate = participant.QualifiedDate;
                    }
                }
            }
        }

        #region Значения полей

        /// <summary>
        /// Значение поля процент отклонения, которое присутсвует в документе, но не определено 
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetLoweringServicesTotalCostPercent(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                // A null lowering percent is shown as 0.
                return ProtocolWinnerParticipantData.LoweringPercent ?? 0;
            }

            // A lot without entries, or a null Percent, is shown as 0.
            return Lot.LoweringServicesTotalCostPercent.FirstOrDefault()?.Percent ?? 0;
        }

        /// <summary>
        /// Номер заявки победителя
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetWinnerApplicationNumber(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                return ProtocolWinnerParticipantData.ApplicationNumber;
            }

            LotParticipant lotWinner = GetSingleLotParticipantWinner();

            return lotWinner != null ? lotWinner.ApplicationNumber : null;
        }

        /// <summary>
        /// Лучшее ценовое предложение победителя
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetWinnerBestPrice(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                return ProtocolWinnerParticipantData.Price;
            }

            LotParticipant lotWinner = GetSingleLotParticipantWinner();

            return lotWinner != null ? lotWinner.Price : null;
        }

        /// <summary>
        /// Лучшее ценовое предложение победителя с учетом преференций
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetWinnerBestPriceWithPreference(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                return ProtocolWinnerParticipantData.PriceWithPreference;
            }

            LotParticipant lotWinner = GetSingleLotParticipantWinner();

            return lotWinner != null ? lotWinner.PriceWithPreference : null;
        }

        /// <summary>
        /// Краткое наименование победителия (ООО ...)
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetWinnerName(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                return ProtocolWinnerParticipantData.Name;
            }

            LotParticipant lotWinner = GetSingleLotParticipantWinner();

            if (lotWinner == null)
            {
                return null;
            }

            // Vendors show ENTURUL and fall back to ShortName. Individuals show ShortName and fall
            // back to a name built by GetPhysShortName.
            return lotWinner.IsVendor
                ? lotWinner.CompanyUser.ENTURUL ?? lotWinner.CompanyUser.ShortName
                : lotWinner.IPUser.ShortName ?? GetPhysShortName(lotWinner.IPUser);
        }

        /// <summary>
        /// Полное наименование победителия (Общество с ограниченной ответственностью "...")
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetWinnerFullName(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                return ProtocolWinnerParticipantData.FullName;
            }

            LotParticipant lotWinner = GetSingleLotParticipantWinner();

            if (lotWinner == null)
            {
                return null;
            }

            // Vendors show OrgName and fall back to FullName. Individuals show FullName and fall
            // back to GetPhysFullName.
            return lotWinner.IsVendor
                ? lotWinner.CompanyUser.OrgName ?? lotWinner.CompanyUser.FullName
                : lotWinner.IPUser.FullName ?? GetPhysFullName(lotWinner.IPUser);
        }

        /// <summary>
        /// ИНН победителя
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetWinnerINN(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                return ProtocolWinnerParticipantData.INN;
            }

            LotParticipant lotWinner = GetSingleLotParticipantWinner();

            if (lotWinner == null)
            {
                return null;
            }

            return lotWinner.IsVendor ? lotWinner.CompanyUser.INN : lotWinner.IPUser.INN;
        }

        /// <summary>
        /// КПП победителя
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetWinnerKPP(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                return ProtocolWinnerParticipantData.KPP;
            }

            LotParticipant lotWinner = GetSingleLotParticipantWinner();

            if (lotWinner == null)
            {
                return null;
            }

            return lotWinner.IsVendor
                ? lotWinner.CompanyUser.KPP
                : lotWinner.IPUser.KPP ?? null;
        }

        /// <summary>
        /// Юридический адрес победителя
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetWinnerAddress(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                // In the OTC branch Address is set to null in ConvertParticipantToParticipantInfo,
                // so this field comes out empty whenever winner OTC data exists.
                return ProtocolWinnerParticipantData.Address;
            }

            LotParticipant lotWinner = GetSingleLotParticipantWinner();

            if (lotWinner == null)
            {
                return null;
            }

            // The legal address prefers YERLINE and falls back to REALLINE. The postal address
            // below uses the reverse order.
            return lotWinner.IsVendor
                ? lotWinner.CompanyUser.YERLINE ?? lotWinner.CompanyUser.REALLINE
                : lotWinner.IPUser.ADDRESS;
        }

        /// <summary>
        /// Фактический/Почтовый адрес победителя
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetWinnerPostAddress(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                // In the OTC branch the postal-address field shows LegalAddress, which
                // ConvertParticipantToParticipantInfo fills from YERLINE for vendors or ADDRESS
                // otherwise.
                return ProtocolWinnerParticipantData.LegalAddress;
            }

            LotParticipant lotWinner = GetSingleLotParticipantWinner();

            if (lotWinner == null)
            {
                return null;
            }

            return lotWinner.IsVendor
                ? (lotWinner.CompanyUser.REALLINE ?? lotWinner.CompanyUser.YERLINE)
                : lotWinner.IPUser.ADDRESS;
        }

        /// <summary>
        /// Телефон победителя
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetWinnerPhone(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                return ProtocolWinnerParticipantData.Phone;
            }

            LotParticipant lotWinner = GetSingleLotParticipantWinner();

            if (lotWinner == null)
            {
                return null;
            }

            return lotWinner.IsVendor ? lotWinner.CompanyUser.TEL : lotWinner.IPUser.PnoneFax;
        }

        /// <summary>
        /// Email победителя
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetWinnerEMail(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ProtocolWinnerParticipantData != null)
            {
                return ProtocolWinnerParticipantData.EMail;
            }

            LotParticipant lotWinner = GetSingleLotParticipantWinner();

            if (lotWinner == null)
            {
                return null;
            }

            return lotWinner.IsVendor ? lotWinner.CompanyUser.E_MAIL : lotWinner.IPUser.EMail;
        }

        /// <summary>
        /// Заявка контрагента
        /// </summary>
        protected LotParticipant Contractor
        {
            // There is no caching here. Each access runs GetContractor and so a new Find. Getters
            // that read Contractor several times repeat the lookup each time.
            get { return GetContractor(); }
        }

        /// <summary>
        /// Получает заявку контрагента по определению компании контрагента
        /// </summary>
        /// <returns>Заявка контрагента</returns>
        private LotParticipant GetContractor()
        {
            // Only the personal-application status with the contractor flag set is matched. When
            // several participants match, the first one returned is used.
            var filter = new LotParticipant.Filter
            {
                LotIdEqual = LotId,
                StatusIdEqual = (int) LotParticipantStatus.cpsPersonalApplication,
                IsContractor = true
            };

            return LotParticipant.Find(filter).FirstOrDefault();
        }

        /// <summary>
        /// Номер заявки контрагента
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetContractorApplicationNumber(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ContractorParticipantData != null)
            {
                return ContractorParticipantData.ApplicationNumber;
            }

            var lot = Contractor;

            return lot != null ? lot.ApplicationNumber : null;
        }

        /// <summary>
        /// Лучшее ценовое предложение контрагента
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetContractorBestPrice(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ContractorParticipantData != null)
            {
                return ContractorParticipantData.Price;
            }

            var lot = Contractor;

            return lot != null ? lot.Price : null;
        }

        /// <summary>
        /// Лучшее ценовое предложение контрагента с учетом преференций
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetContractorBestPriceWithPreference(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ContractorParticipantData != null)
            {
                return ContractorParticipantData.PriceWithPreference;
            }

            var lot = Contractor;

            return lot != null ? lot.PriceWithPreference : null;
        }

        /// <summary>
        /// Краткое наименование контрагента (ООО «...»)
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetContractorName(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ContractorParticipantData != null)
            {
                return ContractorParticipantData.Name;
            }

            var lot = Contractor;

            if (lot == null)
            {
                return null;
            }

            return lot.IsVendor
                ? lot.CompanyUser.ENTURUL ?? lot.CompanyUser.ShortName
                : lot.IPUser.ShortName ?? GetPhysShortName(lot.IPUser);
        }

        /// <summary>
        /// Полное наименование контрагента (Общество с ограниченной ответственностью «...»)
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetContractorFullName(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ContractorParticipantData != null)
            {
                return ContractorParticipantData.FullName;
            }

            var lot = Contractor;

            if (lot == null)
            {
                return null;
            }

            return lot.IsVendor
                ? lot.CompanyUser.OrgName ?? lot.CompanyUser.FullName
                : lot.IPUser.FullName ?? GetPhysFullName(lot.IPUser);
        }

        /// <summary>
        /// ИНН контрагента
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetContractorINN(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ContractorParticipantData != null)
            {
                return ContractorParticipantData.INN;
            }

            var lot = Contractor;

            if (lot == null)
            {
                return null;
            }

            return lot.IsVendor ? lot.CompanyUser.INN : lot.IPUser.INN;
        }

        /// <summary>
        /// КПП контрагента
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetContractorKPP(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ContractorParticipantData != null)
            {
                return ContractorParticipantData.KPP;
            }

            var lot = Contractor;

            if (lot == null)
            {
                return null;
            }

            return lot.IsVendor ? lot.CompanyUser.KPP : lot.IPUser.KPP;
        }

        /// <summary>
        /// Юридический адрес контрагента
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetContractorAddress(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ContractorParticipantData != null)
            {
                return ContractorParticipantData.Address;
            }

            var lot = Contractor;

            if (lot == null)
            {
                return null;
            }

            // For the contractor only YERLINE is used, with no fallback to REALLINE.
            return lot.IsVendor ? lot.CompanyUser.YERLINE : lot.IPUser.ADDRESS;
        }

        /// <summary>
        /// Фактический/Почтовый адрес контрагента
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetContractorPostAddress(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ContractorParticipantData != null)
            {
                return ContractorParticipantData.LegalAddress;
            }

            var lot = Contractor;

            if (lot == null)
            {
                return null;
            }

            // For the contractor only REALLINE is used, with no fallback to YERLINE.
            return lot.IsVendor ? lot.CompanyUser.REALLINE : lot.IPUser.ADDRESS;
        }

        /// <summary>
        /// Телефон контрагента
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetContractorPhone(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ContractorParticipantData != null)
            {
                return ContractorParticipantData.Phone;
            }

            var lot = Contractor;

            if (lot == null)
            {
                return null;
            }

            return lot.IsVendor ? lot.CompanyUser.TEL : lot.IPUser.PnoneFax;
        }

        /// <summary>
        /// Email контрагента
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetContractorEMail(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (UseOtcParticipantData && ContractorParticipantData != null)
            {
                return ContractorParticipantData.EMail;
            }

            var lot = Contractor;

            if (lot == null)
            {
                return null;
            }

            return lot.IsVendor ? lot.CompanyUser.E_MAIL : lot.IPUser.EMail;
        }

        /// <summary>
        /// Краткое наименование победителя единственного участника (ООО «...») полные данные берем из таблицы воспроизведения лотов BDPersonalData
        /// </summary>
        /// <param name="baseObject">Экземпляр класса BaseObject</param>
        /// <param name="mswordField">Поле документа Microsoft Word</param>
        /// <returns>Значение поля</returns>
        protected object GetSingleLotParticipantWinnerName(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            // A name is produced only for OtcParticipant_LotPersonal rows. Any other object, or
            // null, gives null.
            return baseObject != null && baseObject is OtcParticipant_LotPersonal
                ? (baseObject as OtcParticipant_LotPersonal).GetShortFullName()
                : null;
        }

        #endregion

        /// <summary>
        /// Значение поля "Результат" для проголосовавших членов комиссии
        /// </summary>
        /// <param name="plParticipant">Данные по заявкам на лот</param>
        protected string GetCommissionUserResults(ProtocolLotParticipant plParticipant, LotParticipantCommissionFields fields)
        {
            var accepted = GetPresentParticipantCommission(plParticipant).FirstOrDefault();
            // The result is Accepted unless the first present commission record has
            // Do_Not_Accept_For_Trade set.
            var result = (!accepted.Do_Not_Accept_For_Trade ? CommissionResult.Accepted : CommissionResult.NotAccepted).ToString();

            return result;
        }

        /// <summary>
        /// Выбирает результаты голосования комиссии по определенному типу
        /// </summary>
        /// <param name="type">Тип выборки результатов комиссии</param>
        /// <returns>Результаты голосования комиссии</returns>
        protected override List<CommissionResultInfo> SelectCommissionResults(CommissionResultsType type)
        {
            // The base results are loaded first. The OTC data then either reuses them or derives
            // the absent list from them.
            var items = base.SelectCommissionResults(type);
            if (UseOtcParticipantData && OtcParticipantInfo.Any())
            {
                var otcParticipantCommissions = new List<AbstractOtcParticipant_LotParticipantResult>();

                var quale = OtcParticipantInfo.FirstOrDefault(pi => pi.Place == 1);
                if (quale != null)
                {
                    // Only the place-1 participant's accepted OTC results are taken. They are
                    // paired by index with the base items ordered by the member's Position; base
                    // items beyond the last accepted OTC result have no pair.
                    var sortedOtkCommissions = quale.LotParticipant.LotApplicationResult.Where(lpr => lpr.Result).ToList();
                    var sortedPlpCommissions = items.OrderBy(ci => ci.CommissionUser.Position).ToList();

                    for (var i = 0; i < Math.Min(sortedPlpCommissions.Count, sortedOtkCommissions.Count); i++)
                    {
                        var result = sortedPlpCommissions[i].CommissionResult.ToString();
                        var otc = sortedOtkCommissions[i];
                        // The OTC result object is changed in place. It becomes true for Accepted
                        // or AbsendedAccept and false for every other result.
                        otc.Result = result == CommissionResult.Accepted.ToString() || result == CommissionResult.AbsendedAccept.ToString();
                        otcParticipantCommissions.Add(otc);
                    }
                }

                var otkCommissions = otcParticipantCommissions.Select(item => new CommissionResultInfo
                {
                    CommissionFullName = item.ISR_User.GetShortFullName(),
                    CommissionUser = new CommissionUserInfo
                    {
                        FIO = item.ISR_User.GetFullName(),
                        CommissionRoleName = item.LotRole.GetRoleName(),
                        Position = item.ISR_User.Position != null ? o_Sotr_Base.FindById(item.ISR_User.Position).Name : null
                    },
                    CommissionResult = item.Result ? CommissionResult.Accepted : CommissionResult.NotAccepted
                }).ToList();

                // Only the Absent type takes the OTC list. It keeps members whose FIO is not among
                // the base items. For every other type the base items are returned unchanged and
                // the mapped OTC list is discarded.
                items = type == CommissionResultsType.Absent ? 
                    otkCommissions.Where(com => !items.Select(i => i.CommissionUser.FIO).Contains(com.CommissionUser.FIO)).ToList() : items;
            }

            return items;
        }
        /// <summary>
        /// Инициализирует список проголосовавших и непроголосовавших членов комиссии
        /// </summary>
        /// <param name="presentCommissionUsers">Список проголосовавших членов комиссии</param>
        /// <param name="absentCommissionUsers">Список непроголосовавших членов комиссии</param>
        protected override void InitCommissionUserLists(ref List<CommissionUser> presentCommissionUsers, ref List<CommissionUser> absentCommissionUsers)
        {
            // Members from OtherParticipantsCommission are always added as absent, whether or not
            // OTC data is used.
            absentCommissionUsers.AddRange(OtherParticipantsCommission.Select(u => u.ISR_User));

            if (UseOtcParticipantData && OtcParticipantInfo.Any())
            {
                // The first OTC record is used, not the place-1 one. Its members with Result true
                // voted and go to the present list, those with Result false to the absent list,
                // after the other participants' members were already added as absent.
                var otcResult = OtcParticipantInfo.FirstOrDefault();

                if (otcResult != null)
                {
                    var otcParticipantCommissions = otcResult.LotParticipant.LotApplicationResult;

                    // по умолчанию не голосовал
                    presentCommissionUsers.AddRange(otcParticipantCommissions
                        .Where(r => r.Result).Select(r => r.ISR_User));

                    absentCommissionUsers.AddRange(otcParticipantCommissions
                        .Where(r => !r.Result).Select(r => r.ISR_User));
                }
            }
        }

        /// <summary>
        /// Получает краткое наименование результата голосования
        /// </summary>
        /// <param name="res">Результат голосования</param>
        /// <returns>Краткое название результата голосования</returns>
        protected override string GetCommissionResultName(CommissionResult res)
        {
            if (UseOtcParticipantData)
            {
                // Every result other than Accepted reads as "not admitted" here, AbsendedAccept
                // included. The member-level name below does count AbsendedAccept as admitted.
                return res == CommissionResult.Accepted
                    ? "заявка допущена"
                    : "заявка не допущена";
            }

            return base.GetCommissionResultName(res);
        }

        /// <summary>
        /// Получает краткое наименование результата голосования для члена комиссии
        /// </summary>
        /// <param name="res">Результат голосования</param>
        /// <returns>Краткое название результата голосования для члена комиссии</returns>
        protected override string GetCommissionUserResultName(CommissionResult res)
        {
            if (UseOtcParticipantData)
            {
                // Both Accepted and AbsendedAccept read as admitted. Any other result reads as not
                // admitted.
                return res == CommissionResult.Accepted || res == CommissionResult.AbsendedAccept
                    ? "ДОПУЩЕНО"
                    : "НЕ ДОПУЩЕНО";
            }

            return base.GetCommissionUserResultName(res);
        }

        /// <summary>
        /// Получает полное наименование результата голосования для члена комиссии
        /// </summary>
        /// <param name="result">Результат голосования</param>
        /// <returns>Полное наименование результата голосования для члена комиссии</returns>
        protected override string GetCommissionUserResultFullName(CommissionResult result)
        {
            if (UseOtcParticipantData)
            {
                // Only Accepted gives "For". Every other result, AbsendedAccept included, gives
                // "Against".
                return result == CommissionResult.Accepted
                    ? "«За»"
                    : "«Против»";
            }

            return base.GetCommissionUserResultFullName(result);
        }

        /// <summary>
        /// Создает информацию по победителю на основании информации в ОТК и заявки
        /// </summary>
        /// <returns>Информация по победителю</returns>
        private SecondProtocolParticipantInfo CreateWinnerParticipantInfo()
        {
            // winnerId holds the participant itself, not an id. It is the first lot participant of
            // the contractor's organization that is qualified and has a preference price. When
            // there is a contractor, the winner is the OTC record of that participant. Otherwise
            // it is the place-1 record with the lowest LotParticipantId.
            var winnerId = Contractor != null
                ? Lot.LotParticipant.FirstOrDefault(p => p.OrganizationId == Contractor.OrganizationId && p.Qualified && p.PriceWithPreference.HasValue)
                : null;
            // Both paths require PriceWithPreference. A matching record without a preference price
            // gives null, and the getters then fall back to the application data.
            var placeOne = winnerId == null
                ? OtcParticipantInfo.OrderBy(pi => pi.LotParticipantId).FirstOrDefault(pi => pi.Place == 1 && pi.PriceWithPreference.HasValue)
                : OtcParticipantInfo.FirstOrDefault(
                    pi => pi.LotParticipantId == winnerId.Id && pi.PriceWithPreference.HasValue);

            if (placeOne == null)
            {
                return null;
            }

            return ConvertParticipantToParticipantInfo(placeOne.LotParticipant);    
        }

        /// <summary>
        /// Создает информацию по контрагенту на основании информации в ОТК и заявки
        /// </summary>
        /// <returns>Информация по контрагенту</returns>
        private SecondProtocolParticipantInfo CreateContractorParticipantInfo()
        {
            if (Contractor == null)
            {
                return null;
            }

            // The OTC record chosen is the lot participant flagged IsWinner. Only when no
            // participant is flagged does the code take the first OTC record marked IsContractor,
            // by LotParticipantId. The early return above still requires a personal contractor
            // application.
            var contractorId = Lot.LotParticipant.FirstOrDefault(p => p.IsWinner);
            var contractor = contractorId == null
                ? OtcParticipantInfo.OrderBy(pi => pi.LotParticipantId)
                    .FirstOrDefault(pi => pi.IsContractor == true && pi.PriceWithPreference.HasValue)
                : OtcParticipantInfo
                    .FirstOrDefault(
                        pi =>  pi.LotParticipantId == contractorId.Id && pi.PriceWithPreference.HasValue);


            if (contractor == null)
            {
                return null;
            }

            return ConvertParticipantToParticipantInfo(contractor.LotParticipant);    
        }

        /// <summary>
        /// Преобразует участника лота в информацию по участнику лота
        /// </summary>
        /// <param name="participant">Участник лота</param>
        /// <returns>Информация по участнику лота</returns>
        private SecondProtocolParticipantInfo ConvertParticipantToParticipantInfo(Participant participant)
        {
            // FirstOrDefault is used here, so a lot with no cost-percent entry does not throw.
            var loweringPercentFromCost = Lot.LoweringServicesTotalCostPercent.FirstOrDefault();
            return new SecondProtocolParticipantInfo
            {
                ApplicationNumber = Convert.ToInt32(participant.ApplicationNumber),
                PriceWithPreference = participant.PriceWithPreference,
                Price = participant.Price,
                LoweringPercent = loweringPercentFromCost == null ? 0 : loweringPercentFromCost.Percent,
                Name = participant.IsVendor
                    ? participant.CompanyUser.ENTURUL
                    : participant.IPUser.ShortName,
                FullName = participant.IsVendor
                    ? participant.CompanyUser.OrgName
                    : participant.IPUser.FullName,
                LegalAddress = participant.IsVendor
                    ? participant.CompanyUser.YERLINE
                    : participant.IPUser.ADDRESS,
                Address = null,
                INN = participant.IsVendor
                    ? participant.CompanyUser.INN
                    : participant.IPUser.INN,
                KPP = participant.IsVendor
                    ? participant.CompanyUser.KPP
                    : participant.IPUser.KPP,
                OGRN = null,
                Phone = participant.IsVendor
                    ? participant.CompanyUser.TEL
                    : participant.IPUser.PnoneFax,
                EMail = participant.IsVendor
                    ? participant.CompanyUser.E_MAIL
                    : participant.IPUser.EMail
            };
        }

        /// <summary>
        /// Получает полное наименование итоговой таблицы голосований комиссии для членов комиссии
        /// </summary>
        /// <returns>Полное наименование итоговой таблицы голосований комиссии для членов комиссии</returns>
        protected override string GetCommissionFullResultTableUsersHeaderName()
        {
            if (UseOtcParticipantData)
            {
                return "Итоги голосования членов комиссии по рассмотрению заявок на участие в закупке";
            }

            return base.GetCommissionFullResultTableUsersHeaderName();
        }

        /// <summary>
        /// Получает полное наименование итоговой таблицы голосований комиссии для заявок
        /// </summary>
        /// <returns>Полное наименование итоговой таблицы голосований комиссии для заявок</returns>
        protected override string GetCommissionFullResultTableParticipantsHeaderName()
        {
            if (UseOtcParticipantData)
            {
                return "Итоги рассмотрения заявок на участие в закупке";
            }

            return base.GetCommissionFullResultTableParticipantsHeaderName();
        }

        /// <summary>
        /// Возвращает зарузку результатов голосований непроголосовавшего члена комиссии
        /// </summary>
        /// <param name="item">Заявка лота</param>
        /// <returns>Загрузка результатов голосований непроголосовавшего члена комиссии</returns>
        private CommissionResultInfo GetAbsendedCommissionUserResultInfo(ProtocolLotParticipant item)
        {
            var presentParticipantCommission = GetPresentParticipantCommission(item).FirstOrDefault();
            var absentParticipantCommission = GetAbsentParticipantCommission(item).FirstOrDefault();
            var result = absentParticipantCommission == null || item.Journaling.GetDateCreate().Date > absentParticipantCommission.Journaling.GetDateCreate().Date
                ? (item.LotApplicationResult.Any(l => l.Result) ? CommissionResult.AbsendedAccept : CommissionResult.AbsendedAccept)
                : (absentParticipantCommission.Result
                    ? CommissionResult.AbsendedAccept
                    : CommissionResult.AbsendedAccept);
            // для демо-версии
            if (absentParticipantCommission != null && item.Journaling.GetDateCreate().Date < absentParticipantCommission.Journaling.GetDateCreate().Date && absentParticipantCommission.User_Proc == 1114)
                result = item.LotApplicationResult.Any(l => l.Result) ? CommissionResult.AbsendedAccept : CommissionResult.AbsendedAccept;

            // A participant counts as OTC only if OtcParticipantInfo has a record with this
            // participant's Id. That decides whether withdrawal data comes from OTC or from
            // LotClaimsWithdrawal.
            var otc = UseOtcParticipantData && OtcParticipantInfo.Any(pi => pi.LotParticipantId == item.Id);
            // For an OTC participant, claim lists the OTC records. Otherwise it lists the
            // withdrawal claims of this participant.
            var claim = otc
                ? OtcParticipantInfo.Where(pi => pi.LotParticipantId == item.Id).ToList()
                : LotClaimsWithdrawal.Where(c => c.ParticipantId == item.Id).ToList();

            // Withdrawn claims from LotClaimsWithdrawal count only when the participant has no OTC
            // record. The result then becomes ClaimsWithdrawalAccept if any application result is
            // positive, and ClaimsWithdrawalReject otherwise.
            if (!otc && claim.Count > 0)
            {
                result = item.LotApplicationResult.Any(l => l.Result) ? CommissionResult.ClaimsWithdrawalAccept : CommissionResult.ClaimsWithdrawalReject;
            }

            var participantResultInfo = new CommissionResultInfo
            {
                CommissionUser = null,
                ParticipantId = item.Id,
                ParticipantName = item.CompanyUser != null
                    ? item.CompanyUser.FullName
                    : item.IPUser.FullName,
                ParticipantApplicationNumber = item.ApplicationNumber,
                ParticipantIsClaimWithdrawn = (!otc && claim.Count > 0) || (otc && claim.First().IsClaimWithdrawn),
                ParticipantClaimWithdrawnDate = otc
                    ? (DateTime?)claim.First().WithdrawnDate
                    : null,
                ParticipantClaimWithdrawnInitiator = otc
                    ? claim.First().WithdrawnInitiator
                    : null,
                CommissionResult = result,
                PersonalData = GetParticipantPersonalDataInfo(item)
            };

            return participantResultInfo;
        }
    }
}
