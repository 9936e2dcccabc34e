using System;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    public partial class RequestForClarificationDoc
    {
        private static readonly PathsCollection allBaseAttributes = new PathsCollection(
            "RequestForClarificationDocID", "Type", "CreateDate", "Reduction", "Participant", "LotParticipant", "State", "Number", "IndexNum");

        /// <summary>
        /// Missing argument value for the optional parameters of the Word calls.
        /// </summary>
        private static object missingValue = System.Reflection.Missing.Value;

        /// <summary>
        /// Формат даты и времени запроса в печатной форме (переопределяется настройками).
        /// </summary>
        private string questionDateFormat = "dd.MM.yyyy";
        private string questionTimeFormat = "HH:mm";

        /// <summary>
        /// Порядковый номер запроса (редакции) у участника; первый запрос имеет номер 0.
        /// </summary>
        public int IndexNum
        {
            get { return GetObject<int>("IndexNum"); }
            set { SetObject("IndexNum", value); }
        }

        /// <summary>
        /// Дата создания запроса; null, пока запрос не создан.
        /// </summary>
        public DateTime? CreationDate
        {
            get { return GetObject<DateTime?>("CreateDate"); }
        }

        /// <summary>
        /// Пользователь, создавший запрос.
        /// </summary>
        public int? WhoCreatedUserId
        {
            get { return GetObject<int?>("WhoCreatedUserId"); }
            set { SetObject("WhoCreatedUserId", value); }
        }

        /// <summary>
        /// Запрос аннулирован.
        /// </summary>
        public bool IsCanceled
        {
            get { return State != null && State == CommonState.Annulled; }
        }

        /// <summary>
        /// Сохраняет запрос.
        /// </summary>
        public void Update()
        {
            Save();
        }

        private static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, object> _clients =
            new System.Collections.Concurrent.ConcurrentDictionary<Type, object>();

        /// <summary>
        /// Клиент службы площадки этого типа, один на приложение.
        /// </summary>
        private static T client<T>() where T : class, new()
        {
            return (T)_clients.GetOrAdd(typeof(T), t => new T());
        }

        /// <summary>
        /// Запросы того же участника, по дате создания.
        /// </summary>
        private RequestForClarificationDoc[] ParticipantRequests(Participant participant)
        {
            return FindObjects(Criterion.Create("Participant", participant))
                .Cast<RequestForClarificationDoc>()
                .OrderBy(r => r.CreateDate).ThenBy(r => r.ID)
                .ToArray();
        }

        /// <summary>
        /// Номер таблицы вопроса в печатной форме: сколько запросов участника создано раньше этого,
        /// плюс один, если считать и сам запрос (по умолчанию).
        /// </summary>
        public int getQuestionIndex(bool countThis = true)
        {
            int before = ParticipantRequests(Participant).Count(r => r != this && (r.CreateDate < CreateDate || r.CreateDate == CreateDate && r.ID < ID));
            return countThis ? before + 1 : before;
        }

        /// <summary>
        /// Номера запросов участника, созданных не позже даты, через запятую.
        /// </summary>
        private string indexNums(Participant participant, DateTime date)
        {
            return string.Join(",", ParticipantRequests(participant).Where(r => r.CreateDate <= date).Select(r => r.IndexNum.ToString()).ToArray());
        }
    }
}
