namespace Order.Common
{
    using OrderCommon.Helpers;
    using ORM.Engine;
    using Rts;
    using Rts.Tender.RestApiService.Models;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Cryptography.Pkcs;
    using System.Transactions;

    /// <summary>
    /// История регистратора
    /// </summary>
    [Serializable]
    public partial class RegistratorHistory : BaseObject
    {
        private static readonly PathsCollection allBaseAttributes = new PathsCollection();

        /// <summary>
        /// Open and closed file lists are created once per instance and exposed read-only, so
        /// callers add to them but never replace them.
        /// </summary>
        private readonly ChildList openFiles = new ChildList();

        private readonly ChildList closeFiles = new ChildList();

        /// <summary>
        /// Преобразовать список в xml-документ
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        public static string ToXmlItemNodes(params RegistratorHistoryFile[] files)
        {
            // Null or empty input yields null rather than an empty string, so callers must handle
            // null; Aggregate would throw on an empty sequence.
            if (files == null || files.Length == 0)
                return null;

            // Only Name is XML-escaped; the identifiers are written as formatted. ExternalID uses
            // format D, so a Guid renders as 32 hex digits with hyphens and no braces.
            return files.
                Select(file =>
                            "<FileItem>" +
                            @"<FileId>{0}</FileId>".FormatEx(file.FileId) +
                            @"<DocumentId>{0}</DocumentId>".FormatEx(file.DocumentId) +
                            @"<Name>{0}</Name>".FormatEx(System.Security.SecurityElement.Escape(file.Name)) +
                            @"<ExternalId>{0:D}</ExternalId>".FormatEx(file.ExternalID) +
                            "</FileItem>").
                Aggregate((s1, s2) => s1 + s2);
        }

        /// <summary>
        /// Replaces any existing InfoMessage rather than appending, so only the last call is kept.
        /// </summary>
        public void AddMessage(string message)
        {
            InfoMessage = message;
        }

        /// <summary>
        /// Null files are ignored so callers can pass optional attachments without checking.
        /// </summary>
        public void AddOpenFile(DocumentFile file)
        {
            if (file != null)
                OpenFiles.Add(file);
        }

        public void AddCloseFile(DocumentFile file)
        {
            if (file != null)
                CloseFiles.Add(file);
        }

        /// <summary>
        /// Builds an unsaved history record; callers must call Save themselves. MessageTypeID
        /// stores the enum's integer value.
        /// </summary>
        public static RegistratorHistory Create(
            RegistratorEventTypes registratorActionType,
            DateTime occurDate,
            Reduction reduction = null,
            Customer customer = null,
            Participant participant = null,
            DigitCertificate digitCertificate = null,
            LotParticipant lotParticipant = null,
            Contract contract = null,
            PaymentRequisites paymentRequisite = null,
            bool result = true,
            string errorMessage = null,
            string infoMessage = null,
            decimal? price = null,
            byte[] signature = null,
            params DocumentFile[] openFiles
            )
        {
            var history = new RegistratorHistory
            {
                MessageTypeID = (int)registratorActionType,
                OccurDate = occurDate,
                Reduction = reduction,
                Customer = customer,
                Participant = participant,
                LotParticipant = lotParticipant,
                Contract = contract,
                PaymentRequisite = paymentRequisite,
                Result = result,
                ErrorMessage = errorMessage,
                InfoMessage = infoMessage,
                Price = price,
                Signature = signature,
            };

            // When no certificate is passed, the participant's logon certificate is used. This
            // dereferences LogonParticipantDigitCertificate, so a participant without one throws
            // here.
            if (digitCertificate == null && participant != null)
                digitCertificate = participant.LogonParticipantDigitCertificate.DigitCertificate;

            history.DigitCertificate = digitCertificate;


            // The params array is empty, not null, when no files are given, but the null check
            // also covers an explicit null argument.
            if (openFiles != null && openFiles.Any())
            {
                history.OpenFiles.AddRange(openFiles);

                // A protocol file's organizer certificate is used only when neither the argument
                // nor the participant supplied a certificate; the first protocol file with one
                // wins.
                var privateFile = openFiles.OfType<ProtocolFile>().FirstOrDefault(file => file.OrganizerDigitCertificate != null);
                if (privateFile != null && history.DigitCertificate == null)
                    history.DigitCertificate = privateFile.OrganizerDigitCertificate;
            }

            return history;
        }

        /// <summary>
        /// Событие происходит в момент того, когда Организатор опубликовал протокол открытого конкурса без требований к кандидатам 
        /// или Заказчик опубликовал протокол открытого конкурса с требованиями к кандидатам
        /// </summary>
        /// <param name="reductionProtocol"></param>
        public static void CreateProtocolPublishedMessage(ReductionProtocol reductionProtocol)
        {
            // The protocol type name becomes the info message, and the protocol's file is attached
            // as an open file. The record is saved immediately, outside any transaction.
            var registratorHistory = Create(RegistratorEventTypes.ProtocolPublishedMessage, reductionProtocol.OccurDate, reductionProtocol.Reduction, infoMessage: reductionProtocol.Type.Name, openFiles: reductionProtocol.ProtocolFile);
            registratorHistory.Save();
        }

        /// <summary>
        /// В момент достижения начала обработки сообщения о публикации протокола разъяснений
        /// с датой публикации, равной дате публикации соответствующего извещения,
        /// сервисом СУТП ЭТП должна автоматически создаваться запись в Архиве событий
        /// регистратора закупки вида «Протокол публикации в ЕИС (протокол разъяснений)».
        /// </summary>
        /// <param name="reductionProtocol"></param>
        public static void CreateProtocolQueryPublishedMessage(ReductionProtocol reductionProtocol)
        {
            var registratorHistory = Create(RegistratorEventTypes.ProtocolQueryPublishedMessage, reductionProtocol.OccurDate, reductionProtocol.Reduction, infoMessage: reductionProtocol.Type.Name, openFiles: reductionProtocol.ProtocolFile);
            registratorHistory.Save();
        }

        /// <summary>
        /// В момент достижения начала обработки сообщения о публикации протокола с результатами закупки
        /// с датой публикации, равной дате публикации соответствующего извещения,
        /// сервисом СУТП ЭТП должна автоматически создаваться запись в Архиве событий
        /// регистратора закупки вида «Протокол публикации в ЕИС (итоговый протокол)».
        /// </summary>
        /// <param name="reductionProtocol"></param>
        public static void CreateProtocolResultPublishedMessage(ReductionProtocol reductionProtocol)
        {
            var registratorHistory = Create(RegistratorEventTypes.ProtocolResultPublishedMessage, reductionProtocol.OccurDate, reductionProtocol.Reduction, infoMessage: reductionProtocol.Type.Name, openFiles: reductionProtocol.ProtocolFile);
            registratorHistory.Save();
        }


        /// <summary>
        /// Records a participant login with the presented certificate and signature, together with
        /// a logon entry for the participant's certificate.
        /// </summary>
        public static void OnLogonByParticipant(ParticipantDigitCertificate participantDigitCertificate, X509Certificate2 certificate, DateTime actionDateTime, byte[] signature, string message = null, bool isSuccessful = true)
        {
            var logonParticipantDigitCertificate = new LogonParticipantDigitCertificate(participantDigitCertificate, isSuccessful, actionDateTime, message);
            // A new DigitCertificate built from the presented X509 certificate is always passed,
            // so the fallback to the participant's logon certificate in Create never applies here.
            var registratorHistory = Create(RegistratorEventTypes.ParticipantInnLogin, actionDateTime, participant: participantDigitCertificate.Participant, digitCertificate: new DigitCertificate(certificate), price: null, signature: signature);

            // Only the participant's default certificate links its logon entry back to this
            // history record.
            if (participantDigitCertificate.IsDefault)
                logonParticipantDigitCertificate.RegistratorHistory = registratorHistory;

            // Both records are saved in one transaction so a login is never logged without its
            // logon entry, or the reverse. The history is saved first so it exists before the
            // logon entry that may reference it.
            using (var transactionScope = new TransactionScope())
            {
                registratorHistory.Save();
                logonParticipantDigitCertificate.Save();

                transactionScope.Complete();
            }
        }

        /// <summary>
        /// Базовые атрибуты
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get { return allBaseAttributes; }
        }

        /// <summary>
        /// ИД
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// ИД типа сообщения
        /// </summary>
        public int MessageTypeID { get; set; }

        /// <summary>
        /// Дата события
        /// </summary>
        public DateTime OccurDate { get; set; }

        /// <summary>
        /// Результат
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// Код внешней системы
        /// </summary>
        public string CodeExtSystem { get; set; }

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Информационное сообщение
        /// </summary>
        public string InfoMessage { get; set; }

        /// <summary>
        /// Цена
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// Подпись
        /// </summary>
        public byte[] Signature { get; set; }

        /// <summary>
        /// Контракт
        /// </summary>
        public Contract Contract { get; set; }

        /// <summary>
        /// Заказчик
        /// </summary>
        public Customer Customer { get; set; }

        /// <summary>
        /// Участник
        /// </summary>
        public Participant Participant { get; set; }

        /// <summary>
        /// Сертификат
        /// </summary>
        public DigitCertificate DigitCertificate { get; set; }

        /// <summary>
        /// Извещение
        /// </summary>
        public Reduction Reduction { get; set; }

        /// <summary>
        /// Участник лота
        /// </summary>
        public LotParticipant LotParticipant { get; set; }

        /// <summary>
        /// Платежные реквизиты
        /// </summary>
        public PaymentRequisites PaymentRequisite { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Отправлено
        /// </summary>
        public bool IsSended { get; set; }

        /// <summary>
        /// Ошибка
        /// </summary>
        public bool IsError { get; set; }

        /// <summary>
        /// Результат ответа
        /// </summary>
        public string AnswerResult { get; set; }

        /// <summary>
        /// Открытые файлы
        /// </summary>
        public ChildList OpenFiles
        {
            get { return openFiles; }
        }

        /// <summary>
        /// Закрытые файлы
        /// </summary>
        public ChildList CloseFiles
        {
            get { return closeFiles; }
        }
    }
}
