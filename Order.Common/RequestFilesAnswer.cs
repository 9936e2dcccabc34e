using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Ссылка ответа на запрос на разъяснение на файлы ответа: номера файлов через точку с запятой.
    /// </summary>
    [Serializable]
    public class RequestFilesAnswer : BaseObject
    {
        public int ID { get; set; }

        public RequestForClarificationDoc RequestForClarificationDoc { get; set; }

        /// <summary>
        /// Номера (имена) файлов ответа через ";".
        /// </summary>
        public string FileNum { get; set; }
    }
}
