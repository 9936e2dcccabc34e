/*
 * Holds a credit offer made by a credit organisation against a CreditRequest and carries it
 * through acceptance, credit return and interest payment. The amounts blocked at acceptance and
 * released on return are chained properties built from InitialDeposit and a fixed contract fee,
 * and the boolean flags each read CreditOfferStatus. Вернуть_кредит drives the return: it pays
 * interest through ProcessCreditFunds, then, if their conditions hold, the commission and the
 * credit body, and finally computes the interest due to the organiser. That interest and
 * GetReturnedSum decide whether a refund protocol is started, a refund protocol is sent or the
 * participant is notified. Status changes go through SetStatus or SetStatusWithNotification, and
 * blocked funds are released through Account.Unblock before CommitChanges records the action.
 */
namespace Order.Common
{
    using global::Common;
    using global::Common.Client;
    using global::ORM.Engine;
    using System;
    using System.Data.SqlTypes;
    using System.Linq;
    [Serializable]
    public  partial class CreditOffer : BaseObject {
        /// <summary>
        /// The fee is static and the same for every offer. Each amount below that includes it adds
        /// exactly 2000, whatever the offer's own data.
        /// </summary>
        private static readonly decimal defaultContractPaymentSum = 2000;
        public decimal ContractPaymentSum {
            get {
                return defaultContractPaymentSum;
            }
        }
        /// <summary>
        /// This name for the contract fee simply forwards to ContractPaymentSum, so both always
        /// return 2000.
        /// </summary>
        public decimal Плата_за_заключение_контракта {
            get {
                return this.ContractPaymentSum;
            }
        }
        /// <summary>
        /// The full amount blocked when the offer is accepted is the initial deposit plus the
        /// contract fee. For example, an InitialDeposit of 10000 gives 10000 + 2000 = 12000.
        /// </summary>
        public decimal Сумма_блокировки_для_акцепта_безопасная {
            get {
                return this.InitialDeposit + this.Плата_за_заключение_контракта;
            }
        }
        /// <summary>
        /// This variant blocks only the deposit and leaves out the 2000 fee, so with an
        /// InitialDeposit of 10000 it gives 10000.
        /// </summary>
        public decimal Сумма_блокировки_для_акцепта_рекламная {
            get {
                return this.InitialDeposit;
            }
        }
        /// <summary>
        /// The acceptance block is taken from the безопасная variant, so it includes the fee.
        /// Changing this line also changes the two amounts below, which are derived from it.
        /// </summary>
        public decimal Сумма_блокировки_для_акцепта {
            get {
                return this.Сумма_блокировки_для_акцепта_безопасная;
            }
        }
        /// <summary>
        /// The sum released on return follows the chain
        /// Сумма_фактически_заблокированная_при_акцепте, then Сумма_блокировки_для_акцепта, then
        /// the безопасная sum. So it equals InitialDeposit + 2000, recomputed from the current
        /// InitialDeposit.
        /// </summary>
        public decimal Сумма_разблокировки_при_возврате {
            get {
                return this.Сумма_фактически_заблокированная_при_акцепте;
            }
        }
        /// <summary>
        /// The "actually blocked" amount is not a stored value. It is recalculated from the current
        /// properties each time it is read.
        /// </summary>
        public decimal Сумма_фактически_заблокированная_при_акцепте {
            get {
                return this.Сумма_блокировки_для_акцепта;
            }
        }
        public void Добавить_Безотзывную_заявку(
                                                byte[] content,
                                                byte[] sign )
        {
            // The current irrevocable-application file is looked up first and handed to
            // UpdateDocumentFile together with the new content and signature. That lookup yields
            // null when the offer has no such file yet.
            this.UpdateDocumentFile(
                                    this.Безотзывная_заявка,
                                    content,
                                    sign );
        }
        public DocumentFile Безотзывная_заявка {
            get {
                // OfType skips any child that is not a DocumentFile. The first file whose
                // Тип_файла is Безотзывная_заявка is returned, or null if none matches.
                return this.CreditOfferFiles.
                                              OfType<DocumentFile>().FirstOrDefault(
                                                                                    d => DocumentFileType.Безотзывная_заявка == d.Тип_файла );
            }
        }
        public bool Кредит_получен {
            get {
                // The status for a sent return-confirmation request also counts as "credit
                // received", so this flag and Начат_возврат_кредита are both true in that state.
                return ( this.CreditOfferStatus == CreditOfferStatus.Кредит_получен ||
                        this.CreditOfferStatus == CreditOfferStatus.Отправлен_запрос_на_подтверждение_возврата_кредита );
            }
        }
        public bool Оферта_акцептована {
            get {
                return this.CreditOfferStatus == CreditOfferStatus.Оферта_акцептована;
            }
        }
        public bool Начат_возврат_кредита {
            get {
                // Three statuses count as "return started": the return itself, the sent
                // confirmation request and a partial return.
                return (
                        this.CreditOfferStatus == CreditOfferStatus.Начат_возврат_кредита ||
                        this.CreditOfferStatus == CreditOfferStatus.Отправлен_запрос_на_подтверждение_возврата_кредита ||
                        this.CreditOfferStatus == CreditOfferStatus.Кредит_возвращён_частично);
            }
        }
        public bool FileAddingAllowed {
            get {
                // The null test comes first, so a missing status yields false. Statuses outside
                // these six, such as Ожидание_кредита or wait_refund, also block adding files.
                return this.CreditOfferStatus != null &&
                       ( this.CreditOfferStatus == CreditOfferStatus.Запрошена_оферта ||
                        this.CreditOfferStatus == CreditOfferStatus.Оферта_акцептована ||
                        this.CreditOfferStatus == CreditOfferStatus.Кредит_получен ||
                        this.CreditOfferStatus == CreditOfferStatus.Кредит_возвращён_частично ||
                        this.CreditOfferStatus == CreditOfferStatus.Кредит_возвращён ||
                        this.CreditOfferStatus == CreditOfferStatus.Отправлен_запрос_на_подтверждение_возврата_кредита );
            }
        }
        public bool CanAddFileViaProtocol {
            get {
                // The && chain short-circuits, so CreditRequest is checked for null before OpenLot
                // is read through it.
                return this.CreditOfferStatus == CreditOfferStatus.Отправлен_запрос_на_подтверждение_возврата_кредита &&
                       this.CreditRequest != null &&
                       // Если выиграл не он, то никаких дополнительных действий с протоколом он совершать не должен
                        this.CreditRequest.OpenLot.GetLotStatus() == LotStatus.Победитель_заключил_контракт;
            }
        }
        /// <summary>
        /// Вернуть тело кредита
        /// </summary>
        protected void Вернуть_тело_кредита(
                                            string mess,
                                            Account account,
                                            Account creditOrgAccount )
        {
            // The body goes back to the credit organisation, which takes it off its account to the credit's requisites;
            // its billing operation is confirmed, so the return is executed and releases the credit held on the account.
            AccountTransaction withdrawal;
            // The whole CreditSum goes to creditOrgAccount using this offer's
            // CreditPaymentRequisites. The AccountTransactionInfo of the returned operation is
            // confirmed immediately, and CreditRequest must be non-null because its LotParticipant
            // is passed.
            account.Возврат_кредитных_средств_ко_и_снятие_с_виртуального_счета( this.CreditSum, mess, creditOrgAccount, this.CreditRequest.LotParticipant,
                                                                                 null, this.CreditPaymentRequisites, out withdrawal, this.CreditRequest ).AccountTransactionInfo.Confirm();
        }
        protected void Оплатить_комиссию_за_кредит(
                                                   string mess,
                                                   Account account,
                                                   Account creditOrgAccount )
        {
            // The full Commission amount is moved from the given account to the credit
            // organisation's account, and the resulting transfer is passed on to Исполнить.
            Исполнить( account.Перевод_на_другой_виртуальный_счет( this.Commission, mess, null, creditOrgAccount, null ) );
        }
        /// <summary>
        /// оплатить проценты за кредит
        /// </summary>
        public void Оплатить_проценты_за_кредит(
                                                string mess,
                                                decimal sum )
        {
            // The payer account type depends on who the credit's customer is: Организатор selects
            // Organizer, and anything else selects Customer. The amount is capped at
            // InterestOnCredit, so with an InterestOnCredit of 500 and a sum of 800 only 500 is
            // processed.
            var sumReduction = this.ProcessCreditFunds(
                                                       mess,
                                                       this.CreditRequest.Заказчик_по_кредиту == CreditCustomerType.Организатор ? AccountType.Organizer : AccountType.Customer,
                                                       Math.Min( this.InterestOnCredit, sum ),
                                                       ReductionType.Процент_за_кредит_перечислен,
                                                      AccountType.CreditOrganization,
                                                       ReductionType.Сумма_полученных_процентов );

            // Установим тип платежного поручения
            sumReduction.Spisanie.PaymentOrderType = Spisanie.PaymentOrderKind.ЧастьПроцента;
            // Save runs after the payment-order type is set on the Spisanie, so the stored record
            // carries the ЧастьПроцента kind.
            sumReduction.Spisanie.Save();

            // The protocol text reports sumReduction.Sum, the amount actually processed, which can
            // be less than the sum requested.
            this.RecieveCreditPercentProtocol( mess + "\nЧасть вернувшихся процентов " + sumReduction.Sum );
        }
        protected void Отправить_запрос_на_уточнение_процентов(
                                                            DateTime datetime )
        {
            // Both messages embed the date using the default DateTime formatting of the current
            // culture.
            this.CustomActionPublicInvoke<string>(
                                                  "OnCreditPercentsAssignmentRequested",
                                                  string.Format( "Оплата процентов Заказчиком запрошена {0}", datetime ),
                                                  string.Format( "Отправлен запрос на уточнение процентов. Дата по графиу: {0}.", datetime ) );
        }
        public void Отправить_запрос_на_подтверждение_возврата_кредита(
                                                                          string messageText )
        {
            // The refund confirmation request goes to the customer as an ask_credit_refund
            // notification carrying the given text.
            this.SendObjectToCustomer( NotificationType.ask_credit_refund, messageText );
        }
        /// <summary>
        /// Вернуть кредит поставщику (Кредитору).
        /// </summary>
        /// <param name="lot_part">Участник в лоте </param>
        /// <param name="account">Банковский счет из выписки для использования в сторнировании транзакций</param>
        /// <returns>Сообщение о завершении операции</returns>
        public string Вернуть_кредит(
                                     LotParticipant lot_part,
                                     Account account,
                                     string mess )
        {
            // Passing InterestOnCredit as the sum makes the cap in Оплатить_проценты_за_кредит a
            // no-op, so the full interest is processed first, before commission and body.
            this.Оплатить_проценты_за_кредит(
                                              string.Format( "{0}\nВозврат процентов.\nИтоговая сумма к возврату: {1:n}\n", mess, this.InterestOnCredit ),
                                              this.InterestOnCredit );
            // The organisation's main account is fetched and its type is set to CreditOrganization
            // before it receives the commission and the body.
            var creditOrgAccount = this.CreditOrganization.Accounts.GetMainAccount( false );
            creditOrgAccount.SetAccountType( AccountType.CreditOrganization );

            // Only the presence of a commission parameter is checked here. The amount actually
            // transferred is this offer's Commission property.
            if ( this.CreditOrganizationParameters.Commission.HasValue )
                this.Оплатить_комиссию_за_кредит(
                                                 string.Format( "{0}\nВозврат комиссии.\nИтоговая сумма к возврату: {1:n}\n", mess, this.Commission ),
                                                 account,
                                                 creditOrgAccount );

            // Оплатить_на_депониружемый_аккаунт is called with false to decide whether the body is
            // returned, and called again with true to build the message amount.
            if ( this.Оплатить_на_депониружемый_аккаунт( false ) != null ) {
                this.Вернуть_тело_кредита(
                                          string.Format( "Возврат окончательного взноса.\nИтоговая сумма к возврату: {0:n}\n", this.Оплатить_на_депониружемый_аккаунт( true ) ),
                                          account,
                                          creditOrgAccount );
            }

            // Начислить проценты при возврате займа
            decimal percentSum = Math.Floor( InterestCalculator.Сумма_оплаты_организатору( this.CreditRequest.OpenLot.LotTypeParameters.InterestRate, this.CreditRequest.OpenLot.LotTypeParameters.InterestDays, this.CreditRequest.Дата_рассмотрения, this.Дата_окончательного_взноса ( ).Value ) ); // выплата процентов за кредит Продавцу
            // The protocol starts with true only when GetReturnedSum(true) is greater than zero. A
            // null result compares as false, and then the organiser's percents are paid.
            if ( percentSum > 0 && percentSum != 0 && this.IsInterestPayable() ) {
                StartCreditRefundProtocol( this.GetReturnedSum( true ) > 0 );
                this.PayOrdererPercents( percentSum );
            }
            // With zero interest and no returned sum at all, the refund protocol is sent instead.
            if ( percentSum == 0 && !this.GetReturnedSum( false ).HasValue )
                this.SendRefundProtocol( mess + "\n" + "\nЗаем возвращается без процентов" );
            // With zero interest and a non-zero returned sum, only the participant is notified.
            // With zero interest and a returned sum of exactly 0, or with negative interest, none
            // of the three branches runs.
            if ( percentSum == 0 && this.GetReturnedSum( false ).HasValue && this.GetReturnedSum( false ).Value != 0 )
                this.NotifyParticipant( mess + "\n" + "\nЗаем возвращается без процентов" );
            // The same completion text is returned on every path that does not throw.
            return "Операция завершена";
        }
        /// <summary>
        /// Разблокировать средства акцепта оферты
        /// </summary>
        public void Разблокировать_средства_акцепт_оферты(
                                                          Account account,
                                                          Reduction reduction,
                                                          string mess,
                                                          string debug_info )
        {
            // Nothing is unblocked when UnblockSum is null or 0. Otherwise Unblock is tried with
            // true, and only if that fails is it retried with false.
            if ( reduction.UnblockSum.HasValue && reduction.UnblockSum.Value != 0
                && account.Unblock( reduction.UnblockSum.Value , true ) != Account.OperationResult.Success) {
                if ( account.Unblock( reduction.UnblockSum.Value , false ) != Account.OperationResult.Success) {
                    // When both attempts fail, TryUnblock is called only to obtain the exception
                    // for the log entry, which names the customer's INN and the sum. Execution
                    // then continues without throwing.
                    Exception ex = account.TryUnblock( reduction.UnblockSum.Value , true).Exception;
                    Log4U.log_send_kafka_custom_log_file( "Ошибка разблокирования средств лимита обеспечения Заказчику " +
                                                         this.CreditRequest.Customer.InnNumber + ". Сумма разблокировки " +
                                                         reduction.UnblockSum.Value , ex, "MoneyBlockUnblockError" );
                }
            }
            // Changes are committed whether or not the unblocking succeeded, and the debug info is
            // joined to the message with a dot.
            this.CommitChanges( ActionType.System, string.Format( "{0}.{1}", debug_info, mess ) );
        }
        /// <summary>
        /// Оплатить кредит когда деньги ушли заказчику
        /// Кредит заказчика оплачиваем сами
        /// Заказчик перечисляет Орг-ру только проценты
        /// </summary>
        public void Оплатить_кредит_когда_деньги_ушли_заказчику(
                           string messageText,
                           string debug_info,
                           Account account )
        {
            // The participant is notified before the changes are committed, and both use the
            // caller's texts.
            this.NotifyParticipant( messageText ); // Сообщаем участника
            this.CommitChanges( ActionType.System, string.Format( "{0}. Оплата кредита, когда деньги ушли заказчику.", debug_info ) );
        }
        /// <summary>
        /// Установить Статус
        /// </summary>
        public CreditOffer Сменить_статус(
                                  CreditOfferStatus status,
                                  string actionType,
                                  string comment )
        {
            // The status is set with notification to all agents, the two flags false and the last
            // argument null. The offer itself is returned, so calls can be chained.
            return this.SetStatus(
                                  status,
                                  actionType,
                                  comment,
                                  NotifyTargets.Всех_агентов,
                                  false,
                                  false,
                                  null );
        }
        public CreditProtocol GetCreditProtocol()
        {
            // Only a related protocol whose OrderStatus is FinishLotPart is accepted.
            CreditProtocol creditProtocol = this.GetRelated<CreditProtocol>( protocol => protocol.OrderStatus == OrderStatus.FinishLotPart );
            return creditProtocol ;
        }
        /// <summary>
        /// Проверка, было ли ранее принятое предложение по теме кредитования.
        /// </summary>
        /// <returns>TRUE, если предложение есть.</returns>
        public bool IsAnotherOfferAccepted()
        {
            // Every offer in the request's CreditOffers is checked, so if that list holds this
            // offer, its own accepted status also makes the result true.
            bool acceptedOffer = this.CreditRequest.CreditOffers.OfType<CreditOffer>().Any( offer => offer.CreditOfferStatus == CreditOfferStatus.Оферта_акцептована );
            return acceptedOffer ;
        }
        /// <summary>
        /// Перевести кредит в статус "ожидание возврата" при возврате кредита
        /// </summary>
        /// <param name="notification"></param>
        /// <param name="text"></param>
        public bool MarkCreditAsWaitingReturn(
                                              string notification,
                                              string text )
        {
            bool success = false;
            // Only offers that are accepted or waiting for the credit can move to wait_refund. In
            // any other status nothing changes and false is returned.
            if ( this.CreditOfferStatus == CreditOfferStatus.Оферта_акцептована || this.CreditOfferStatus == CreditOfferStatus.Ожидание_кредита ) {
                // A missing returned sum counts as 0. For example, a returned sum of 99999.50
                // against a CreditSum of 100000 gives -0.50, which falls within the tolerance of
                // 1.
                decimal valLeft = ( this.GetReturnedSum( true ) ?? 0 ) - this.CreditSum;
                if ( Math.Abs( valLeft ) <= 1 ) // объект оплачен
                {
                    // When the credit is paid within 1, the message states that the remaining sum
                    // is too small to continue, and the third argument is true.
                    success = this.SetStatusWithNotification( CreditOfferStatus.wait_refund, notification + ". " + this.CreditRequest.Number + ": " + GetReturnedSumText() + ". Оставшаяся сумма мала для продолжения работы. " + text, true, true );
                }
                else {
                    // Otherwise the same status is set with the plain message, and the third
                    // argument is false.
                    success = this.SetStatusWithNotification( CreditOfferStatus.wait_refund, notification + ". " + this.CreditRequest.Number + ": " + GetReturnedSumText() + ". " + text, false, true );
                }
            }
            return success;
        }
        /// <summary>
        /// This collection is static, so it is shared by all offers, and it can be assigned only
        /// inside this class.
        /// </summary>
        public static PathsCollection AllBaseAttributes {
            get;
            private set;
        }
        public int ID {
            get;
            set;
        }
        public CreditRequest CreditRequest {
            get;
            set;
        }
        public Participant CreditOrganization {
            get;
            set;
        }
        public DateTime? DateCreated {
            get;
            set;
        }
        /// <summary>
        /// CreditSum is the amount returned as the body and the target that
        /// MarkCreditAsWaitingReturn compares the returned sum against.
        /// </summary>
        public decimal CreditSum {
            get;
            set;
        }
        /// <summary>
        /// InitialDeposit is the base of every acceptance block and release amount above.
        /// </summary>
        public decimal InitialDeposit {
            get;
            set;
        }
        public decimal Commission {
            get;
            set;
        }
        /// <summary>
        /// InterestOnCredit caps each interest payment and is paid in full by Вернуть_кредит.
        /// </summary>
        public decimal InterestOnCredit {
            get;
            set;
        }
        public string URL {
            get;
            set;
        }
        public string CreditContract {
            get;
            set;
        }
        public DateTime? CreditContractDate {
            get;
            set;
        }
        public byte[] Signature {
            get;
            set;
        }
        public byte[] ParticipantSignature {
            get;
            set;
        }
        /// <summary>
        /// CreditOfferStatus drives every flag property and decides which transitions
        /// MarkCreditAsWaitingReturn allows.
        /// </summary>
        public CreditOfferStatus CreditOfferStatus {
            get;
            set;
        }
        /// <summary>
        /// The child collections can be replaced only inside the class. Files added to
        /// CreditOfferFiles are found by Безотзывная_заявка according to their type.
        /// </summary>
        public ChildList CreditOfferFiles {
            get;
            private set;
        }
        public ChildList InterestRequests {
            get;
            private set;
        }
        public ChildList Actions {
            get;
            private set;
        }
        /// <summary>
        /// These requisites are passed when the credit body is returned.
        /// </summary>
        public PaymentRequisites CreditPaymentRequisites {
            get;
            set;
        }
        public PaymentRequisites InterestPaymentRequisites {
            get;
            set;
        }
        public MutualFund MutualFund {
            get;
            set;
        }
        /// <summary>
        /// Only the presence of Commission on these parameters decides whether a commission is
        /// charged.
        /// </summary>
        public CreditOrganizationParameters CreditOrganizationParameters {
            get;
            set;
        }
        public DateTime? CreditReturnDate {
            get;
            set;
        }
    }
}
