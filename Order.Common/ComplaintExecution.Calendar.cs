using System;
using System.Collections;

namespace Order.Common
{
    public partial class ComplaintExecution
    {
        /// <summary>Начало квитирования (исполнения предписания)</summary>
        public DateTime? ExecutionTimeBegin { get; set; }

        /// <summary>Окончание квитирования (исполнения предписания)</summary>
        public DateTime? ExecutionTimeEnd { get; set; }

        /// <summary>Пользовательские параметры исполнения (значения по имени параметра)</summary>
        public IDictionary CustomParameters { get; set; }
    }
}
