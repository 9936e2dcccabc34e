using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Order.Common
{
    /// <summary>
    /// Служебные данные письма (хранятся в Message.PayLoad в JSON): сведения о недоставке по адресам.
    /// </summary>
    [DataContract]
    public class BodyEmailPayload
    {
        [DataMember]
        public List<TargetMailFault> TargetMailFaults { get; set; }

        /// <summary>
        /// Добавляет сведения о недоставке письма и возвращает их.
        /// </summary>
        public TargetMailFault AddTargetMailFault(DateTime sendTime, string statusCode, string diagnosticCode)
        {
            if (TargetMailFaults == null)
                TargetMailFaults = new List<TargetMailFault>();
            TargetMailFault fault = new TargetMailFault { SendTime = sendTime, StatusCode = statusCode, DiagnosticCode = diagnosticCode };
            TargetMailFaults.Add(fault);
            return fault;
        }
    }

    /// <summary>
    /// Недоставка письма: время отправки, код состояния и диагностический код почтового сервера.
    /// </summary>
    [DataContract]
    public class TargetMailFault
    {
        [DataMember]
        public DateTime SendTime { get; set; }

        [DataMember]
        public string StatusCode { get; set; }

        [DataMember]
        public string DiagnosticCode { get; set; }
    }
}
