using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Заявка на присоединение к ЭТП
    /// </summary>
    [DBName("dbo", "ParticipantAccreditation")]
    [Serializable]
    public partial class ParticipantAccreditation : BaseObject
    {
        #region Easy property methods

        /// <summary>
        /// Признак отсутствия ID аттестации в системе ОТС
        /// </summary>
        public bool OtcAccreditationIdIsNull => this.OtcAccreditationId == null;

        /// <summary>
        /// Принять заявку на получение квалификационнного доступа
        /// </summary>
        public void Accept(bool enableRegistratorHistory)
        {
            // The clock is read once so the comparison and the assignment use the same instant.
            var dateNow = DateTime.Now;
            // The request date only moves forward: a date in the past is raised to now, while a
            // date already in the future is kept as it is.
            if (дата_аккредитации < dateNow)
                дата_аккредитации = dateNow;
            // The request is approved: the accreditation is in force from now (unless its period is
            // already set) and the participant's flag of the type is set; the caller saves them.
            State = CommonState.Утвержден;
            LastChangeDate = dateNow;
            if (StartDate == null)
                StartDate = dateNow;
            if (_участник != null && Type != null)
                _участник.SetAccreditationFlag(Type);
            // The result is not used here, so the call only matters for any side effects
            // GetMessageTemplate may have; the history entry below uses its own accept text.
            var template = GetMessageTemplate(код_сообщения, idOrganization, "Решение о присвоении квалификации {0}принято.",
                "Заявка на выдачу квалификации {0}была принята");
            // When the flag is false, no history record is written.
            if (enableRegistratorHistory)
                this.ToHistory(дата_аккредитации, "Положительно", this.GetAcceptNotificationText());
        }

        /// <summary>
        /// Отклонить заявку на получение квалификационного доступа
        /// </summary>
        public void Reject(string rejectReason, bool enableRegistratorHistory)
        {
            // {0} brings its own trailing space, as in the accept templates.
            var template = GetMessageTemplate(код_сообщения, idOrganization, "Решение о присвоении квалификации {0}отклонено.",
                "Заявка на выдачу квалификации {0}была отклонена");
            // The request is rejected (a new one may be made); the caller saves it.
            State = CommonState.Отклонен;
            LastChangeDate = DateTime.Now;
            // The rejection is logged with the current time rather than the request date, and the
            // reason is passed in alongside the template text. Nothing is recorded when the flag
            // is false.
            if (enableRegistratorHistory)
                this.ToHistory(DateTime.Now, "Отрицательно", template, rejectReason);
        }

        /// <summary>
        /// Послать квалификационный запрос
        /// </summary>
        public void SendQuery(byte[] signature, bool addRegHistory)
        {
            // The signed request waits for the operator's decision; the caller saves it.
            Signature = signature;
            State = CommonState.На_рассмотрении;
            LastChangeDate = DateTime.Now;
            if (addRegHistory)
                this.ToHistory(LastChangeDate, "Запрос", GetMessageTemplate(код_сообщения, idOrganization,
                    "Заявка на присвоение квалификации {0}подана.", "Заявка на выдачу квалификации {0}подана"));
        }

        #region PropertyEx

        /// <summary>
        /// Дата заявки
        /// </summary>
        public DateTime? RequestDateEx => this.дата_аккредитации == new DateTime(1900, 1, 1) ? default(DateTime?) : this.дата_аккредитации;

        #endregion

        #endregion

        #region Easy property method's supports

        /// <summary>
        /// Получить текст сообщения о принятии заявки
        /// </summary>
        /// <returns>Текст сообщения о принятии заявки</returns>
        private string GetAcceptNotificationText()
        {
            // The second template takes two placeholders; {1} appears only in this text, so a
            // caller formatting it needs a second argument.
            return GetMessageTemplate(
                код_сообщения, idOrganization,
                "Заявка на выдачу квалификации {0}одобрена.",
                "Ваша заявка на выдачу квалификации {0}была одобрена. Организатор электронных торгов {1}."
            );
        }

        /// <summary>
        /// Получить имя ЭТП
        /// </summary>
        /// <returns>Имя ЭТП</returns>
        public string GetEtpSiteName()
        {
            // Если имени нет, то возьмем имя первого ЭТП
            if (string.IsNullOrWhiteSpace(EtpSetting.SiteName))
            {
                // The fallback picks the first platform found for subsystems 10, 15 and 35, so the
                // result depends on the order the collection is returned in.
                var etp = OrderManager.GetEtpCollectionByOkidsSubsystem(new List<int> { 10, 15, 35 }).FirstOrDefault();
                // An empty string, not null, is returned when no platform is found, so callers can
                // insert the value into text without a null check.
                return etp != null ? etp.Settings.SiteName : string.Empty;
            }

            // Whitespace-only names count as missing, so a site name of "  " falls through to the
            // fallback branch instead of being returned.
            return EtpSetting.SiteName;
        }

        /// <summary>
        /// Получить наименование Организатора ЭТП
        /// </summary>
        /// <returns>Наименование Организатора ЭТП</returns>
        public string GetEtpOrganizationSiteName()
        {
            // Возьмем имя первого ЭТП
            var etp = OrderManager.GetEtpCollectionByOkidsSubsystem(new List<int> { 10, 15, 35 }).FirstOrDefault();
            // Unlike the other getters, this one always takes the first platform's organization
            // and never looks at EtpSetting.
            return etp != null ? etp.Organization.Name : string.Empty;
        }

        /// <summary>
        /// Получить концовку URL от ЭТП
        /// </summary>
        /// <returns>Концовку URL от ЭТП</returns>
        public string GetEtpSiteUrl()
        {
            // Если адрес не задан, то возьмем адрес первого ЭТП
            if (string.IsNullOrWhiteSpace(EtpSetting.SiteHref))
            {
                // Uses the same subsystem list and ordering as GetEtpSiteName, so both fallbacks
                // point to the same platform.
                var etp = OrderManager.GetEtpCollectionByOkidsSubsystem(new List<int> { 10, 15, 35 }).FirstOrDefault();
                // An empty string is returned when no platform matches.
                return etp != null ? etp.Settings.SiteHref : string.Empty;
            }

            // The configured value is returned unchanged, without trimming.
            return EtpSetting.SiteHref;
        }

        /// <summary>
        /// Полчить адрес руководства пользователя
        /// </summary>
        /// <returns> Адрес руководства</returns>
        public string GetManualUrl()
        {
            // Если адрес не задан, то возьмем адрес первого ЭТП
            if (string.IsNullOrWhiteSpace(EtpSetting.ManualUrl))
            {
                // A missing or whitespace-only manual address falls back to the first platform in
                // the same subsystem list.
                var etp = OrderManager.GetEtpCollectionByOkidsSubsystem(new List<int> { 10, 15, 35 }).FirstOrDefault();
                // The first platform's ManualUrl is returned as it is and may itself be empty or
                // null.
                return etp != null ? etp.Settings.ManualUrl : string.Empty;
            }

            // The configured manual address takes priority over any platform-level value.
            return EtpSetting.ManualUrl;
        }

        #endregion

        #region Autogenerated

        /// <summary>
        /// все БД-атрибуты данного класса
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // This list must name every backing field mapped to a column. A field left out
                // here is not included when all base attributes are requested.
                return new PathsCollection()
        {
        nameof(_ID),nameof(_участник),nameof(_тип_аккредитации),nameof(_состояние_аккредитации),
        nameof(_дата_изменения_состояния),nameof(_дата_аккредитации),nameof(_дата_начала),
        nameof(_дата_окончания),nameof(_ЭЦП),nameof(_idUser),nameof(_OtcAccreditationId),
        nameof(_OtcLastChangeDate)
        };
            }
        }
        
        /// <summary>
        /// Ид из БД (PK)
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "ID")]
        [DBPK]
        [DBSort]
        [DBEqual]
        [DBForeignKey("ID")]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // The change notification is raised before the field is written, so handlers still
                // see the old value while receiving the new one.
                RaisePropertyChanging("ID", value);
                _ID = value;
            }
        }
        
        /// <summary>
        /// Ссылка на 'Участника'
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "участник")]
        [DBForeignKey("ID", typeof(Order.Common.Participant))]
        [DBRefresh]
        [DBLinkBack("ParticipantAccreditation")]
        [DBEqual]
        public Order.Common.Participant Participant
        {
            get
            {
                return _участник;
            }
            set
            {
                // The notification uses the property name, while the field and column keep the
                // original column name.
                RaisePropertyChanging("Participant", value);
                _участник = value;
            }
        }
        
        /// <summary>
        /// Ссылка на 'Типы аккредитации'
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "тип_аккредитации")]
        [DBForeignKey("ID", typeof(Order.Common.AccreditationType))]
        [DBRefresh]
        [DBLinkBack("ParticipantAccreditation")]
        public Order.Common.AccreditationType Type
        {
            get
            {
                return _тип_аккредитации;
            }
            set
            {
                // The event is raised under the name "Type" even though the column is
                // тип_аккредитации.
                RaisePropertyChanging("Type", value);
                _тип_аккредитации = value;
            }
        }
        
        /// <summary>
        /// Ссылка на 'Состояние аккредитации'
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "состояние_аккредитации")]
        [DBForeignKey("ID", typeof(Order.Common.CommonState))]
        [DBRefresh]
        [DBLinkBack("ParticipantAccreditation")]
        public Order.Common.CommonState State
        {
            get
            {
                return _состояние_аккредитации;
            }
            set
            {
                // The name "State" is passed to the notification, not the column name
                // состояние_аккредитации.
                RaisePropertyChanging("State", value);
                _состояние_аккредитации = value;
            }
        }
        
        /// <summary>
        /// Поле 'Дата изменения состояния'
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "дата_изменения_состояния")]
        [DBRefresh]
        public System.DateTime LastChangeDate
        {
            get
            {
                return _дата_изменения_состояния;
            }
            set
            {
                RaisePropertyChanging("LastChangeDate", value);
                _дата_изменения_состояния = value;
            }
        }
        
        /// <summary>
        /// Поле 'Дата заявки'
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "дата_аккредитации")]
        [DBRefresh]
        public System.DateTime RequestDate
        {
            get
            {
                return _дата_аккредитации;
            }
            set
            {
                // RequestDateEx reads this field and treats 1900-01-01 as "no date", returning
                // null for it.
                RaisePropertyChanging("RequestDate", value);
                _дата_аккредитации = value;
            }
        }
        
        /// <summary>
        /// Поле 'Дата выдачи'
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "дата_начала")]
        [DBRefresh]
        public System.Nullable<System.DateTime> StartDate
        {
            get
            {
                return _дата_начала;
            }
            set
            {
                RaisePropertyChanging("StartDate", value);
                _дата_начала = value;
            }
        }
        
        /// <summary>
        /// Поле 'Дата окончания'
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "дата_окончания")]
        [DBRefresh]
        public System.Nullable<System.DateTime> EndDate
        {
            get
            {
                return _дата_окончания;
            }
            set
            {
                RaisePropertyChanging("EndDate", value);
                _дата_окончания = value;
            }
        }
        
        /// <summary>
        /// Поле 'ЭЦП'
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "ЭЦП")]
        [DBRefresh]
        public byte[] Signature
        {
            get
            {
                return _ЭЦП;
            }
            set
            {
                RaisePropertyChanging("Signature", value);
                _ЭЦП = value;
            }
        }

        /// <summary>
        /// Ссылка на 'Пользователь ЭТП'
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "idUser")]
        [DBForeignKey("ID", typeof(Order.Common.User))]
        [DBRefresh]
        public Order.Common.User User
        {
            get
            {
                return _idUser;
            }
            set
            {
                RaisePropertyChanging("User", value);
                _idUser = value;
            }
        }
        
        /// <summary>
        /// ID аттестации в системе ОТС
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "OtcAccreditationId")]
        [DBRefresh]
        public System.Nullable<int> OtcAccreditationId
        {
            get
            {
                return _OtcAccreditationId;
            }
            set
            {
                // A null value here is what makes OtcAccreditationIdIsNull return true.
                RaisePropertyChanging("OtcAccreditationId", value);
                _OtcAccreditationId = value;
            }
        }
        
        /// <summary>
        /// Дата последней синхронизации состояния заявки с ОТС
        /// </summary>
        [DBName("dbo", "ParticipantAccreditation", "OtcLastChangeDate")]
        [DBRefresh]
        public System.Nullable<System.DateTime> OtcLastChangeDate
        {
            get
            {
                return _OtcLastChangeDate;
            }
            set
            {
                // The value stays null until a sync with ОТС has stored a date.
                RaisePropertyChanging("OtcLastChangeDate", value);
                _OtcLastChangeDate = value;
            }
        }
        #endregion
    }
}
