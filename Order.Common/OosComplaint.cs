using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ORM.Engine;
using Rts.Tender.RestApiService.Models;
using RTS.Web.Utils;

namespace Order.Common
{
    /// <summary>
    /// A complaint is identified by Number plus Version; several rows can share a Number.
    /// </summary>
    [Serializable]
    public class OosComplaint : BaseObject
    {
        /// <summary>
        /// Возвращает последнюю версию жалобы по номеру
        /// </summary>
        /// <param name="number">Номер жалобы</param>
        /// <param name="path">Поля возвращаемого объекта</param>
        public static OosComplaint GetCurrentComplaintByNumber(string number, PathsCollection path = null)
        {
            return new OosComplaint().FindObjects(Criterion.Equal("Number", number), path)
                .Cast<OosComplaint>()
                .OrderByDescending(complaint => complaint.Version)
                .FirstOrDefault();
        }

        #region Overriden Methods

        /// <summary>
        /// Получить набор атрибутов по умолчанию
        /// Вместе с базовым
        /// </summary>
        static public new PathsCollection AllBaseAttributes
        {
            // Static and hidden with new, so the set used follows the declared type.
            get
            {
                // Only the base attributes are in the default set; dates, organisations, files and
                // child lists load only when their paths are listed.
                return new PathsCollection().Concat(BaseObject.AllBaseAttributes);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Номер жалобы
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Версия жалобы
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Дата
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Планируемая дата рассмотрения
        /// </summary>
        public DateTime PlannedDecisionDate { get; set; }

        /// <summary>
        /// Место рассмотрения
        /// </summary>
        public string DecisionPlace { get; set; }

        /// <summary>
        /// Организация, зарегистрировавшая жалобу
        /// </summary>
        public OosOrganizationReference RegistrationOrgRef { get; set; }

        /// <summary>
        /// Организация, рассматривающая жалобу
        /// </summary>
        public OosOrganizationReference ConsiderationOrgRef { get; set; }

        public bool IndictedEP { get; set; }

        public bool EPFailure { get; set; }

        /// <summary>
        /// Unlike the two flags above, this one is nullable, so null is a third state apart from
        /// false.
        /// </summary>
        public bool? EPRefuse { get; set; }

        /// <summary>
        /// Участник
        /// </summary>
        public Participant Participant { get; set; }

        /// <summary>
        /// The reference stays null unless its path is part of the load request.
        /// </summary>
        public Reduction Reduction { get; set; }

        /// <summary>
        /// Предмет жалобы
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Печатная форма
        /// </summary>
        public OosComplaintFile PrintForm { get; set; }

        /// <summary>
        /// Отмена жалобы
        /// </summary>
        public OosComplaintCancel Cancel { get; set; }

        /// <summary>
        /// Plain text, separate from the ReturnFiles list below.
        /// </summary>
        public string ReturnInfoBase { get; set; }

        /// <summary>
        /// Файлы жалобы
        /// </summary>
        public ChildList ComplaintFiles { get; private set; }

        /// <summary>
        /// The setter is private, so outside code changes the contents of the list but never
        /// replaces it.
        /// </summary>
        public ChildList InvolvedSubjects { get; private set; }

        /// <summary>
        /// Like the other child lists, it can only be assigned inside this class.
        /// </summary>
        public ChildList ReturnFiles { get; private set; }
        #endregion
    }
}
