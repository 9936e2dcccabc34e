using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Тестовые операции процессора площадки.
    /// </summary>
    public interface ITestProcessor
    {
    }

    /// <summary>
    /// Формирование документов процессором площадки.
    /// </summary>
    public interface IDocumentProcessor
    {
    }

    /// <summary>
    /// Процессор площадки.
    /// </summary>
    public interface IProcessor
    {
    }

    /// <summary>
    /// Общие операции процессора площадки, которые вызывает GlobalProcessor.
    /// </summary>
    public interface ICommonProcessor
    {
        Customer GetCustomerByCompanyId(int companyId);

        bool SetContentToDocumentFile(int documentId, byte[] buffer);

        DigitCertificate GetDigitCertificate(int digitCertificateId);

        CertificateDataResponse GetDigitCertificatesByIds(string protectedActionSecret, long[] digitCertificateIds);
    }

    /// <summary>
    /// Результат запроса сертификатов.
    /// </summary>
    public enum CertificateDataResult
    {
        Success,
        NotFound
    }

    /// <summary>
    /// Ответ на запрос сертификатов: результат и найденные сертификаты.
    /// </summary>
    [Serializable]
    public class CertificateDataResponse
    {
        public CertificateDataResult Result { get; set; }

        public DigitCertificate[] Items { get; set; }
    }

    /// <summary>
    /// Процессор, выполняющий общие операции над данными площадки: заказчики и сертификаты берутся
    /// из хранилища объектов, содержимое документов сохраняется вместе с документом.
    /// </summary>
    public class RemoteProcessor : ICommonProcessor
    {

        /// <summary>
        /// Заказчик (организация) с этим идентификатором; null, если его нет.
        /// </summary>
        public virtual Customer GetCustomerByCompanyId(int companyId)
        {
            return BaseObject.LoadObject<Customer>(companyId);
        }

        /// <summary>
        /// Сохраняет содержимое документа; прежнее содержимое заменяется. False, если нет
        /// содержимого или документа с этим идентификатором.
        /// </summary>
        public virtual bool SetContentToDocumentFile(int documentId, byte[] buffer)
        {
            if (buffer == null)
                return false;
            DocumentFile file = BaseObject.LoadObject<DocumentFile>(documentId);
            if (file == null)
                return false;
            file.Content = buffer;
            file.Save();
            return true;
        }

        public virtual DigitCertificate GetDigitCertificate(int digitCertificateId)
        {
            return BaseObject.LoadObject<DigitCertificate>(digitCertificateId);
        }

        /// <summary>
        /// Сертификаты с этими идентификаторами (в порядке запроса); NotFound, если нет ни одного.
        /// </summary>
        public virtual CertificateDataResponse GetDigitCertificatesByIds(string protectedActionSecret, long[] digitCertificateIds)
        {
            var items = new System.Collections.Generic.List<DigitCertificate>();
            foreach (long id in digitCertificateIds ?? new long[0])
            {
                DigitCertificate certificate = BaseObject.LoadObject<DigitCertificate>((int)id);
                if (certificate != null)
                    items.Add(certificate);
            }
            return new CertificateDataResponse
            {
                Result = items.Count == 0 ? CertificateDataResult.NotFound : CertificateDataResult.Success,
                Items = items.ToArray()
            };
        }
    }

    /// <summary>
    /// Личность участника в сессии: сертификат, которым он вошёл, и секрет защищённых действий.
    /// </summary>
    [Serializable]
    public class ParticipantIdentity : System.Security.Principal.GenericIdentity
    {
        public ParticipantIdentity(string name, long idDigitCertificate, string protectedActionSecret)
            : base(name)
        {
            this.idDigitCertificate = idDigitCertificate;
            ProtectedActionSecret = protectedActionSecret;
        }

        public long idDigitCertificate { get; private set; }

        public string ProtectedActionSecret { get; private set; }
    }
}
