#define FOR_SQL_SERVER2008

using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ORM.Engine;
using ORM.Engine.StoredParams;

namespace Order.Common.StoredQuery
{
    /// <summary>
    /// DataContract members travel over WCF, and Serializable covers binary serialization, so any
    /// new filter needs [DataMember] to reach the server.
    /// </summary>
    [DataContract(Namespace = XmlTagsNames.StoredQueries.QueryNamespace)]
    [Serializable]
    public partial class ContractsQueryParameters : StoredParamsForPagedQuery
    {
        #region Конструкторы

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContractsQueryParameters() { }

        /// <summary>
        /// queryName and createQueryClass go straight to the paged-query base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContractsQueryParameters(string queryName, bool createQueryClass = false) : base(queryName, createQueryClass) { }
        #endregion Конструкторы

        #region Общие параметры запроса


        /// <summary>
        /// Показывать ли договора Заказчиков
        /// </summary>
        [DataMember]
        public bool IsCustomer { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Показывать ли договора Участников
        /// </summary>
        [DataMember]
        public bool IsParticipant { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Sent as its own query parameter, apart from the customer and participant flags.
        /// </summary>
        [DataMember]
        public bool IsUser { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Показывать ли колонку Требуют внимания
        /// </summary>
        [DataMember]
        public bool ShowAttantionColumn { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Показывать ли только догвора Требуют внимания
        /// </summary>
        [DataMember]
        public bool? ShowContractsWithAttantionOnly { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Идентификатор ФЗ
        /// </summary>
        [DataMember]
        public int? FederalLawId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Идентификатор договора
        /// </summary>
        [DataMember]
        public int? ContractId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Идентификатор статуса договора
        /// </summary>
        [DataMember]
        public int? ContractStateId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        /// <summary>
        /// Идентификаторы статусов договоров
        /// </summary>
        [DataMember]
        public int[] ContractInStates { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Идентификаторы статусов договоров
        /// </summary>
        [DataMember]
        public int[] ContractNotInStates { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Номер договора
        /// </summary>
        [DataMember]
        public string ContractNumber { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Наименование предмета договора
        /// </summary>
        [DataMember]
        public string Subject { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// ОКДП
        /// </summary>
        [DataMember]
        public string OKDP { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Является ли пользователь ответственным за заключение(Логика поиска данного контракт сильно отличается, для удобства анализа добавлен отдельный параметр)
        /// </summary>
        [DataMember]
        public bool? ShowMyCustomerContracts { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Показывать контракты с истекающим сроком
        /// </summary>
        [DataMember]
        public bool? ShowPerformTodayContractsOnly { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Идентификатор процедуры
        /// </summary>
        [DataMember]
        public int? ReductionId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Номер процедуры
        /// </summary>
        [DataMember]
        public string ReductionNumber { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Идетификатор стадии процедуры
        /// </summary>
        [DataMember]
        public int? ReductionStageId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Идентификатор заказчика
        /// </summary>
        [DataMember]
        public int? CustomerId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Регион заказчика
        /// </summary>
        [DataMember]
        public string CustomerRegionRF { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Идентификатор участника
        /// </summary>
        [DataMember]
        public int? ParticipantId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Дата отправки договора Заказчиком от
        /// </summary>
        [DataMember]
        public DateTime? ContractSendByCustomerFrom { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Дата отправки договора Заказчиком до
        /// </summary>
        [DataMember]
        public DateTime? ContractSendByCustomerTo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Дата договор подписан Заказчиком от
        /// </summary>
        [DataMember]
        public DateTime? ContractSignByCustomerFrom { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Дата договор подписан Заказчиком до
        /// </summary>
        [DataMember]
        public DateTime? ContractSignByCustomerTo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Дата договор подписан Участником от
        /// </summary>
        [DataMember]
        public DateTime? ContractSignByParticipantFrom { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Дата договор подписан Участником до
        /// </summary>
        [DataMember]
        public DateTime? ContractSignByParticipantTo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }




        /// <summary>
        /// Срок подписания Заказчиком от
        /// </summary>
        [DataMember]
        public DateTime? CustomerContractActionDeadlineFrom { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        /// <summary>
        /// Срок подписания Заказчиком до
        /// </summary>
        [DataMember]
        public DateTime? CustomerContractActionDeadlineTo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        #endregion Общие параметры запроса

        #region Подготовка запроса

        /// <summary>
        /// Требуется ли сортировка и фильтрация после получения данных из БД
        /// </summary>
        /// <returns>true, если клиенский сортировка и фильтрация требуется</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSortingOrFilteringAfterFetchingRequired()
        {
            // Both checks are run, so a post-fetch sort field or ShowAttantionColumn being on is
            // enough to need work after the fetch.
            return IsSortingAfterFetchingRequired() || IsFilteringAfterFetchingRequired();
        }

        /// <summary>
        /// Требуется ли сортировка после получения данных
        /// </summary>
        /// <returns>true, если клиенская сортировка требуется</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSortingAfterFetchingRequired()
        {
            // The check is a substring check, so an orderBy such as "HandlerDate desc" or a list
            // holding one of these four names still counts. These four fields are sorted after the
            // fetch and never in the database query.
            bool orderByFieldCh = !string.IsNullOrEmpty(base.orderBy) && (
                base.orderBy.Contains("ApplicationStageRecieveDate") 
                || base.orderBy.Contains("HandlerDate")
                || base.orderBy.Contains("FirstVersionPublicationDate")
                || base.orderBy.Contains("ApplicationHandlingDate"));

            // Each OrderItem is checked too, so a column sort named only in order also moves the
            // sort after the fetch.
            bool orderCh = order != null && 
                Array.Exists(this.order, o => o.FieldName == "ApplicationStageRecieveDate"
                                              || o.FieldName == "HandlerDate"
                                              || o.FieldName == "FirstVersionPublicationDate"
                                              || o.FieldName == "ApplicationHandlingDate");

            // True if either the orderBy string or any order item names one of the four post-fetch
            // fields; a null or empty orderBy with a null order gives false.
            return orderByFieldCh || orderCh;
        }

        /// <summary>
        /// Требуется ли фильтрация после получения данных
        /// </summary>
        /// <returns>true, если клиенская фильтрация требуется</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFilteringAfterFetchingRequired()
        {
            // Only the attention column triggers filtering after the fetch;
            // ShowContractsWithAttantionOnly on its own does not.
            return ShowAttantionColumn;
        }

        /// <summary>
        /// Вспомогательный метод для определения поля для сортировки
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetFieldNameForOrderBy()
        {
            // A non-empty orderBy string wins over the order array and is returned as is, even if
            // it lists several fields or a direction.
            if (!string.IsNullOrEmpty(orderBy))
            {
                return orderBy;
            }
            else if (order != null && order.Length > 0)
            {
                // Only the first item naming one of these six fields is used; any other sort
                // fields in order are ignored here.
                OrderItem orderItem = Array.Find(order,
                                                    o =>
                                                    o.FieldName == "ApplicationStageRecieveDate" ||
                                                    o.FieldName == "Number" ||
                                                    o.FieldName == "OKDP" ||
                                                    o.FieldName == "HandlerDate" ||
                                                    o.FieldName == "FirstVersionPublicationDate" ||
                                                    o.FieldName == "ApplicationHandlingDate");
                // Null when order has items but none of them is one of the six recognised fields.
                return orderItem != null ? orderItem.FieldName : null;
            }
            // Also reached when order is null or empty, so callers must handle a null field name.
            return null;
        }
        #endregion
    }
}
