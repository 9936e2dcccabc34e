using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Закупка: the purchase behind an order, as complaint executions and requests for clarification read it.
    /// </summary>
    [Serializable]
    public class Purchase : BaseObject
    {
        /// <summary>Тип процедуры "Запрос коммерческих предложений".</summary>
        public const int PROCEDURE_TYPE_RAMOCS_COMMERCIAL_OFFER_REQUEST = 5;

        public int ID { get; set; }

        /// <summary>Номер закупки.</summary>
        public string PurchaseNumber { get; set; }

        /// <summary>Тип процедуры.</summary>
        public int ProcedureType { get; set; }

        /// <summary>Коммерческая закупка.</summary>
        public bool IsCommercialTender { get; set; }

        /// <summary>Закупка по 44-ФЗ.</summary>
        public bool Is_44 { get; set; }

        /// <summary>Состояние закупки.</summary>
        public CommonState State { get; set; }

        /// <summary>Организатор.</summary>
        public Customer Organizer { get; set; }

        /// <summary>Заказчик.</summary>
        public Customer Customer { get; set; }

        /// <summary>Категории закупки.</summary>
        public PurchaseCategory[] Categories { get; set; } = new PurchaseCategory[0];

        /// <summary>Основная категория.</summary>
        public PurchaseCategory MainCategory { get; set; }

        /// <summary>Пакет документов защиты ОТЗ (present while the technical specification is defended).</summary>
        public BaseObject DocPackage { get; set; }

        /// <summary>Закупка сама обновляет методику по решениям ФАС.</summary>
        public bool Update_Method_FAS { get; set; }

        /// <summary>Решение ФАС по жалобе.</summary>
        public FAS_Complaint_Judgement_Ticket FAS_Complaint_Judgement_Ticket { get; set; }

        /// <summary>Рассмотрение жалобы ФАС.</summary>
        public FAS_Complaint_Review_Ticket FAS_Complaint_Review_Ticket { get; set; }

        /// <summary>Шаги меню закупки: the classes of the actions the purchase's menu offers.</summary>
        public List<int> MenuSteps { get; } = new List<int>();

        /// <summary>Дата окончания подачи заявок.</summary>
        public DateTime? SubmissionEndDate { get; set; }

        /// <summary>The steps of the purchase's menu.</summary>
        public PurchaseMenuStep GetMenuStep()
        {
            return new PurchaseMenuStep(MenuSteps);
        }

        /// <summary>
        /// The earliest moment at which complaints may be considered again: not before the end of submission and not
        /// before the results protocol may be shown (when that date is known).
        /// </summary>
        public DateTime ComputeMinConsiderationBeginDate(DateTime? resultsProtocolPublicationAllowedStartDate)
        {
            var dates = new[] { SubmissionEndDate, resultsProtocolPublicationAllowedStartDate }.Where(d => d.HasValue).Select(d => d.Value).ToList();
            return dates.Count == 0 ? GlobalProcessor.ServerMoscowDateTimeDirect : dates.Max();
        }

        /// <summary>Records a notice of the given message to the company about this purchase; it is saved at once.</summary>
        public PurchaseNotification AddNotification(int companyID, int messageID)
        {
            var notification = new PurchaseNotification
            {
                Purchase = this,
                CompanyID = companyID,
                MessageID = messageID,
                CreateDate = GlobalProcessor.ServerMoscowDateTimeDirect
            };
            notification.Save();
            return notification;
        }
    }

    /// <summary>Категория закупки.</summary>
    [Serializable]
    public class PurchaseCategory : BaseObject
    {
    }

    /// <summary>Уведомление компании о закупке.</summary>
    [Serializable]
    public class PurchaseNotification : BaseObject
    {
        public Purchase Purchase { get; set; }
        public int CompanyID { get; set; }
        public int MessageID { get; set; }
        public DateTime CreateDate { get; set; }
    }

    /// <summary>Шаги меню закупки.</summary>
    public class PurchaseMenuStep
    {
        private readonly ICollection<int> _steps;

        public PurchaseMenuStep(ICollection<int> steps)
        {
            _steps = steps;
        }

        /// <summary>Whether the menu offers the action of the class.</summary>
        public bool HasStep(int classId)
        {
            return _steps.Contains(classId);
        }
    }

    /// <summary>Решение ФАС по жалобе на закупку.</summary>
    [Serializable]
    public class FAS_Complaint_Judgement_Ticket : BaseObject
    {
        public FAS_Complaint_Judgement FAS_Complaint_Judgement { get; set; }
    }

    /// <summary>Вынесенное решение: its class is a reason type.</summary>
    [Serializable]
    public class FAS_Complaint_Judgement : BaseObject
    {
        public OosReasonType Class { get; set; }
    }

    /// <summary>Рассмотрение жалобы ФАС на закупку.</summary>
    [Serializable]
    public class FAS_Complaint_Review_Ticket : BaseObject
    {
        public FAS_Complaint_Review FAS_Complaint_Review { get; set; }
    }

    /// <summary>Рассмотрение жалобы: the auction under review.</summary>
    [Serializable]
    public class FAS_Complaint_Review : BaseObject
    {
        public Reduction Reduction { get; set; }
    }
}
