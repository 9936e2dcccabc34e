using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Word;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Базовый класс для реализация генерации документов с множественными таблицами.
    /// </summary>
    [Serializable]
    public abstract partial class ProtocolDocumentGenerator : MSWordDocumentGenerator
    {
        /// <summary>
        /// Типы отображения таблиц результатов работы комиссии. 
        /// </summary>
        public enum CommissionResultsType
        {
            Admitted,
            NotAdmitted,
            All,
            Absent
        }

        /// <summary>
        /// Заголовок столбца членов комиссии в полной таблице результатов.
        /// </summary>
        protected virtual string GetCommissionFullResultTableUsersHeaderName() { return "Член комиссии"; }

        /// <summary>
        /// Заголовок столбца участников в полной таблице результатов.
        /// </summary>
        protected virtual string GetCommissionFullResultTableParticipantsHeaderName() { return "Решение"; }

        /// <summary>
        /// Протокол процедуры.
        /// </summary>
        protected ReductionProtocol Protocol
        {
            get
            {
                // Null when the parent object is not a ReductionProtocol. The date and revision
                // getters check for this; most other members read it directly.
                return ParentObject as ReductionProtocol;
            }
        }
        
        /// <summary>
        /// Возвращает коллекцию путей к таблицам, которые есть на любом протоколе процедуры.
        /// </summary>
        /// <returns>Коллекция путей.</returns>
        protected PathsCollection GetCommonReductionProtocolPathsCollection()
        {
            // The same decision path is registered three times with different getters. Each entry
            // fills its own column of the commission users table from the same data.
            return new PathsCollection
            {
                // Члены комиссии
                { "ReductionProtocol.CommissionUsers.User.Subject.Name", GetCommissionUserNames },
                // Решения
                { "ReductionProtocol.CommissionUsers.User.OrderProtocol.Decision", GetCommissionUserDecisions },
                // Полные решения
                { "ReductionProtocol.CommissionUsers.User.OrderProtocol.Decision", GetCommissionUserFullDecisions },
                // Свернутые решения
                { "ReductionProtocol.CommissionUsers.User.OrderProtocol.Decision", GetCommissionUserLongDecisions },
                // Описания наименований объектов закупки (выбранных номенклатур)
                { "(ReductionProtocol.Procedure as ReductionLot1).Lot1Items.Nomenclature.Lot1ItemOKPDs.OKDP._Name", GetReductionNomenclature },
                // ОКПД номенклатуры объекта закупки
                { "(ReductionProtocol.Procedure as ReductionLot1).Lot1Items.Nomenclature.Lot1ItemOKPDs.OKDP", GetReductionOKPDs }
            };
        }

        protected override IEnumerable<Field> CreateSingleFields()
        {
            var result = base.CreateSingleFields().ToList();
            result.AddRange(new[]
            {
                // Номер версии
                new Field("FIO_REVISION", GetRevisionNumber),
                // Количество допущенных заявок
                new Field("ORDER_REDUCTION_ADMITTED_COUNT", GetApplicationCount),
                // Дата публикации протокола
                new Field("ORDER_PROTOCOL_PUBLICATION_DATE", GetPublicationProtocolDate),
                // Дата и время публикации протокола
                new Field("ORDER_PROTOCOL_PUBLICATION_DATE_TIME", GetPublicationProtocolDateTime),
                // Дата и время подписания протокола
                new Field("ORDER_PROTOCOL_DATETIME", GetProtocolDateTime),
                // Выводит "без" если комиссия подписана
                new Field("ORDER_REDUCTION_COMISSION_NOT_WITH_VOTE", GetWithoutCommissionText),
                // Выводит количество "присутствовавших" членов комиссии
                new Field("ORDER_REDUCTION_PRESENT_COMMISSION_USER_COUNT", GetPresentCommissionUserCountText),
                // Возвращает имя секретаря комиссии
                new Field("ORDER_REDUCTION_COMISSION_SECRETARY_NAME", GetSecretaryName),
                // Возвращает номер лота в процедуре
                new Field("LOT_NUMBER", (baseObject, mswordField) => {
                    return this.Protocol.Procedure.Number.ToString();
                }),
                // Возвращает имена всех участников лота оканчивая на группы
                new Field("ORDER_REDUCTION_LOT_PARTICIPANT_NUMBERS", GetLotParticipantNumbers),
                // Возвращает имена всех допущенных участников лота оканчивая на группы
                new Field("ORDER_REDUCTION_LOT_ACCEPTED_PARTICIPANT_NUMBERS", GetAcceptedLotParticipantNumbers),
                // Возвращает имена всех отклоненных участников лота оканчивая на группы
                new Field("ORDER_REDUCTION_LOT_DECLINED_PARTICIPANT_NUMBERS", GetDeclinedLotParticipantNumbers),
                // Возвращает сообщение о том, что решили добавить "и соответствии"
                new Field("ORDER_REDUCTION_COMISSION_ELIGIBLE", GetIsCommissionEligibleText),
                // Возвращает дату публикации документа на zakupki.gov
                    new Field("ORDER_PROTOCOL_PUBLICATION_DATE_ON_ZAKUPKI_GOV", GetPublicationDateOnZakupkiGovSite),
                // Возвращает координаты заказчика для лота /перечисляет все координаты из очередного лота
                new Field("ORDER_REDUCTION_CUSTOMER_NAME", GetReductionCustomersNames),
                // Возвращает координаты заказчика для лота /перечисляет с новой строки все координаты из очередного лота
                new Field("ORDER_REDUCTION_CUSTOMER_NAME_SEPARATE_LINES", GetReductionCustomersNamesOnSeparateLines),
                // Возвращает общую СУММУ заявок для лота
                new Field("ORDER_REDUCTION_TOTAL_APPLICATION_AMOUNT", (baseObject, mswordField) => GetTotalVoteCount(baseObject))

            });
            // Chairman and deputy fields are appended after the common ones, using the given field
            // name prefixes.
            result.AddRange(GetProtocolChairmanRelatedFields("ORDER_REDUCTION_COMISSION_CHAIRMAN"));
            result.AddRange(GetProtocolDeputyChairmanRelatedFields("ORDER_REDUCTION_COMISSION_DEPUTY_CHAIRMAN"));
            return result;
        }

        protected override IEnumerable<TableFields> CreateTableFields()
        {
            var result = base.CreateTableFields().ToList();
            // Таблица членов комиссии и их решений
            result.Add(new PathsTableFields("ORDER_REDUCTION_COMMISSION_USERS_TABLE", GetCommonReductionProtocolPathsCollection()));
            return result;
        }

        protected override IEnumerable<TableRepeater> CreateTableRepeaters()
        {
            var result = base.CreateTableRepeaters().ToList();
            result.AddRange(new[]
            {
                // Все члены комиссии
                new TableRepeater("ORDER_REDUCTION_COMMISSION_USERS", GetCommissionUsers),
                // Присутствовавшие члены комиссии
                new TableRepeater("ORDER_REDUCTION_PRESENT_COMMISSION_USERS", GetPresentCommissionUsers),
                // Результаты работы комиссии
                new TableRepeater("ORDER_REDUCTION_COMMISSION_RESULTS", GetCommissionResults),
                // Результаты работы комиссии по допущенным
                new TableRepeater("ORDER_REDUCTION_COMMISSION_RESULTS_ADMITTED", GetCommissionResultsAdmitted),
                // Результаты работы комиссии по не допущенным
                new TableRepeater("ORDER_REDUCTION_COMMISSION_RESULTS_NOT_ADMITTED", GetCommissionResultsNotAdmitted),
                // Первый результат работы комиссии
                new TableRepeater("ORDER_REDUCTION_FIRST_COMMISSION_RESULT", GetFirstCommissionResult),
                // Допущенные участники
                new TableRepeater("ORDER_REDUCTION_LOT_ACCEPTED_PARTICIPANTS", GetAcceptedLotParticipants),
                // Отклоненные участники
                new TableRepeater("ORDER_REDUCTION_LOT_DECLINED_PARTICIPANTS", GetDeclinedLotParticipants),
                // Информация о голосовании по участникам
                new TableRepeater("ORDER_REDUCTION_LOT_PARTICIPANT_VOTING_INFO", GetLotParticipantVotingInfo),
                // Голоса комиссии по участникам
                new TableRepeater("ORDER_REDUCTION_LOT_PARTICIPANT_COMMISSION_VOTING", GetLotParticipantCommissionVoting),
                // Комментарии комиссии по участникам
                new TableRepeater("ORDER_REDUCTION_LOT_PARTICIPANT_VOTING_COMMENTS_INFO", GetLotParticipantVotingCommentsInfo),
                // Комментарии членов комиссии по участнику
                new TableRepeater("ORDER_REDUCTION_LOT_PARTICIPANT_VOTING_COMMENTS", GetLotParticipantVotingComments)
            });
            return result;
        }

        protected override IEnumerable<Field> CreateFixedTableFields()
        {
            var result = base.CreateFixedTableFields().ToList();
            result.AddRange(new[]
            {
                // Должность члена комиссии
                new Field("ORDER_REDUCTION_COMMISSION_USER_STATUS", GetCommissionUserStatus),
                // Решение члена комиссии
                new Field("ORDER_REDUCTION_COMMISSION_USER_DECISION", GetCommissionUserProtocolDecision),
                // Подпись члена комиссии
                new Field("ORDER_REDUCTION_COMMISSION_USER_SIGNATURE", GetCommissionUserSignature),
                // Роль члена комиссии
                new Field("ORDER_REDUCTION_COMMISSION_USER_GROUP_ROLE", GetCommissionUserGroupRole),
                // Роль присутствовавшего члена комиссии
                new Field("ORDER_REDUCTION_PRESENT_COMMISSION_USER_GROUP_ROLE", GetPresentCommissionUserGroupRole),
                // Присутствовавшие члены комиссии
                new Field("ORDER_REDUCTION_PRESENT_COMMISSION_USERS", GetPresentCommissionUsers),
                // Отсутствовавшие члены комиссии
                new Field("ORDER_REDUCTION_ABSENT_COMMISSION_USERS", GetAbsentCommissionUsers)
            });
            return result;
        }

        protected override void InsertTable(Field field, Microsoft.Office.Interop.Word.Field mswordField)
        {
            // Only these four names are drawn here; every other table field goes to the base
            // generator.
            switch (field.Name)
            {
                case "ORDER_REDUCTION_COMMISSION_RESULT_TABLE":
                    InsertCommissionResultTable(mswordField);
                    break;
                case "ORDER_REDUCTION_COMMISSION_FULL_RESULT_TABLE":
                    InsertCommissionFullResultTable(mswordField);
                    break;
                case "ORDER_REDUCTION_COMMISSION_SHORT_RESULT_TABLE":
                    InsertCommissionShortResultTable(mswordField);
                    break;
                case "ORDER_REDUCTION_COMMISSION_RESULT_FOR_SINGLE_PARTICIPANT_TABLE":
                    InsertCommissionResultForSingleParticipantTable(mswordField);
                    break;
                default:
                    base.InsertTable(field, mswordField);
                    break;
            }
        }

        /// <summary>
        /// Вставляет таблицу результатов работы комиссии в зависимости от количества участников.
        /// </summary>
        /// <param name="mswordField">Поле из шаблона.</param>
        private void InsertCommissionResultTable(Microsoft.Office.Interop.Word.Field mswordField)
        {
            IProtocol<ProtocolLotParticipant> protocol = ParentObject as IProtocol<ProtocolLotParticipant>;
            // Exactly one lot participant selects the single-participant layout. Zero, several, or
            // a parent that is not a lot-participant protocol all fall through to the full table.
            if (protocol != null && protocol.LotParticipants.Count() == 1)
                InsertCommissionResultForSingleParticipantTable(mswordField);
            else
                InsertCommissionFullResultTable(mswordField);
        }

        /// <summary>
        /// Устанавливает границы ячеек таблицы.
        /// </summary>
        /// <param name="table">Таблица.</param>
        private void SetTableCellsBorders(Table table)
        {
            // The horizontal and vertical entries draw the inner grid lines; the other four draw
            // the outer frame.
            var borderTypes = new[]
            {
                WdBorderType.wdBorderTop,
                WdBorderType.wdBorderLeft,
                WdBorderType.wdBorderBottom,
                WdBorderType.wdBorderRight,
                WdBorderType.wdBorderHorizontal,
                WdBorderType.wdBorderVertical
            };
            foreach (var borderType in borderTypes)
            {
                var border = table.Borders[borderType];
                border.LineStyle = WdLineStyle.wdLineStyleSingle;
                border.LineWidth = WdLineWidth.wdLineWidth050pt;
                border.Color = WdColor.wdColorAutomatic;
            }
        }

        /// <summary>
        /// Вставляет полную таблицу результатов работы комиссии.
        /// </summary>
        /// <param name="mswordField">Поле из шаблона.</param>
        private void InsertCommissionFullResultTable(Microsoft.Office.Interop.Word.Field mswordField)
        {
            // Results are sorted by the member's OrderingIndex, so table rows follow the
            // commission order rather than storage order.
            var commissionResults = (from result in Protocol.CommissionResults
                                     orderby result.User.OrderingIndex
                                     select result).ToList();
            var commissionUserInfos = commissionResults
                .Select(result => new CommissionUserInfo(result.User.ID, result.User.User.Subject.Name, result))
                .ToList();

            // The range is taken before the field is deleted. The table is then added at the spot
            // where the field's result used to be.
            Range range = mswordField.Result;
            mswordField.Delete();
            // One header row plus one row per commission result, in two columns. For example, 4
            // results give a 5 x 2 table.
            Table table = range.Tables.Add(range, commissionUserInfos.Count + 1, 2);
            table.Cell(1, 1).Range.Text = GetCommissionFullResultTableUsersHeaderName();
            table.Cell(1, 2).Range.Text = GetCommissionFullResultTableParticipantsHeaderName();
            // Word cells are 1-based and row 1 is the header, so data row i goes to row i + 2. Row
            // i of commissionUserInfos and row i of commissionResults describe the same result,
            // because both lists come from one ordered list.
            for (int rowIndex = 0; rowIndex < commissionUserInfos.Count; rowIndex++)
            {
                table.Cell(rowIndex + 2, 1).Range.Text = commissionUserInfos[rowIndex].Name;
                table.Cell(rowIndex + 2, 2).Range.Text = GetCommissionUserResultLongName(commissionResults[rowIndex]);
            }
            // Header styling is applied after the text is filled, so it covers the header text
            // already in place.
            table.Rows[1].Range.Font.Bold = 1;
            table.Rows[1].Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            SetTableCellsBorders(table);
        }

        /// <summary>
        /// Вставляет краткую таблицу результатов работы комиссии.
        /// </summary>
        /// <param name="mswordField">Поле из шаблона.</param>
        private void InsertCommissionShortResultTable(Microsoft.Office.Interop.Word.Field mswordField)
        {
            var commissionResults = (from result in Protocol.CommissionResults
                                     orderby result.User.OrderingIndex
                                     select result).ToList();
            var commissionUserInfos = commissionResults
                .Select(result => new CommissionUserInfo(result.User.ID, result.User.User.Subject.Name, result))
                .ToList();

            Range range = mswordField.Result;
            mswordField.Delete();
            Table table = range.Tables.Add(range, commissionUserInfos.Count + 1, 2);
            table.Cell(1, 1).Range.Text = GetCommissionShortResultTableUsersHeaderName();
            table.Cell(1, 2).Range.Text = "Решение";
            for (int rowIndex = 0; rowIndex < commissionUserInfos.Count; rowIndex++)
            {
                table.Cell(rowIndex + 2, 1).Range.Text = commissionUserInfos[rowIndex].Name;
                // Convert.ToString turns a null decision into an empty cell instead of failing.
                table.Cell(rowIndex + 2, 2).Range.Text = Convert.ToString(commissionResults[rowIndex].User.ProtocolDecisionValue);
            }
            table.Rows[1].Range.Font.Bold = 1;
            table.Rows[1].Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            SetTableCellsBorders(table);
        }

        /// <summary>
        /// Вставляет таблицу результатов работы комиссии для единственного участника.
        /// </summary>
        /// <param name="mswordField">Поле из шаблона.</param>
        private void InsertCommissionResultForSingleParticipantTable(Microsoft.Office.Interop.Word.Field mswordField)
        {
            var commissionResults = (from result in Protocol.CommissionResults
                                     orderby result.User.OrderingIndex
                                     select result).ToList();
            var commissionUserInfos = commissionResults
                .Select(result => new CommissionUserInfo(result.User.ID, result.User.User.Subject.Name, result))
                .ToList();

            Range range = mswordField.Result;
            mswordField.Delete();
            Table table = range.Tables.Add(range, commissionUserInfos.Count + 1, 2);
            table.Cell(1, 1).Range.Text = GetCommissionFullResultTableUsersHeaderName();
            table.Cell(1, 2).Range.Text = GetCommissionFullResultTableParticipantsHeaderName();
            for (int rowIndex = 0; rowIndex < commissionUserInfos.Count; rowIndex++)
            {
                table.Cell(rowIndex + 2, 1).Range.Text = commissionUserInfos[rowIndex].Name;
                table.Cell(rowIndex + 2, 2).Range.Text = GetCommissionUserResultFullNameForSingleParticipant(commissionResults[rowIndex]);
            }
            table.Rows[1].Range.Font.Bold = 1;
            table.Rows[1].Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            SetTableCellsBorders(table);
        }

        /// <summary>
        /// Возвращает номер версии протокола.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetRevisionNumber(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            // Without a protocol the field is left empty.
            if (Protocol == null)
                return string.Empty;
            return Protocol.RevisionNumber;
        }

        /// <summary>
        /// Возвращает количество допущенных заявок.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetApplicationCount(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            return GetAcceptedLotParticipants(ParentObject).Count();
        }

        /// <summary>
        /// Возвращает дату публикации протокола.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetPublicationProtocolDate(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (Protocol == null || !Protocol.PublicationDate.HasValue)
                return string.Empty;
            // Dates are formatted day.month.year with two-digit day and month, for example
            // 05.03.2021.
            return Protocol.PublicationDate.Value.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Возвращает дату и время публикации протокола.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetPublicationProtocolDateTime(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (Protocol == null || !Protocol.PublicationDate.HasValue)
                return string.Empty;
            // The time uses a 24-hour clock, for example 05.03.2021 14:07.
            return Protocol.PublicationDate.Value.ToString("dd.MM.yyyy HH:mm");
        }

        /// <summary>
        /// Возвращает дату и время подписания протокола.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetProtocolDateTime(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (Protocol == null || !Protocol.ProtocolDateTime.HasValue)
                return string.Empty;
            return Protocol.ProtocolDateTime.Value.ToString("dd.MM.yyyy HH:mm");
        }

        /// <summary>
        /// Выводит "без", если нет присутствовавших членов комиссии.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetWithoutCommissionText(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            // "без" is printed only when no member is present; otherwise the field is empty.
            return PresentCommissionUsers.Count == 0 ? "без" : string.Empty;
        }

        /// <summary>
        /// Выводит количество присутствовавших членов комиссии.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetPresentCommissionUserCountText(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            return PresentCommissionUsers.Count.ToString();
        }

        /// <summary>
        /// Возвращает имя секретаря комиссии.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetSecretaryName(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            // Only the first member with the secretary role is used. With none, the field is
            // empty.
            var secretary = AllCommissionUsers.FirstOrDefault(user => user.GroupRoleId == ReductionDefaults.CommissionRoleSecretaryId);
            return secretary == null ? string.Empty : secretary.User.MemberShortName;
        }

        /// <summary>
        /// Возвращает номера всех участников лота.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetLotParticipantNumbers(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            return GetLotParticipantNumbersInOneString(GetOrderedProtocolLotParticipants());
        }

        /// <summary>
        /// Возвращает номера допущенных участников лота.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetAcceptedLotParticipantNumbers(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            return GetLotParticipantNumbersInOneString(GetAcceptedLotParticipants(ParentObject).Cast<ProtocolLotParticipant>());
        }

        /// <summary>
        /// Возвращает номера отклоненных участников лота.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetDeclinedLotParticipantNumbers(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            return GetLotParticipantNumbersInOneString(GetDeclinedLotParticipants(ParentObject).Cast<ProtocolLotParticipant>());
        }

        /// <summary>
        /// Собирает номера участников в одну строку.
        /// </summary>
        /// <param name="protocolLotParticipants">Участники.</param>
        /// <returns>Номера через запятую.</returns>
        private string GetLotParticipantNumbersInOneString(IEnumerable<ProtocolLotParticipant> protocolLotParticipants)
        {
            // Numbers are sorted before joining. For example participants 3, 1 and 5 print as "1,
            // 3, 5". No participants give an empty string.
            var numbers = protocolLotParticipants
                .OrderBy(plp => plp.Number)
                .Select(plp => plp.Number.ToString());
            return string.Join(", ", numbers);
        }

        /// <summary>
        /// Возвращает "и соответствии", если есть допущенные участники.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetIsCommissionEligibleText(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            return GetAcceptedLotParticipants(ParentObject).Any() ? "и соответствии" : string.Empty;
        }

        /// <summary>
        /// Возвращает дату публикации протокола на zakupki.gov.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetPublicationDateOnZakupkiGovSite(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            if (Protocol == null || !Protocol.ZakupkiGovPublicationDate.HasValue)
                return string.Empty;
            return Protocol.ZakupkiGovPublicationDate.Value.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Заказчик процедуры.
        /// </summary>
        protected Customer Customer
        {
            get
            {
                return GetCustomerManager();
            }
        }

        /// <summary>
        /// Возвращает координаты заказчика для лота /перечисляет все координаты из очередного лота 
        /// </summary>
        /// <param name="baseObject">Текущии объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        /// <returns>Наименования заказчика.</returns>
        protected string GetReductionCustomersNames(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            Customer customer = GetCustomerManager();
            // This field and the separate-lines one return the same attribute; the template field
            // name alone decides where it is placed.
            var result = customer.OrganizerAttributeName;

            return result;
        }
        private Customer GetCustomerManager()
        {
            // Without a protocol an empty Customer is returned, so callers reading
            // OrganizerAttributeName get its default rather than a null reference.
            if (Protocol == null)
                return new Customer();
            CustomerManager CustomerMgr = new CustomerManager();
            var result = CustomerMgr.GetCustomer(Protocol.SellerOrganizationInfo);
            return result;
        }
        /// <summary>
        /// Возвращает координаты заказчика для лота /перечисляет с новой строки все координаты из очередного лота 
        /// </summary>
        /// <param name="baseObject">Текущии объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        /// <returns>Наименования заказчика.</returns>
        protected string GetReductionCustomersNamesOnSeparateLines(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            Customer customer = GetCustomerManager();
            var result = customer.OrganizerAttributeName;
            return result;
        }
        /// <summary>
        /// Возвращает первый адрес доставки для лота
        /// </summary>
        /// <param name="baseObject">Текущии объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        /// <returns>Первый адрес доставки</returns>
        protected string GetReductionCustomerDeliveryPlace(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            string result = GetReductionCustomerDeliveryPlaces(false);
            return result;
        }
        /// <summary>
        /// Возвращает все адреса доставки для лота
        /// </summary>
        /// <param name="baseObject">Текущии объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        /// <returns>Все адреса доставки</returns>
        protected string GetReductionCustomerDeliveryPlaces(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            string result = GetReductionCustomerDeliveryPlaces(true);
            return result;
        }
        /// <summary>
        ///  Возвращащет  возвращает месое доставки для  лота, в зависимости от переданного параметра, все или первый 
        /// </summary>
        /// <param name="getAll">Флаг для отображения всех или первого адреса доставки</param>
        /// <returns>Адрес доставки</returns>
        protected string GetReductionCustomerDeliveryPlaces(bool getAll)
        {
            string result = string.Empty;
            // Both the single lot and the summary container branches read places by the procedure
            // ID. Any other procedure type yields an empty string.
            if (Protocol.Procedure is ReductionLotObject)
            {
                var manager = Protocol.Procedure.ReductionCustomerManager;
                var customerDeliveries = manager.GetCustomerLotDeliveryPlaces(Protocol.Procedure.ID).ToArray();
                // With getAll false, a place is printed only when there is exactly one. Two or
                // more places give an empty string. With getAll true, every name is preceded by a
                // new line, so two places "A" and "B" give "\nA\nB".
                if ((customerDeliveries.Length == 1) || (getAll))
                {
                    foreach (var customerDelivery in customerDeliveries)
                    {
                        result +=  (getAll ? Environment.NewLine :"") + customerDelivery.DeliveryPlace.Name;
                    }

                }
            }
            // Для сводного протокола
            else if (Protocol.Procedure is ReductionLotObjectsContainer)
            {
                var manager = Protocol.Procedure.ReductionCustomerManager;
                var customerDeliveries = manager.GetCustomerLotDeliveryPlaces(Protocol.Procedure.ID).ToArray();
                if ((customerDeliveries.Length == 1) || (getAll))
                {
                    foreach (var customerDelivery in customerDeliveries)
                    {
                        result += (getAll ? Environment.NewLine : "")  + customerDelivery.DeliveryPlace.Name;
                    }
                }
            }
            return result;
        }
        // общее количество заявок
        protected int GetTotalVoteCount(BaseObject baseObject)
        {
            // Sums VoteCount over all entries; an empty collection gives 0.
            int result = 0;
            foreach (var vote in Protocol.TotalVoteCounts)
            {
                result += vote.VoteCount;
            }
            return result;
        }
        /// <summary>
        /// Результаты падения голосов комиссии со всех "лотовых" протоколов, таких как ReductionProtocol и CommunalProtocol.
        /// </summary>
        protected List<CommissionResultInfo> CommissionResults
        {
            get
            {
                return GetCommissionResultInfos(
                    Protocol.CommissionResults,
                    CommissionResultsType.All).ToList();
            }
        }

        /// <summary>
        /// Результаты падения голосов комиссии со всех "лотовых" протоколов, таких как ReductionProtocol и CommunalProtocol,
        /// допущенных до закупки.
        /// </summary>
        protected List<CommissionResultInfo> CommissionResultsAdmitted
        {
            get
            {
                return GetCommissionResultInfos(
                    Protocol.CommissionResults,
                    CommissionResultsType.Admitted)
                    // для протокола ЕИ и для всех кроме сводного  
                    .Where(r => r.UserResults.Where(plp => plp.LotParticipant.AppRejectReason == null && plp.LotParticipant.CommissionRejectReason == null).ToList().Count > 0)
                    .ToList();
            }
        }

        /// <summary>
        /// Результаты падения голосов комиссии со всех "лотовых" протоколов, таких как ReductionProtocol и CommunalProtocol,
        /// не допущенных до закупки.
        /// </summary>
        protected List<CommissionResultInfo> CommissionResultsNotAdmitted
        {
            get
            {
                return GetCommissionResultInfos(
                    Protocol.CommissionResults,
                    CommissionResultsType.NotAdmitted)
                    .Where(r => r.UserResults.Where(plp => plp.LotParticipant.AppRejectReason != null || plp.LotParticipant.CommissionRejectReason != null).ToList().Count > 0)
                    .ToList();
            }
        }

        #region Union results and convertion to list<CommissionResultInfo>
        /// <summary>
        /// возвращает всех членов комиссии
        /// </summary>
        /// <param name="baseObject">Объект протокола.</param>
        /// <returns>Перечисление членов комиссии.</returns>
        protected IEnumerable<BaseObject> GetCommissionUsers(BaseObject baseObject)
        {
            return AllCommissionUsers;
        }
        /// <summary>
        /// возвращает присутствовавших членов комиссии
        /// </summary>
        /// <param name="baseObject">Объект протокола.</param>
        /// <returns>Перечисление членов комиссии.</returns>
        protected IEnumerable<BaseObject> GetPresentCommissionUsers(BaseObject baseObject)
        {
            return PresentCommissionUsers;
        }
        /// <summary>
        /// возвращает CommissionResults для конкретного вида протокола
        /// </summary>
        /// <param name="baseObject">Объект протокола.</param>
        /// <returns>Перечисление результатов.</returns>
        protected IEnumerable<BaseObject> GetCommissionResults(BaseObject baseObject)
        {
            // The base object must be a ReductionProtocol; these repeaters read its
            // CommissionResults directly.
            return (baseObject as ReductionProtocol).CommissionResults;
        }
        /// <summary>
        /// возвращает CommissionResults для конкретного вида протокола, прошедших на следующей этап 
        /// </summary>
        /// <param name="baseObject">Объект протокола.</param>
        /// <returns>Перечисление результатов.</returns>
        protected IEnumerable<BaseObject> GetCommissionResultsAdmitted(BaseObject baseObject)
        {
            // This repeater checks only the commission reject reason. A participant rejected by
            // application alone still counts as admitted here, unlike GetAcceptedLotParticipants.
            var result = (baseObject as ReductionProtocol).CommissionResults
                .Where(r => r.UserResults.Any(userResult => userResult.LotParticipant.CommissionRejectReason == null));
            return result;
        }
        /// <summary>
        /// возвращает CommissionResults для конкретного вида протокола, НЕ прошедших на следующей этап 
        /// </summary>
        /// <param name="baseObject">Объект протокола.</param>
        /// <returns>Перечисление результатов.</returns>
        protected IEnumerable<BaseObject> GetCommissionResultsNotAdmitted(BaseObject baseObject)
        {

            // Likewise, only the commission reject reason marks a result as not admitted here.
            var result = (baseObject as ReductionProtocol).CommissionResults
                .Where(r => r.UserResults.Any(userResult => userResult.LotParticipant.CommissionRejectReason != null));
            return result;
        }

        /// <summary>
        /// возвращает первый CommissionResults из перечисления 
        /// !Пока возвращаем первый так как нужно для лотового Сводного Протокола, а для ключевого больше 1 CommissionResults
        /// </summary>
        /// <param name="baseObject">Объект протокола.</param>
        /// <returns>первый результат из перечисления</returns>
        protected IEnumerable<BaseObject> GetFirstCommissionResult(BaseObject baseObject)
        {
            // Take(1) yields an empty sequence when there are no results, so the repeater then
            // produces no rows.
            var result = (baseObject as ReductionProtocol).CommissionResults.Take(1);
            return result;
        }
        /// <summary>
        /// возвращает данные допущенных участников из перечисления 
        /// </summary>
        /// <param name="baseObject">Объект протокола.</param>
        /// <returns>допущенные участники</returns>
        protected IEnumerable<BaseObject> GetAcceptedLotParticipants(BaseObject baseObject)
        {
            IProtocol<ProtocolLotParticipant> protocol = baseObject as IProtocol<ProtocolLotParticipant>;
            // Accepted means both reject reasons are null. This is the exact complement of the
            // declined filter below, so every participant lands in one of the two lists.
            var result = protocol.LotParticipants.Where(plp => plp.AppRejectReason == null && plp.CommissionRejectReason == null);
            return result;
        }
        /// <summary>
        /// возвращает данные отклоненных участников из перечисления 
        /// </summary>
        /// <param name="baseObject">Объект протокола.</param>
        /// <returns>отклоненные участники</returns>
        protected IEnumerable<BaseObject> GetDeclinedLotParticipants(BaseObject baseObject)
        {
            IProtocol<ProtocolLotParticipant> protocol = baseObject as IProtocol<ProtocolLotParticipant>;
            var result = protocol.LotParticipants.Where(plp => plp.AppRejectReason != null || plp.CommissionRejectReason != null);
            return result;
        }
        #endregion

        protected IEnumerable<BaseObject> GetLotParticipantVotingInfo(BaseObject baseObject)
        {
            return GetOrderedProtocolLotParticipants();
        }

        protected IEnumerable<BaseObject> GetLotParticipantCommissionVoting(BaseObject baseObject)
        {
            var acceptVoteType = (int)Voting.VoteEnum.Accept;
            var declineVoteType = (int)Voting.VoteEnum.Decline;
            // Accept and decline votes are counted per participant. Votes of any other type are
            // counted in neither. ToList fixes the counts at this moment.
            var result = GetOrderedProtocolLotParticipants().Select(query => new LotParticipantCommissionVoteInfo
            {
                LotParticipant = query,
                AcceptCount = query.Commissions.Count(lpc => lpc.CommissionResult.Vote == acceptVoteType),
                DeclineCount = query.Commissions.Count(lpc => lpc.CommissionResult.Vote == declineVoteType)
            }).ToList();

            return result;
        }

        protected IEnumerable<BaseObject> GetLotParticipantVotingCommentsInfo(BaseObject baseObject)
        {
            var result = GetOrderedProtocolLotParticipants().Select(query => new LotParticipantVoteCommentsInfo
            {
                LotParticipant = query,
                Comments = GetLotParticipantVotingComments(query).ToList()
            }).ToList();

            return result;
        }

        protected IEnumerable<BaseObject> GetLotParticipantVotingComments(BaseObject baseObject)
        {
            var lotParticipant = baseObject as ProtocolLotParticipant;
            if (lotParticipant == null)
                return Enumerable.Empty<BaseObject>();

            // Only commissions with a non-empty comment are kept; a null or empty comment is
            // skipped.
            var result = SelectLotParticipantCommissions(lotParticipant.ID)
                .Cast<LotParticipantCommission>()
                .Where(userResult => !string.IsNullOrEmpty(userResult.Comment));

            return result;
        }

        private IEnumerable<BaseObject> SelectLotParticipantCommissions(int lotParticipantID)
        {
            IProtocol<ProtocolLotParticipant> protocol = ParentObject as IProtocol<ProtocolLotParticipant>;
            // The participant is looked up again by ID in the parent protocol. An ID not found
            // there gives no comments.
            var lotParticipant = protocol.LotParticipants.FirstOrDefault(p => p.ID == lotParticipantID);
            if (lotParticipant == null)
                return Enumerable.Empty<BaseObject>();
            return lotParticipant.Commissions;
        }

        /// <summary>
        /// Возвращает ОКДП номенклатуры объекта закупки.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <returns>Перечисление ОКДП.</returns>
        protected IEnumerable<BaseObject> GetReductionNomenclature(BaseObject baseObject)
        {
            var lotObject = Protocol.Procedure as ReductionLotObject;
            if (lotObject == null)
                return Enumerable.Empty<BaseObject>();
            // Only a single lot object has nomenclatures here; a summary container or other
            // procedure gives an empty list.
            return lotObject.Nomenclatures.Select(t => t.OKDP).Select(u => (BaseObject)u);
        }

        /// <summary>
        /// Возвращает ОКПД объектов закупки.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <returns>Перечисление ОКПД.</returns>
        protected IEnumerable<BaseObject> GetReductionOKPDs(BaseObject baseObject)
        {
            if (Protocol.Procedure is ReductionLotObject)
            {
                var lotObject = (ReductionLotObject)Protocol.Procedure;
                // A single lot yields exactly one OKPD, wrapped in a one-element sequence. A
                // container yields one OKPD per lot object, in its own order.
                return new[] { lotObject }.Select(t => t.OKPD).Select(u => (BaseObject)u);
            }
            // Для сводного протокола
            if (Protocol.Procedure is ReductionLotObjectsContainer)
            {
                var container = (ReductionLotObjectsContainer)Protocol.Procedure;
                return container.LotObjects.Select(t => t.OKPD).Select(u => (BaseObject)u);
            }
            return Enumerable.Empty<BaseObject>();
        }

        [Flags]
        protected enum LotParticipantCommissionFields
        {
            User = 1,
            Result = 2,
            RejectReason = 4,
            Comment = 8
        }

        private IEnumerable<ProtocolLotParticipant> GetOrderedProtocolLotParticipants()
        {
            IProtocol<ProtocolLotParticipant> protocol = ParentObject as IProtocol<ProtocolLotParticipant>;
            // Participants are ordered by their display string, so this ordering is textual. For
            // example "10" sorts before "2".
            return from plp in protocol.LotParticipants
                   orderby plp.DisplayStringFull
                   select plp;
        }

        #region Отображение принявших решения и результатов в соответствии с ролью
        /// <summary>
        /// Получаем список планируемых к голосованию
        /// </summary>
        protected CommissionUser[] AllCommissionUsers
        {
            get
            {
                // Only members whose subject holds the procedure commission role are kept, sorted
                // by OrderingIndex. Present and absent lists are drawn from this set and keep its
                // order.
                var result = from commissionUser in Protocol.CommissionUsers
                             where commissionUser.User.Subject.Roles[ReductionDefaults.OrderProcedureCommissionRoleId] != null
                             orderby commissionUser.OrderingIndex
                             select commissionUser;
                return result.ToArray();
            }
        }

        /// <summary>
        /// Получаем те, что "просмотрены"
        /// </summary>
        protected List<CommissionUser> PresentCommissionUsers
        {
            get
            {
                // A member counts as present only when IsPresent is true; the absent list takes
                // those where it is false.
                var result = (from t in AllCommissionUsers
                              where t.IsPresent == true
                              select t).ToList();
                return result;
            }
        }
        /// <summary>
        /// Получаем те, что "отсутствовали"
        /// </summary>
        protected List<CommissionUser> AbsentCommissionUsers
        {
            get
            {
                var result = (from t in AllCommissionUsers
                              where t.IsPresent == false
                              select t).ToList();
                return result;
            }
        }
        /// <summary>
        /// Получение должности пользователя
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        /// <returns>Должность пользователя</returns>
        protected object GetCommissionUserStatus(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            CommissionUser member = baseObject as CommissionUser;
            return member.Status;
        }
        /// <summary>
        /// Получение результата голосования пользователя
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        /// <returns>Результат голосования пользователя</returns>
        protected object GetCommissionUserProtocolDecision(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            CommissionUser member = baseObject as CommissionUser;
            return member.ProtocolDecisionValue;
        }
        /// <summary>
        /// Выводит подпись члена комиссии
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        /// <returns>Результат голосования пользователя</returns>
        protected object GetCommissionUserSignature(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            CommissionUser member = baseObject as CommissionUser;
            string postfix = member.Status;
            // The status is appended after the short name with a single space; an empty status
            // leaves a trailing space.
            var result = string.Format("{0} {1}", member.User.MemberShortName, postfix);
            return result;
        }
        /// <summary>
        /// Получение результата голосования участника комиссии председатель-замечания-секретарь
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        /// <returns>Результат голосования пользователя</returns>
        protected object GetCommissionUserGroupRole(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            CommissionUser member = baseObject as CommissionUser;
            // The chairman check comes first, so a member matching both role IDs is shown as
            // chairman. Every other role prints as a plain member.
            return ReductionDefaults.CommissionRoleChairmanId == member.GroupRoleId ? "Председатель" :
                    ReductionDefaults.CommissionRoleSecretaryId == member.GroupRoleId ? "Секретарь" : "Член комиссии";
        }
        /// <summary>
        /// Получение результата голосования участника комиссии председатель-замечания-секретарь
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        /// <returns>Результат голосования пользователя</returns>
        protected object GetPresentCommissionUserGroupRole(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            CommissionUser member = baseObject as CommissionUser;
            return GetCommissionUserGroupRole(PresentCommissionUsers, member);
        }
        /// <summary>
        /// Получение роли участника комиссии
        /// </summary>
        /// <param name="commissionUsers">Список пользователя комиссии</param>
        /// <param name="commissionUser">Член комиссии</param>
        /// <returns>Роль участника комиссии</returns>
        protected string GetCommissionUserGroupRole(IList<CommissionUser> commissionUsers, CommissionUser commissionUser)
        {
            // The index is taken over the whole present list, chairman and secretary included. For
            // example, a member at position 2 after the chairman and secretary prints "Член
            // комиссии 3". A member not in the list gets index -1 and prints "Член комиссии 0".
            int commissionUserIndex = commissionUsers.IndexOf(commissionUser);
            string result = ReductionDefaults.CommissionRoleChairmanId == commissionUser.GroupRoleId ? "Председатель комиссии" :
                    ReductionDefaults.CommissionRoleSecretaryId == commissionUser.GroupRoleId ? "Секретарь комиссии" :
                    string.Format("Член комиссии {0}", commissionUserIndex + 1);
            return result;
        }

        [Serializable]
        protected partial class CommissionUserInfo
        {
            public int ID;
            public string Name;

            public CommissionUserInfo(int id, string name, CommissionResult result)
            {
                ID = id;
                // "(Отсутствовал)" is appended with no space, and only when IsAbsent is true.
                Name = result.IsAbsent == true ? name + "(Отсутствовал)" : name;
            }
        }

        protected bool CommissionUserTableInvisible => true;

        #region Члены комиссии
        /// <summary>
        /// Возвращает имена пользователей.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <returns>Перечисление имен пользователей.</returns>
        private IEnumerable<object> GetCommissionUserNames(BaseObject baseObject)
        {
            // These column getters skip members not marked present, while the result tables above
            // list all results, absent ones marked in the name.
            return from result in Protocol.CommissionResults
                   orderby result.User.OrderingIndex
                   where result.User.IsPresent == true
                   select result.User.User.Subject.Name;
        }
        #endregion

        #region Решения
        /// <summary>
        /// Возвращает решения по завяке.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <returns>Перечисление решений по заявке.</returns>
        private IEnumerable<object> GetCommissionUserDecisions(BaseObject baseObject)
        {
            return from result in Protocol.CommissionResults
                   orderby result.User.OrderingIndex
                   where result.User.IsPresent == true
                   select result.User.ProtocolDecisionValue;
        }
        #endregion

        #region Полные решения
        /// <summary>
        /// Возвращает полные решения по завяке.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <returns>Перечисление полных решения по заявке.</returns>
        private IEnumerable<object> GetCommissionUserFullDecisions(BaseObject baseObject)
        {
            return from result in Protocol.CommissionResults
                   orderby result.User.OrderingIndex
                   where result.User.IsPresent == true
                   select result.User.User.Subject.Name + "." + result.User.ProtocolDecisionValue;
        }
        #endregion

        #region Свернутые решения
        /// <summary>
        /// Возвращает свернутые решения по заявке.
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <returns>Перечисление свернутых решений по заявке.</returns>
        private IEnumerable<object> GetCommissionUserLongDecisions(BaseObject baseObject)
        {
            return from result in Protocol.CommissionResults
                   orderby result.User.OrderingIndex
                   where result.User.IsPresent == true
                   select GetCommissionUserResultLongName(result);
        }
        #endregion

        #region Полная информация о результаты работы комиссии
        /// <summary>
        /// Возвращает формулировку полного имени пользователя и его голоса полностью.
        /// </summary>
        /// <param name="result">Результат</param>
        /// <returns>В формате: 1) Полное имя. - результат</returns>
        protected virtual string GetCommissionUserResultLongName(CommissionResult result)
        {
            // ParentObject must implement IProtocol<ProtocolLotParticipant>, since its
            // LotParticipants is read below.
            IProtocol<ProtocolLotParticipant> protocol = this.ParentObject as IProtocol<ProtocolLotParticipant>;
            string result_format = "{0}) {1} - {2}";
            string result_pribyl_format = "{0}) {1} - Цена контракта и предложение о расходах поставщика или цена контракта и предложение о сумме боннуса – {2}";
            string result_refferal_format = "{0}) {1} - Заявка содержит комментарии службы Банка по получателю поддержки – {2}";
            string[] sbji = new string[] { "Малое предприятие", "Среднее предприятие", "Технологическая компания", "Социально-ориентированная некоммерческая организация" };

            string result_participant = "";
            // Participants are matched by ID against the parent protocol's list. A participant
            // named by two user results is listed twice.
            foreach (var user_results in result.UserResults)
            {
                foreach (var participant in protocol.LotParticipants)
                {
                    if (participant.ID == user_results.LotParticipantId)
                    {
                        // A participant whose category type is 0 shows only the first name. Any
                        // other type appends "; " and the category value. Each entry ends with
                        // '\n', so participants stack as lines inside one Word cell.
                        if (participant.OrganizerAttributeCategoryType == 0)
                            result_participant += $"{participant.FirstName}\n";
                        else
                            result_participant += $"{participant.FirstName}; {participant.OrganizerAttributeCategoryValue}\n";
                    }
                }
            }
            // This drops only the trailing '\n' after the last participant. With no matches the
            // text stays empty and the line reads "5)  - ...". Here 5 stands for the result's ID;
            // the numbering is not a running counter.
            result_participant = result_participant.TrimEnd('\n');

            string returnResult;
            // The vote type of this result must have an entry in the display options. The text
            // used on the next lines comes from that entry's StringValue.
            var voteEnum = this.DisplayStringOptions.Options.Fields.Voting.VoteEnums.FirstOrDefault(r => r.VoteType == result.Result);
            // The four category names in sbji are printed as they are, with the short format.
            // "Поставщик, выигравший торги" gets the long contract-price wording. Any other value
            // falls to the support-candidate wording, whose right-hand text is fixed and ignores
            // StringValue.
            if (sbji.Contains(voteEnum.StringValue))
                returnResult = string.Format(result_format, result.ID, result_participant, voteEnum.StringValue);
            else if (voteEnum.StringValue == "Поставщик, выигравший торги")
                returnResult = string.Format(result_pribyl_format, result.ID, result_participant, "Поставщик, выигравший торги");
            else
                returnResult = string.Format(result_refferal_format, result.ID, result_participant, "Поставщик, выдвинутый в качестве кандидата для получения поддержки");
            // Only the spaced en dash (" – ") in the two long formats is collapsed. For example
            // "боннуса – Поставщик" becomes "боннуса–Поставщик". The hyphen (" - ") after the
            // participant names stays spaced.
            return returnResult.Replace(" – ", "–");
        }
        /// <summary>
        /// Возвращает формулировку полного имени пользователя и его голоса полностью.
        /// </summary>
        /// <param name="result">Результат</param>
        /// <returns>В формате: 1) Полное имя решение</returns>
        private string GetCommissionUserResultFullNameForSingleParticipant(CommissionResult result)
        {
            IProtocol<ProtocolLotParticipant> protocol = this.ParentObject as IProtocol<ProtocolLotParticipant>;
            string result_format = "{0}) {1} - {2}";
            string result_format_pribyl = "{0}) {1} - Цена контракта и предложение о расходах поставщика или цена контракта и предложение о сумме боннуса – {2}";
            string result_format_refferal = "{0}) {1} - Заявка содержит комментарии службы Банка по получателю поддержки – {2}";
            string[] sbji = new string[] { "Малое предприятие", "Среднее предприятие", "Технологическая компания", "Социально-ориентированная некоммерческая организация" };

            string result_participant = "";
            foreach (var user_results in result.UserResults)
            {
                foreach (var participant in protocol.LotParticipants)
                {
                    if (participant.ID == user_results.LotParticipantId)
                    {
                        if (participant.OrganizerAttributeCategoryType == 0)
                            result_participant += $"{participant.FirstName}\n";
                        else
                            result_participant += $"{participant.FirstName}; {participant.OrganizerAttributeCategoryValue}\n";
                    }
                }
            }
            // Same trimming as the long-name variant: only the separator after the last
            // participant is removed.
            result_participant = result_participant.TrimEnd('\n');
            string returnResult;
            
            // The wording rules match GetCommissionUserResultLongName exactly. A change to one
            // should be mirrored in the other, or the single-participant table will read
            // differently.
            var voteEnum = this.DisplayStringOptions.Options.Fields.Voting.VoteEnums.FirstOrDefault(r => r.VoteType == result.Result);
            if (sbji.Contains(voteEnum.StringValue))
                returnResult = string.Format(result_format, result.ID, result_participant, voteEnum.StringValue);
            else if (voteEnum.StringValue == "Поставщик, выигравший торги")
                returnResult = string.Format(result_format_pribyl, result.ID, result_participant, "Поставщик, выигравший торги");
            else
                returnResult = string.Format(result_format_refferal, result.ID, result_participant, "Поставщик, выдвинутый в качестве кандидата для получения поддержки");
            return returnResult.Replace(" – ", "–");
        }

        protected string LotParticipantCommissionToString(LotParticipantCommission commission, LotParticipantCommissionFields fieldsToJoin)
        {
            var result = new List<string>();

            if ((fieldsToJoin & LotParticipantCommissionFields.User) != 0)
                result.Add(commission.CommissionUser.User.DisplayStringFull);

            return string.Join(", ", result);
        }
        #endregion
        #endregion
        #region Выводит список членов комиссии, которые просмотрены
        protected virtual string GetCommissionShortResultTableUsersHeaderName()
        {
            return "Член комиссии";
        }
        #endregion
        #region Выводит список членов комиссии, которые отсутствовали
        /// <summary>
        /// Получение членов комиссии, которые присутствовали
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetPresentCommissionUsers(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            // A new array is returned each call, so the template receives a snapshot of the
            // present members.
            return (CommissionUser[])PresentCommissionUsers.ToArray();
        }
        /// <summary>
        /// Получение членов комиссии, которые отсутствовали
        /// </summary>
        /// <param name="baseObject">Текущий объект генератора.</param>
        /// <param name="mswordField">Поле из шаблона.</param>
        protected object GetAbsentCommissionUsers(BaseObject baseObject, Microsoft.Office.Interop.Word.Field mswordField)
        {
            return (CommissionUser[])AbsentCommissionUsers.ToArray();
        }
        #endregion
    }
}
