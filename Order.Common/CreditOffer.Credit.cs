namespace Order.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using global::ORM.Engine;

    /// <summary>
    /// The offer's terms, its return of the credit and interest, its protocol messages and its status changes.
    /// </summary>
    public partial class CreditOffer {
        public int Id {
            get { return this.ID; }
            set { this.ID = value; }
        }
        public int CreditRequestId {
            get { return this.CreditRequest == null ? 0 : this.CreditRequest.ID; }
        }
        /// <summary>The credit organisation accepted (true) or rejected (false) the request; null until it answers.</summary>
        public bool? EvaluationResult { get; set; }
        public bool IsRevoke { get; set; }
        public bool IsRenounced { get; set; }
        public decimal TradeMaintenanceSum { get; set; }
        public string CreditOfferConditionText { get; set; }
        public DateTime? CreditDeadLine { get; set; }
        public decimal? Rate { get; set; }
        public DateTime? ReleaseDate { get; set; }
        public bool HasImpactOnPurchase { get; set; }
        /// <summary>The maintenance sum the credit covers for the participant.</summary>
        public decimal RefundSum { get; set; }
        public int OfferingLotParticipantId { get; set; }
        public int PlacementUserId { get; set; }
        public int? PlacementUserTypeId { get; set; }
        public int PlacementCustomerId { get; set; }
        public int? PlacementCustomerTypeId { get; set; }
        /// <summary>The body of the credit returned so far; null while nothing is returned.</summary>
        public decimal? ReturnedSum { get; set; }
        /// <summary>The interest paid to the organiser so far.</summary>
        public decimal InterestPaid { get; set; }
        /// <summary>The latest protocol entry that confirmed the offer; its protocol is the offer's.</summary>
        public CreditProtocolEntry CreditProtocolEntry { get; set; }

        /// <summary>Column names of the offers' table.</summary>
        public static class Sql {
            public static class Fields {
                public const string CreditRequestId = "CreditRequest";
                public const string PlacementDate = "DateCreated";
            }
        }

        /// <summary>The returned body, with the interest paid when withInterest is set; null while nothing is returned.</summary>
        public decimal? GetReturnedSum( bool withInterest ) {
            if ( !this.ReturnedSum.HasValue )
                return null;
            return withInterest ? this.ReturnedSum.Value + this.InterestPaid : this.ReturnedSum.Value;
        }

        private string GetReturnedSumText() {
            return string.Format( "возвращено {0:n} из {1:n}", this.GetReturnedSum( true ) ?? 0, this.CreditSum );
        }

        /// <summary>The date of the final instalment: the date the credit is to be returned.</summary>
        public DateTime? Дата_окончательного_взноса() {
            return this.CreditReturnDate;
        }

        /// <summary>Interest is due when the offer carries any.</summary>
        public bool IsInterestPayable() {
            return this.InterestOnCredit > 0;
        }

        /// <summary>
        /// The rest of the body still to go to the deposit account (credit sum less what is returned), null when nothing
        /// is left; pay counts it as returned (the body itself goes back through Вернуть_тело_кредита).
        /// </summary>
        public decimal? Оплатить_на_депониружемый_аккаунт( bool pay ) {
            var rest = this.CreditSum - ( this.ReturnedSum ?? 0 );
            if ( rest <= 0 )
                return null;
            if ( pay )
                this.ReturnedSum = ( this.ReturnedSum ?? 0 ) + rest;
            return rest;
        }

        /// <summary>
        /// Moves the sum from one party of the credit to another: a transfer from the main account of the one to the main
        /// account of the other is booked and executed, and a write-off (payment order) of it is made out with the kinds of
        /// the debit and credit operations; the caller completes and saves the write-off.
        /// </summary>
        public CreditFundsMovement ProcessCreditFunds( string mess, AccountType from, decimal sum, object debitKind, AccountType to, object creditKind ) {
            var transaction = Исполнить( this.MainAccountOf( from ).Перевод_на_другой_виртуальный_счет( sum, mess, null, this.MainAccountOf( to ), null ) );
            var spisanie = new Spisanie {
                Transaction = transaction,
                CreditOffer = this,
                From = from,
                To = to,
                Sum = sum,
                DebitKind = debitKind == null ? null : debitKind.ToString(),
                CreditKind = creditKind == null ? null : creditKind.ToString(),
                Comment = mess,
                Date = DateTime.Now
            };
            return new CreditFundsMovement { Spisanie = spisanie, Sum = sum };
        }

        /// <summary>Executes the booked transfer at once, as the accounts execute theirs: the sums of both accounts move.</summary>
        private static AccountTransaction Исполнить( AccountTransaction transaction ) {
            TradeContext.SetState( transaction, AccountTransactionState.Исполнен );
            return transaction;
        }

        /// <summary>
        /// The main account of the party: the credit organisation's, the procedure organiser's, or the borrower's (the
        /// participant of the request) for the customer of the credit.
        /// </summary>
        private Account MainAccountOf( AccountType party ) {
            var participant = party == AccountType.CreditOrganization ? this.CreditOrganization
                : party == AccountType.Organizer ? this.CreditRequest.Procedure.Organizer
                : this.CreditRequest.Participant;
            return participant.Accounts.GetMainAccount( false );
        }

        /// <summary>Pays the interest to the organiser and counts it as paid.</summary>
        public void PayOrdererPercents( decimal sum ) {
            var movement = this.ProcessCreditFunds( "Оплата процентов организатору", AccountType.CreditOrganization, sum, null, AccountType.Organizer, null );
            movement.Spisanie.PaymentOrderType = Spisanie.PaymentOrderKind.Процент;
            movement.Spisanie.Save();
            this.InterestPaid += sum;
        }

        public void RecieveCreditPercentProtocol( string text ) {
            this.AddProtocolEntry( "Получены проценты по кредиту", text );
        }

        public void SendRefundProtocol( string text ) {
            this.AddProtocolEntry( "Возврат кредита", text );
        }

        /// <summary>Opens the refund protocol; whether a part of the credit is already returned goes into its text.</summary>
        private void StartCreditRefundProtocol( bool partlyReturned ) {
            this.AddProtocolEntry( "Начат возврат кредита", partlyReturned ? "Кредит частично возвращён" : "Кредит не возвращался" );
        }

        public void NotifyParticipant( string text ) {
            this.AddProtocolEntry( "Уведомление участника", text );
        }

        public void SendObjectToCustomer( NotificationType type, string text ) {
            this.AddProtocolEntry( type.ToString(), text );
        }

        /// <summary>Records the offer's own action (event name and comment) and sends the notification into its protocol.</summary>
        public void CustomActionPublicInvoke<T>( string eventName, T comment, string notification ) {
            this.AddAction( eventName, System.Convert.ToString( comment ) );
            this.AddProtocolEntry( eventName, notification );
        }

        /// <summary>Records the action and stores the offer with its changes.</summary>
        public void CommitChanges( ActionType actionType, string comment ) {
            this.AddAction( actionType.ToString(), comment );
            this.Save();
        }

        /// <summary>Sets the status, records the action and notifies the targets; returns the offer.</summary>
        public CreditOffer SetStatus( CreditOfferStatus status, string actionType, string comment, NotifyTargets targets, bool sendMail, bool silent, string notification ) {
            this.CreditOfferStatus = status;
            this.AddAction( actionType, comment );
            if ( !silent )
                this.AddProtocolEntry( targets.ToString(), notification ?? comment );
            this.Save();
            return this;
        }

        /// <summary>Sets the status with a notification to the participant; true when the status was set.</summary>
        public bool SetStatusWithNotification( CreditOfferStatus status, string notification, bool remainderTooSmall, bool notify ) {
            if ( status == null )
                return false;
            this.CreditOfferStatus = status;
            this.AddAction( remainderTooSmall ? "Кредит оплачен" : "Ожидание возврата", notification );
            if ( notify )
                this.NotifyParticipant( notification );
            this.Save();
            return true;
        }

        /// <summary>The first stored object of the type that refers to this offer and meets the condition.</summary>
        public T GetRelated<T>( Func<T, bool> condition ) where T : BaseObject {
            return SearchByAttributes<T>( new Hashtable { { "CreditOffer", this } } )
                .FirstOrDefault( condition );
        }

        /// <summary>Signs the offer for the signer: the entry of the protocol that confirms it.</summary>
        public CreditProtocolEntry Sign( Participant signer ) {
            var entry = this.CreditRequest.CreateCreditProtocolEntry( signer, this.CreditOrganization, this, "Оферта подписана", false, false, this.Signature );
            entry.ConfirmEntry( this );
            return entry;
        }

        /// <summary>Replaces the content and signature of the offer's file of that kind, adding the file when there is none.</summary>
        private void UpdateDocumentFile( DocumentFile file, byte[] content, byte[] sign ) {
            if ( file == null ) {
                file = new DocumentFile();
                file.SetValue( "Тип_файла", DocumentFileType.Безотзывная_заявка );
                this.CreditOfferFiles.Add( file );
            }
            file.SetValue( "Content", content );
            file.SetValue( "Signature", sign );
        }

        private void AddAction( string actionType, string comment ) {
            var action = new CreditOfferAction {
                CreditOffer = this,
                ActionType = actionType,
                ActionDate = DateTime.Now,
                CreditOfferStatus = this.CreditOfferStatus,
                Comment = comment
            };
            this.Actions.Add( action );
        }

        private void AddProtocolEntry( string theme, string text ) {
            var protocol = SearchByAttributes<CreditProtocol>( new Hashtable { { "CreditOffer", this } } )
                .LastOrDefault();
            if ( protocol == null ) {
                protocol = new CreditProtocol { CreditRequest = this.CreditRequest, CreditOffer = this, CreditOrganization = this.CreditOrganization, IsActual = true };
                protocol.Save();
            }
            var entry = new CreditProtocolEntry {
                CreditProtocol = protocol,
                CreditRequest = this.CreditRequest,
                EntryTime = DateTime.Now,
                Created = DateTime.Now,
                MessageTheme = theme,
                MessageText = text
            };
            entry.Save();
        }
    }

    /// <summary>The parties whose accounts the credit's money moves between.</summary>
    public enum AccountType {
        Organizer,
        Customer,
        CreditOrganization
    }

    /// <summary>Who made a change: the system or a user.</summary>
    public enum ActionType {
        System,
        User
    }

    /// <summary>Whom a status change is told to.</summary>
    public enum NotifyTargets {
        Всех_агентов,
        Участника,
        Заказчика
    }

    /// <summary>The kinds of notifications about the credit.</summary>
    public enum NotificationType {
        ask_credit_refund
    }

    /// <summary>The status of a lot.</summary>
    public enum LotStatus {
        Победитель_заключил_контракт
    }

    /// <summary>The kinds of document files (stored rows by name).</summary>
    public static class DocumentFileType {
        public static BaseObject Безотзывная_заявка {
            get { return BaseObject.LoadObject<DocumentFileKind>( "Name", "Безотзывная_заявка" ); }
        }
    }

    [Serializable]
    public class DocumentFileKind : BaseObject {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>The write-off made out by a movement of the credit's money.</summary>
    public class CreditFundsMovement {
        public Spisanie Spisanie;
        public decimal Sum;
    }

    /// <summary>A write-off (payment order) of the credit's money from one party to another.</summary>
    [Serializable]
    public class Spisanie : BaseObject {
        public enum PaymentOrderKind {
            Тело,
            Процент,
            ЧастьПроцента,
            Комиссия
        }

        public int ID { get; set; }
        public CreditOffer CreditOffer { get; set; }
        /// <summary>The transfer booked for it.</summary>
        public AccountTransaction Transaction { get; set; }
        public AccountType From { get; set; }
        public AccountType To { get; set; }
        public decimal Sum { get; set; }
        public string DebitKind { get; set; }
        public string CreditKind { get; set; }
        public string Comment { get; set; }
        public DateTime Date { get; set; }
        public PaymentOrderKind PaymentOrderType { get; set; }
    }

    /// <summary>Computes the interest of a credit.</summary>
    public static class InterestCalculator {
        /// <summary>The interest due to the organiser: the rate for each period of days, over the days between the dates.</summary>
        public static decimal Сумма_оплаты_организатору( decimal rate, int periodDays, DateTime from, DateTime to ) {
            if ( periodDays <= 0 )
                throw new ArgumentOutOfRangeException( "periodDays", "The interest period must be positive" );
            var days = Math.Max( 0, ( to.Date - from.Date ).Days );
            return rate * days / periodDays;
        }
    }

    /// <summary>Extensions over the accounts of a participant.</summary>
    public static class AccountListExtensions {
        /// <summary>The participant's main account: the first one not deleted or disabled; null when there is none.</summary>
        public static Account GetMainAccount( this ChildList accounts, bool includeDisabled ) {
            return accounts.OfType<Account>().Where( a => !a.IsDeleted && ( includeDisabled || !a.Disable ) ).OrderBy( a => a.ID ).FirstOrDefault();
        }
    }

    public partial class Account {
        /// <summary>Marks which party of a credit the account serves.</summary>
        public void SetAccountType( AccountType accountType ) {
            Set( "AccountType", accountType );
        }
    }

    public partial class CreditOrganizationParameters {
        /// <summary>The commission of the credit organisation; null when it takes none.</summary>
        public decimal? Commission { get; set; }
    }
}
