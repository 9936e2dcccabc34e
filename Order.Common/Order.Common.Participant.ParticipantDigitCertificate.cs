/*
 * Finds the one participant digital certificate that may be used for sign-in and exposes its
 * stored fields as typed properties. Each of the three public lookups builds its own key
 * conditions: issuer, serial number and thumbprint of an X509 certificate; a login plus Signed
 * status; or a thumbprint alone. Each then hands those conditions to the private
 * GetDigitCertificateForAuthentication. That method adds them to a common criteria built by
 * CreateDigitCertificateCommonCriteriaForAuthentication: owner type Participant, status not
 * Deleted, and, when configured, not yet expired. A certificate is returned only when exactly one
 * row matches, and its owning Participant is loaded before it is handed back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;

using ORM.Engine;
using Path = ORM.Engine.Path;
using Order.Common.Types;
using Telsavel.Models;

using Telsavel.BLL;

namespace Order.Common
{
    /// <summary>
    /// Цифровой сертификат участника из БД OrderDB
    /// </summary>
    [Serializable]
    public partial class ParticipantDigitCertificate : DigitCertificate
    {
        #region GetDigitCertificateForAuthentication

        /// <summary>
        /// Получить цифровой сертификат для аутентификации X509Certificate2
        /// </summary>
        /// <param name="x509Certificate"></param>
        /// <returns></returns>
        public static ParticipantDigitCertificate GetDigitCertificateForAuthenitcation(X509Certificate2 x509Certificate)
        {
            Filter filter = new Filter();

            // The three conditions are joined with And, so a row must match the issuer, the serial
            // number and the thumbprint together.
            filter.And(DataMoving.DigitCertificate.Fields.IssuerName, FilterRuleType.Equal, x509Certificate.Issuer);
            filter.And(DataMoving.DigitCertificate.Fields.SerialNumber, FilterRuleType.Equal, x509Certificate.SerialNumber);
            // A null thumbprint is replaced with an empty string, so the equality rule always
            // receives a string value.
            filter.And(DataMoving.DigitCertificate.Fields.Thumbprint, FilterRuleType.Equal, x509Certificate.Thumbprint ?? "");

            // The common owner, status and expiry rules are added inside this call, so they need
            // not be repeated here.
            var dc = GetDigitCertificateForAuthentication(filter);

            return dc;
        }

        /// <summary>
        /// Получить цифровой сертификат для аутентификации по логину
        /// </summary>
        /// <param name="login"></param>
        /// <returns></returns>
        public static ParticipantDigitCertificate GetDigitCertificateForAuthenitcationByLogin(string login)
        {
            Filter filter = new Filter();

            // A null or empty login returns null before any database query is made.
            if (string.IsNullOrEmpty(login))
                return null;

            filter.And(DataMoving.DigitCertificate.Fields.Login, FilterRuleType.Equal, login);
            // Only Signed certificates can be found by login, which is stricter than the
            // thumbprint lookup, where the common Not-Deleted rule is the only status check.
            filter.And(DataMoving.DigitCertificate.Fields.Status, FilterRuleType.Equal, DigitCertificateStatus.Signed);

            return GetDigitCertificateForAuthentication(filter);
        }

        /// <summary>
        /// Получить цифровой сертификат для аутентификации по Thumbprint
        /// </summary>
        /// <param name="thumbprint"></param>
        /// <returns></returns>
        public static ParticipantDigitCertificate GetDigitCertificateForAuthenitcationByThumbprint(string thumbprint)
        {
            Filter filter = new Filter();

            // A null or empty thumbprint returns null without querying.
            if (thumbprint == null || string.IsNullOrEmpty(thumbprint))
                return null;

            // Thumbprint alone is the key here, so no issuer or serial number is compared.
            filter.And(DataMoving.DigitCertificate.Fields.Thumbprint, FilterRuleType.Equal, thumbprint);
            
            return GetDigitCertificateForAuthentication(filter);
        }

        /// <summary>
        /// Создаёт критерю для проверки цифрового сертификата
        /// </summary>
        /// <returns></returns>
        private static Criteria CreateDigitCertificateCommonCriteriaForAuthentication()
        {
            Filter filter = new Filter();
            // Restricts every lookup to certificates whose owner type is Participant.
            filter.And(DataMoving.DigitCertificate.Fields.OwnerType, FilterRuleType.Equal, CertificateOwnerType.Participant);

            // The expiry check runs only when ConfigBase.CheckDigitCertExpireDate is set.
            // DateTime.Now.Date is midnight today, so a certificate whose ExpirationDate is today
            // still passes, while one that expired yesterday is excluded.
            if (ConfigBase.CheckDigitCertExpireDate)
                filter.And(DataMoving.DigitCertificate.Fields.ExpirationDate, FilterRuleType.GreaterEqual, DateTime.Now.Date);

            // Deleted certificates are excluded from all three lookups, whatever the caller's key.
            filter.And(DataMoving.DigitCertificate.Fields.Status, FilterRuleType.NotEqual, DigitCertificateStatus.Deleted);

            // The criteria targets ParticipantDigitCertificate, so the collection loaded from it
            // is read as this type.
            Criteria criteria = new Criteria(typeof(ParticipantDigitCertificate), filter);

            return criteria;
        }

        /// <summary>
        /// Получить единственный цифровой сертификат участника по фильтру
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        private static ParticipantDigitCertificate GetDigitCertificateForAuthentication(IFilter filter)
        {
            Criteria criteria = CreateDigitCertificateCommonCriteriaForAuthentication();
            // The caller's key conditions are added to the common conditions, so a row must
            // satisfy both sets.
            criteria.ObjectFilter.AddRange(filter);

            var result = ORManager.GetObjectCollection(criteria);

            int count = result.Count;

            // Zero matches and several matches are both treated as not found. For example, two
            // non-deleted rows sharing one thumbprint give a count of 2, and the method returns
            // null rather than picking one of them.
            if (count != 1)
            {
                return null;
            }

            // The as-cast yields null if the single object is not a ParticipantDigitCertificate,
            // and the owner load below is then skipped.
            var certificate = ObjectEnumerableHelper.FirstOrDefault(result) as ParticipantDigitCertificate;

            // The owning Participant is loaded and attached here, so callers receive the
            // certificate together with its participant.
            if (certificate != null)
                certificate.Participant = certificate.LoadOwner<Participant>();

            return certificate;
        }
        #endregion GetDigitCertificateForAuthentication

        #region Атрибуты
        /// <summary>
        /// Builds a new collection of 22 field paths on every read, so a caller that changes the
        /// returned collection does not affect other callers.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                PathsCollection allpaths = new PathsCollection();
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.ID));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.Participant));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.FIO));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.CompanyName));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.INN));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.KPP));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.Thumbprint));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.EMail));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.Status));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.ClientID));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.Issued));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.IsIndividual));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.ParticipantType));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.Post));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.Phone));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.WarrantExpirationDate));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.AdditionalInformation));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.OtcEmployeeId));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.OtcLastChangeDate));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.FksEmployeeId));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.FksEmployeeChangeDate));
                allpaths.Add(new Path(typeof(ParticipantDigitCertificate), DataMoving.DigitCertificate.Fields.CreateDate));
                return allpaths;
            }
        }
        #endregion //Атрибуты

        #region Свойства объекта

        /// <summary>
        /// Each property below reads and writes its value through GetValue and SetValue, keyed by
        /// the matching DataMoving.DigitCertificate field.
        /// </summary>
        public string FIO
        {
            get { return GetValue<string>(DataMoving.DigitCertificate.Fields.FIO); }
            set { SetValue(DataMoving.DigitCertificate.Fields.FIO, value); }
        }

        public string CompanyName
        {
            get { return GetValue<string>(DataMoving.DigitCertificate.Fields.CompanyName); }
            set { SetValue(DataMoving.DigitCertificate.Fields.CompanyName, value); }
        }

        public string INN
        {
            get { return GetValue<string>(DataMoving.DigitCertificate.Fields.INN); }
            set { SetValue(DataMoving.DigitCertificate.Fields.INN, value); }
        }

        public string KPP
        {
            get { return GetValue<string>(DataMoving.DigitCertificate.Fields.KPP); }
            set { SetValue(DataMoving.DigitCertificate.Fields.KPP, value); }
        }

        public string EMail
        {
            get { return GetValue<string>(DataMoving.DigitCertificate.Fields.EMail); }
            set { SetValue(DataMoving.DigitCertificate.Fields.EMail, value); }
        }

        /// <summary>
        /// Stored as the ParticipantType enum rather than as a raw number.
        /// </summary>
        public ParticipantType ParticipantType
        {
            get { return GetValue<ParticipantType>(DataMoving.DigitCertificate.Fields.ParticipantType); }
            set { SetValue(DataMoving.DigitCertificate.Fields.ParticipantType, value); }
        }

        public string Post
        {
            get { return GetValue<string>(DataMoving.DigitCertificate.Fields.Post); }
            set { SetValue(DataMoving.DigitCertificate.Fields.Post, value); }
        }

        public string Phone
        {
            get { return GetValue<string>(DataMoving.DigitCertificate.Fields.Phone); }
            set { SetValue(DataMoving.DigitCertificate.Fields.Phone, value); }
        }

        /// <summary>
        /// Non-nullable, unlike the FksEmployeeChangeDate and OtcLastChangeDate dates below.
        /// </summary>
        public DateTime WarrantExpirationDate
        {
            get { return GetValue<DateTime>(DataMoving.DigitCertificate.Fields.WarrantExpirationDate); }
            set { SetValue(DataMoving.DigitCertificate.Fields.WarrantExpirationDate, value); }
        }

        public string AdditionalInformation
        {
            get { return GetValue<string>(DataMoving.DigitCertificate.Fields.AdditionalInformation); }
            set { SetValue(DataMoving.DigitCertificate.Fields.AdditionalInformation, value); }
        }

        /// <summary>
        /// Marked obsolete in favour of FksEmployeeId. Both fields are still listed in
        /// AllBaseAttributes, so both are still read.
        /// </summary>
        [Obsolete("Используйте FksEmployeeId")]
        public int? OtcEmployeeId
        {
            get { return GetValue<int?>(DataMoving.DigitCertificate.Fields.OtcEmployeeId); }
            set { SetValue(DataMoving.DigitCertificate.Fields.OtcEmployeeId, value); }
        }

        /// <summary>
        /// Marked obsolete in favour of FksEmployeeChangeDate. It stays in AllBaseAttributes beside
        /// its replacement.
        /// </summary>
        [Obsolete("Используйте FksEmployeeChangeDate")]
        public DateTime? OtcLastChangeDate
        {
            get { return GetValue<DateTime?>(DataMoving.DigitCertificate.Fields.OtcLastChangeDate); }
            set { SetValue(DataMoving.DigitCertificate.Fields.OtcLastChangeDate, value); }
        }

        /// <summary>
        /// Nullable, so a certificate with no employee recorded reads back as null.
        /// </summary>
        public int? FksEmployeeId
        {
            get { return GetValue<int?>(DataMoving.DigitCertificate.Fields.FksEmployeeId); }
            set { SetValue(DataMoving.DigitCertificate.Fields.FksEmployeeId, value); }
        }

        public DateTime? FksEmployeeChangeDate
        {
            get { return GetValue<DateTime?>(DataMoving.DigitCertificate.Fields.FksEmployeeChangeDate); }
            set { SetValue(DataMoving.DigitCertificate.Fields.FksEmployeeChangeDate, value); }
        }
        #endregion
    }
}
