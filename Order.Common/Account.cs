/*
 * Models a participant's account as an ORM-backed object. Every property keeps its value in the
 * base object under a string key through Get and Set, and the static PathsCollection properties
 * list which account, participant and Etp fields a query should load for each use. Money
 * operations look up a transaction type and state by key and hand them, with this account, to
 * TradeContext.AddTransaction. The blocking operations first check SumWithCreditLimit, which is
 * built from the stored CreditLimit, Sum and BlockedSum. GetAccountBalance recomputes those stored
 * totals from done transactions; Обновить_статус_счета writes them back, while
 * CreateAccountValidation only sets them beside the stored ones. BeforeSave gives a new account
 * its dates and number, may copy an Etp from another of the participant's accounts, and throws
 * when the account still has no Etp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.Xml;
using ORM.Engine;
using System.Text.RegularExpressions;

namespace Order.Common {
    [Serializable]
    public partial class Account: BaseObject {
        /// <summary>
        /// Account fields with participant ID, INN and name grouped under Participant; the Etp is
        /// loaded only as a reference.
        /// </summary>
        public static PathsCollection AllBaseAttributes {
            get {
                // Each read builds a fresh PathsCollection, so a caller may add to the returned
                // set without changing what the next caller gets; the same holds for every
                // path-set property below.
                var allProps = new PathsCollection();
                allProps.Add(AccountPaths.ID);
                allProps.Add(AccountPaths.Number);
                allProps.Add(AccountPaths.BankAccount);
                allProps.Add(AccountPaths.Participant);
                // The three participant paths sit between BeginGroup and EndGroup right after
                // AccountPaths.Participant, which is how they are grouped under Participant; keep
                // that adjacency when adding paths.
                allProps.BeginGroup();
                allProps.Add(ParticipantPaths.ID);
                allProps.Add(ParticipantPaths.INN);
                allProps.Add(ParticipantPaths.Name);
                allProps.EndGroup();
                allProps.Add(AccountPaths.Disable);
                allProps.Add(AccountPaths.Comment);
                allProps.Add(AccountPaths.CreationDate);
                allProps.Add(AccountPaths.LastActionTime);
                allProps.Add(AccountPaths.Signature);
                // This is the only path set here that includes UseCreditMoney, CreditLimit and
                // CloseCreditLimit.
                allProps.Add(AccountPaths.UseCreditMoney);
                allProps.Add(AccountPaths.Etp);
                allProps.Add(AccountPaths.CreditLimit);
                allProps.Add(AccountPaths.CloseCreditLimit);
                
                return allProps;
            }
        }


        /// <summary>
        /// Like every stored property below, the getter and setter go through the base Get and Set
        /// with the same string key; renaming the key in only one of them would make reads and
        /// writes refer to different values.
        /// </summary>
        public int ID
        {
            get
            {
                return Get<int>("ID");
            }
            set
            {
                Set("ID", value);
            }

        }
        public string Number
        {
            get
            {
                return Get<string>("Number");
            }
            set
            {
                Set("Number", value);
            }
        }

        public string BankAccount
        {
            get
            {
                return Get<string>("BankAccount");
            }
            set
            {
                Set("BankAccount", value);
            }
        }
        
        /// <summary>
        /// The owning participant; BeforeSave uses its IsFiz flag for the number prefix, and
        /// GetAccountBalance matches accounts and transactions on it and reads its OldID.
        /// </summary>
        public Participant Participant {
            get
            {
                return Get<Participant>("Participant");
            }
            set
            {
                Set("Participant", value);
            }
        }

        public bool Disable
        {
            get
            {
                return Get<bool>("Disable");
            }
            set
            {
                Set("Disable", value);
            }
        }

        public string Comment
        {
            get
            {
                return Get<string>("Comment");
            }
            set
            {
                Set("Comment", value);
            }
        }

        /// <summary>
        /// BeforeSave sets this once for a new account, equal to LastActionTime at that moment, and
        /// passes it to the per-date numbering call.
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                return Get<DateTime>("CreationDate");
            }
            set
            {
                Set("CreationDate", value);
            }
        }

        /// <summary>
        /// BeforeSave stamps this with DateTime.Now, local machine time, and does so only for a new
        /// account.
        /// </summary>
        public DateTime LastActionTime
        {
            get
            {
                return Get<DateTime>("LastActionTime");
            }
            set
            {
                Set("LastActionTime", value);
            }
        }

        /// <summary>
        /// Raw bytes; loaded by AllBaseAttributes, AttributesWithEtp and
        /// AllAttributesWithEtpForDestinationAccount, but not by AllAttributes.
        /// </summary>
        public byte[] Signature
        {
            get
            {
                return Get<byte[]>("Signature");
            }
            set
            {
                Set("Signature", value);
            }
        }

        /// <summary>
        /// Read-only: the related list has no setter, so it cannot be replaced through this
        /// property. AccountTransactions and DestinationAccountTransactions are read with
        /// Get&lt;ChildList&gt;, while AccountFiles, History and Notifications use GetChildList.
        /// </summary>
        public ChildList AccountTransactions { get
            {
                return Get<ChildList>("AccountTransactions");
            }
        }

        public ChildList DestinationAccountTransactions
        {
            get
            {
                return Get<ChildList>("DestinationAccountTransactions");
            }
        }

        public ChildList AccountFiles {
            get
            {
                return GetChildList("AccountFiles");
            }
        }
        
        public ChildList History
        {
            get
            {
                return GetChildList("History");
            }
        }
        
        public ChildList Notifications {
            get
            {
                return GetChildList("Notifications");
            }
        }

        public ChildList AccountValidations
        {
            get
            {
                return Get<ChildList>("AccountValidations");
            }
        }

        public bool UseCreditMoney
        {
            get
            {
                return Get<bool>("UseCreditMoney");
            }
            set
            {
                Set("UseCreditMoney", value);
            }
        }

        /// <summary>
        /// Reference that BeforeSave may fill from another account of the same participant; both
        /// NumberWithEtp and the number prefix take its Code.
        /// </summary>
        public Etp Etp
        {
            get
            {
                return Get<Etp>("Etp");
            }
            set
            {
                Set("Etp", value);
            }
        }

        /// <summary>
        /// Установка_кредитного_лимита replaces this value rather than adding to it, and
        /// SumWithCreditLimit adds it to the balance, so a larger limit lets larger amounts be
        /// blocked. It is copied into each AccountValidation, but GetAccountBalance never
        /// recomputes it.
        /// </summary>
        public decimal CreditLimit
        {
            get
            {
                return Get<decimal>("CreditLimit");
            }
            set
            {
                Set("CreditLimit", value);
            }
        }

        public bool CloseCreditLimit
        {
            get
            {
                return Get<bool>("CloseCreditLimit");
            }
            set
            {
                Set("CloseCreditLimit", value);
            }
        }

        /// <summary>
        /// GetAccountBalance counts only accounts with IsDeleted false, and only destination
        /// accounts with IsDeleted false. Marking an account deleted therefore drops its
        /// transactions from the participant's recomputed balance.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return Get<bool>("IsDeleted");
            }
            set
            {
                Set("IsDeleted", value);
            }
        }


        /// <summary>
        /// It is read only through NDS and never assigned, so NDS stays 0.18 for the life of the
        /// process.
        /// </summary>
        private static decimal _defaultNDS = 0.18M;
        public static decimal NDS
        {
            get
            {
                return _defaultNDS;
            }
        }

        /// <summary>
        /// Inclusive lower bound used by CalculatePaymentForBelorussianSupplier; together with
        /// MaxRefundPayment_bel it forms the range 1.2 to 9.99.
        /// </summary>
        public static decimal MinRefundPayment_bel
        {
            get { return 1.2M; }
        }

        public static decimal MaxRefundPayment_bel
        {
            get { return 9.99M; }
        }

        /// <summary>
        /// Nets the refund of NDS and keeps it only inside the allowed range. For example, 5.90 /
        /// 1.18 = 5.00 is kept, while 1.18 / 1.18 = 1.00 is below 1.2 and becomes 0.
        /// </summary>
        public static decimal CalculatePaymentForBelorussianSupplier(decimal refundSum)
        {
            // Decimal division keeps full precision with no rounding to cents: 2.00 / 1.18 gives
            // about 1.6949, which is in range and returned as is.
            var result = refundSum/(1 + NDS);

            // Both bounds are inclusive: exactly 1.2 or 9.99 after division is kept.
            if (result < MinRefundPayment_bel || result > MaxRefundPayment_bel)
            {
                // An out-of-range result becomes zero rather than the nearest bound: 11.80 / 1.18
                // = 10.00 is above 9.99 and yields 0, not 9.99. A zero or negative refundSum also
                // ends here, since its result is below 1.2.
                result = 0;
            }

            return result;
        }

        public decimal GetWithdrawalTaxForForeignSupplier(decimal sum)
        {
            return sum;
        }

        /// <summary>
        /// Stored balance; Обновить_статус_счета overwrites it from GetAccountBalance, and
        /// SumWithCreditLimit and CreateAccountValidation read it.
        /// </summary>
        public decimal Sum
        {
            get
            {
                return Get<decimal>("Sum");
            }
            set
            {
                Set("Sum", value);
            }
        }

        /// <summary>
        /// Funds available for new blocking: credit limit plus balance minus what is already
        /// blocked. For example, limit 1000, Sum 500 and BlockedSum 300 give 1200.
        /// </summary>
        public decimal SumWithCreditLimit
        {
            get
            {
                // Reads the stored fields rather than a fresh recomputation, and the result can go
                // negative: limit 0, Sum 100 and BlockedSum 150 give -50, so every positive block
                // is then refused.
                return CreditLimit + Sum - BlockedSum;
            }
        }

        /// <summary>
        /// Stored total held by blocks; SumWithCreditLimit subtracts it, so it must be current
        /// before a blocking call checks funds.
        /// </summary>
        public decimal BlockedSum
        {
            get
            {
                return Get<decimal>("BlockedSum");
            }
            set
            {
                Set("BlockedSum", value);
            }
        }

        /// <summary>
        /// In the ordinary case GetAccountBalance builds this only from the operator's
        /// transactions, not from the account's own.
        /// </summary>
        public decimal WaitingPaySum {
            get
            {
                return Get<decimal>("WaitingPaySum");
            }
            set
            {
                Set("WaitingPaySum", value);
            }
        }

        /// <summary>
        /// Обновить_статус_счета refreshes it along with Sum and BlockedSum.
        /// </summary>
        public decimal WithdrawalSum
        {
            get
            {
                return Get<decimal>("WithdrawalSum");
            }
            set
            {
                Set("WithdrawalSum", value);
            }
        }

        /// <summary>
        /// For example, Etp.Code "K" and Number "7" give "K!7", while a null Etp gives "7".
        /// </summary>
        public string NumberWithEtp
        {
            get
            {
                // The platform code and "!" come before the number only when Etp is loaded;
                // otherwise the plain number is returned.
                return (this.Etp != null ? (this.Etp.Code + "!"):"") + this.Number;
            }
        }

        private static Regex _numberWithoutEtpRegex;
        private static Regex _numberRegex;
        
        /// <summary>
        /// Same as the base set but with Etp details grouped in, and without the balance and credit
        /// fields.
        /// </summary>
        public static PathsCollection AttributesWithEtp
        {
            get
            {
                // Built fresh on each read like the other sets; it omits BankAccount, which
                // AllAttributes includes.
                var allProps = new PathsCollection();
                allProps.Add(AccountPaths.ID);
                allProps.Add(AccountPaths.Number);
                allProps.Add(AccountPaths.Participant);
                allProps.BeginGroup();
                allProps.Add(ParticipantPaths.ID);
                allProps.Add(ParticipantPaths.INN);
                allProps.Add(ParticipantPaths.Name);
                allProps.EndGroup();
                allProps.Add(AccountPaths.Etp);
                allProps.BeginGroup();
                allProps.Add(EtpPaths.ID);
                allProps.Add(EtpPaths.Code);
                allProps.Add(EtpPaths.Name);
                allProps.Add(EtpPaths.IsConfirmed);
                allProps.Add(EtpPaths.IsEnabled);
                allProps.EndGroup();
                allProps.Add(AccountPaths.Disable);
                allProps.Add(AccountPaths.Comment);
                allProps.Add(AccountPaths.CreationDate);
                allProps.Add(AccountPaths.LastActionTime);
                allProps.Add(AccountPaths.Signature);

                return allProps;
            }
        }

        /// <summary>
        /// The smallest Etp-aware set: number, Etp ID and Code, and participant ID and OldID. OldID
        /// is the value GetAccountBalance compares with the settings to choose its aggregate
        /// queries.
        /// </summary>
        public static PathsCollection WithdrawalTaxPaths {
            get
            {
                var allProps = new PathsCollection();
                allProps.Add(AccountPaths.ID);
                allProps.Add(AccountPaths.Number);
                allProps.Add(AccountPaths.Etp);
                allProps.BeginGroup();
                allProps.Add(EtpPaths.ID);
                allProps.Add(EtpPaths.Code);
                allProps.EndGroup();
                allProps.Add(AccountPaths.Participant);
                allProps.BeginGroup();
                allProps.Add(ParticipantPaths.ID);
                allProps.Add(ParticipantPaths.OldID);
                allProps.EndGroup();

                return allProps;
            }
        }

        /// <summary>
        /// Differs from WithdrawalTaxPaths only by adding the participant's Name.
        /// </summary>
        public static PathsCollection WithdrawalTransactionForForeignSupplierPaths {
            get
            {
                var allProps = new PathsCollection();
                allProps.Add(AccountPaths.ID);
                allProps.Add(AccountPaths.Number);
                allProps.Add(AccountPaths.Etp);
                allProps.BeginGroup();
                allProps.Add(EtpPaths.ID);
                allProps.Add(EtpPaths.Code);
                allProps.EndGroup();
                allProps.Add(AccountPaths.Participant);
                allProps.BeginGroup();
                allProps.Add(ParticipantPaths.ID);
                allProps.Add(ParticipantPaths.OldID);
                allProps.Add(ParticipantPaths.Name);
                allProps.EndGroup();

                return allProps;
            }
        }

        /// <summary>
        /// Same as AttributesWithEtp plus the platform's ESIA flag, for loading a transfer's
        /// destination account.
        /// </summary>
        public static PathsCollection AllAttributesWithEtpForDestinationAccount
        {
            get
            {
                var allProps = new PathsCollection();
                allProps.Add(AccountPaths.ID);
                allProps.Add(AccountPaths.Number);
                allProps.Add(AccountPaths.Participant);
                allProps.BeginGroup();
                allProps.Add(ParticipantPaths.ID);
                allProps.Add(ParticipantPaths.INN);
                allProps.Add(ParticipantPaths.Name);
                allProps.EndGroup();
                allProps.Add(AccountPaths.Etp);
                allProps.BeginGroup();
                allProps.Add(EtpPaths.ID);
                allProps.Add(EtpPaths.Code);
                allProps.Add(EtpPaths.Name);
                allProps.Add(EtpPaths.IsConfirmed);
                allProps.Add(EtpPaths.IsEnabled);
                allProps.Add(EtpPaths.IsESIAValidated);
                allProps.EndGroup();
                allProps.Add(AccountPaths.Disable);
                allProps.Add(AccountPaths.Comment);
                allProps.Add(AccountPaths.CreationDate);
                allProps.Add(AccountPaths.LastActionTime);
                allProps.Add(AccountPaths.Signature);
                
                return allProps;
            }
        }

        /// <summary>
        /// Participant is added twice; the second entry has no group after it.
        /// </summary>
        public static PathsCollection AllTradeAttributes
        {
            get
            {
                var allProps = new PathsCollection();
                allProps.Add(AccountPaths.ID);
                allProps.Add(AccountPaths.Number);
                allProps.Add(AccountPaths.Disable);
                allProps.Add(AccountPaths.BankAccount);
                allProps.Add(AccountPaths.Participant);
                allProps.BeginGroup();
                allProps.Add(ParticipantPaths.ID);
                // Participant Code is loaded here and in AllAttributes, but in none of the other
                // sets.
                allProps.Add(ParticipantPaths.Code);
                allProps.Add(ParticipantPaths.INN);
                allProps.Add(ParticipantPaths.Name);
                allProps.EndGroup();

                allProps.Add(AccountPaths.Participant);
                // This Etp group holds only ID and Code, which covers what NumberWithEtp reads.
                allProps.Add(AccountPaths.Etp);
                allProps.BeginGroup();
                allProps.Add(EtpPaths.ID);
                allProps.Add(EtpPaths.Code);
                allProps.EndGroup();


                return allProps;
            }
        }

        /// <summary>
        /// For a new account, stamps both dates with one clock reading and builds the number from
        /// an optional platform code, a person or company prefix, and the next per-date sequence.
        /// </summary>
        protected override void BeforeSave()
        {
            // Runs on every save, but only a new object is touched; an existing account keeps its
            // dates, number and Etp.
            if (IsNew)
            {
                this.LastActionTime = DateTime.Now;
                this.CreationDate = this.LastActionTime;
                
                // The prefix is recomputed at the start of each pass, so a repeated pass starts
                // from the bare prefix and adds the Etp code only once.
                string num_prefix = "";
                bool is_num_valid = false;

                // The loop repeats only when is_num_valid ends true, which happens only when an
                // Etp was just copied from another account. The next pass then takes the Etp
                // branch, leaves is_num_valid false and requests a number again, so at most two
                // passes run.
                do
                {
                    is_num_valid = false;
                    // A null participant is treated like a natural person for the prefix.
                    num_prefix = this.Participant == null || this.Participant.IsFiz?"ФИЗ/ДГ/ОФ/":"ЮР/ДГ/ОФ/";

                    if (this.Etp != null)
                    {
                        // For example, Etp.Code "K" with a participant whose IsFiz is false gives
                        // "K!ЮР/ДГ/ОФ/"; the number is that prefix followed by the sequence value.
                        num_prefix = this.Etp.Code + "!" + num_prefix;
                    }
                    else 
                    {
                        // With neither an Etp nor a participant there is no account to copy from;
                        // a number is still assigned below, and the exception after the loop
                        // follows.
                        if (this.Participant == null) is_num_valid = false;
                        else 
                        {
                            // With no Etp set, the platform is taken from the first of the
                            // participant's accounts that has one, so a new account inherits that
                            // platform.
                            var accListForNumGen = TradeContext.Accounts.Find(AccountPaths.Participant == this.Participant, AccountPaths.All);
                            // Find already filters by participant; the predicate also requires a
                            // loaded Etp and a matching participant ID. The same predicate in
                            // First below finds a match because Any has just found one.
                            if (System.Linq.Enumerable.Any(accListForNumGen, x => x.Etp != null && x.Participant != null && x.Participant.ID == this.Participant.ID)) 
                            {
                                // This is the only place the flag becomes true, which makes the
                                // loop run once more with the copied Etp.
                                is_num_valid = true;
                                // Which account supplies the Etp depends on the order Find
                                // returns, and nothing here sets that order.
                                this.Etp = System.Linq.Enumerable.First(accListForNumGen, x => x.Etp != null && x.Participant != null && x.Participant.ID == this.Participant.ID).Etp;
                                num_prefix = this.Etp.Code + "!" + num_prefix;
                            }
                            else 
                            {
                                // Etp stays null, so the exception after the loop is raised.
                                is_num_valid = false;
                            }
                        }
                    }
                    
                    if (this.Etp == null) is_num_valid = false;
                    
                    // The sequence is requested for the participant and the creation date, so
                    // numbering depends on CreationDate being set above first.
                    this.Number = num_prefix + TradeContext.Accounts.GetNextAccountNumberForDate(this.Participant, this.CreationDate);
                } while (is_num_valid);
                
                // Saving a new account without a platform always fails here, after the number has
                // already been assigned.
                if (this.Etp == null) throw new Exception("Для счета с организацией " + Participant?.Name + $"{(this.Participant != null && this.Participant.IsFiz ? " (ИП)" : "")}" +
                        " не задан оператор электронной площадки. Задайте атрибут Etp");
            }
        }

        public static PathsCollection AllAttributes
        {
            get
            {
                var allProps = new PathsCollection();
                allProps.Add(AccountPaths.ID);
                allProps.Add(AccountPaths.Number);
                allProps.Add(AccountPaths.Participant);
                allProps.BeginGroup();
                allProps.Add(ParticipantPaths.ID);
                allProps.Add(ParticipantPaths.Code);
                allProps.Add(ParticipantPaths.INN);
                allProps.Add(ParticipantPaths.Name);
                allProps.EndGroup();
                allProps.Add(AccountPaths.BankAccount);
                allProps.Add(AccountPaths.Etp);
                allProps.BeginGroup();
                allProps.Add(EtpPaths.ID);
                allProps.Add(EtpPaths.Code);
                allProps.Add(EtpPaths.Name);
                allProps.Add(EtpPaths.IsConfirmed);
                allProps.Add(EtpPaths.IsEnabled);
                allProps.EndGroup();
                allProps.Add(AccountPaths.Disable);
                allProps.Add(AccountPaths.Comment);
                allProps.Add(AccountPaths.CreationDate);
                allProps.Add(AccountPaths.LastActionTime);
                return allProps;
            }
        }

        /// <summary>
        /// All four AddAction overloads end in the last one, with comment defaulting to null and
        /// direct_save to false.
        /// </summary>
        public void AddAction(string actionType)
        {
            this.AddAction(actionType, null);
        }

        public void AddAction(string actionType, bool direct_save)
        {
            this.AddAction(actionType, null, direct_save);
        }

        public void AddAction(string actionType, string comment)
        {
            this.AddAction(actionType, comment, false);
        }

        public void AddAction(string actionType, string comment, bool direct_save)
        {
            // Records a history entry for this object through TradeContext, passing direct_save on
            // unchanged.
            TradeContext.AddObjectHistory(this, actionType, comment, direct_save);
        }
        // Добавление транзакции
        public AccountTransaction AddTransaction(AccountTransactionType type, AccountTransactionState state, LotParticipant lot_part,
            Reduction reduction, decimal sum, string comment, CreditRequest creditRequest = null, AccountTransactionInfo transactionInfo = null)
        {
            // Passes this account as the source, no file, and true in the flag slot that the third
            // overload fills from no_save.
            var trans = TradeContext.AddTransaction(type, state, lot_part, reduction, this, sum, null, true, comment, creditRequest, transactionInfo);
            return trans;
        }

        public AccountTransaction AddTransaction(AccountTransactionType type, AccountTransactionState state, LotParticipant lot_part,
            Reduction reduction, decimal sum, string comment, Account destinationAccount, CreditRequest creditRequest = null, AccountTransactionInfo transactionInfo = null)
        {
            // Same as above, but the destination account is placed before the optional credit
            // request and info.
            var trans = TradeContext.AddTransaction(type, state, lot_part, reduction, this, sum, null, true, comment, destinationAccount, creditRequest, transactionInfo);
            return trans;
        }

        //Добавление документа и транзакции
        public AccountTransaction AddTransaction(AccountTransactionType type, AccountTransactionState state, 
            LotParticipant lot_part, Reduction reduction, decimal sum, string comment, DocumentFile file, bool no_save,
            Account destinationAccount = null, PaymentRequisites requisites = null, CreditRequest creditRequest = null,
            AccountTransaction parentTransaction = null, AccountTransactionInfo transactionInfo = null)
        {
            // The only overload that lets the caller pass a file, choose no_save, and attach
            // requisites or a parent transaction.
            var trans = TradeContext.AddTransaction(type, state, lot_part, reduction, this, sum, file, no_save, comment,
                destinationAccount, requisites, creditRequest, parentTransaction, transactionInfo);
            return trans;
        }

        //Зачисление участником суммы на виртуальный счет
        public AccountTransaction Зачисление_участником_суммы_на_виртуальный_счет(decimal sum, string document_number, string comment)
        {
            // Forwards this account with null as the second argument; the longer overload below
            // also passes a comment hash and an optional date.
            var trans = TradeContext.Зачисление_участником_суммы_на_виртуальный_счет(this, null, sum, document_number, comment);
            return trans;
        }

        public AccountTransaction Зачисление_участником_суммы_на_виртуальный_счет(decimal sum, string document_number, string comment,
            string commentHash, DateTime? date, CreditRequest creditRequest = null)
        {
            var trans = TradeContext.Зачисление_участником_суммы_на_виртуальный_счет(this, null, sum, document_number, comment, commentHash, date, creditRequest);
            return trans;
        }

        // Списание участником суммы с виртуального счета
        public AccountTransaction Снятие_участником_суммы_с_виртуального_счета(decimal sum, string comment, DocumentFile file, PaymentRequisites requisites = null, AccountTransaction parentTransaction = null)
        {
            // The type and state are looked up by key on every call; the as cast gives null if the
            // found object is not of the expected type, and that null is passed on. The operations
            // below follow the same pattern.
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey("Снятие_средств") as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Создан") as AccountTransactionState;
            // Named arguments skip the optional parameters between comment and requisites, so
            // those keep their defaults.
            var trans = TradeContext.AddTransaction(type, state, null, null, this, sum, file, true, comment, requisites: requisites, parentTransaction: parentTransaction);
            return trans;
        }

        // Перевод денег между виртуальными счетами
        public AccountTransaction Перевод_на_другой_виртуальный_счет(decimal sum, string comment, DocumentFile file, Account destinationAccount, AccountTransactionInfo transactionInfo)
        {
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey("Перевод_средств_на_другой_счет") as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Создан") as AccountTransactionState;
            // Unlike the variant below, this one passes true in the flag slot and forwards
            // transactionInfo.
            var trans = TradeContext.AddTransaction(type, state, null, null, this, sum, file, true, comment, destinationAccount, transactionInfo: transactionInfo);
            return trans;
        }

        // Перевод денег между виртуальными счетами
        public AccountTransaction Перевод_на_другой_виртуальный_счет_без_сохранения(decimal sum, string comment, DocumentFile file, Account destinationAccount)
        {
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey("Перевод_средств_на_другой_счет") as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Создан") as AccountTransactionState;
            // Uses the same type and state as above, but passes false in the flag slot and no
            // transaction info.
            var trans = TradeContext.AddTransaction(type, state, null, null, this, sum, file, false, comment, destinationAccount);
            return trans;
        }

        // Установка_кредитного_лимита
        public AccountTransaction Установка_кредитного_лимита(decimal sum, string comment)
        {
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey("Установка_кредитного_лимита") as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Исполнен") as AccountTransactionState;
            // The limit is replaced before the transaction is recorded: a limit of 1000 followed
            // by a call with 300 leaves 300, not 1300.
            this.CreditLimit = sum;
            // The transaction is created with state key "Исполнен" rather than "Создан", so it is
            // recorded in that state at once.
            var trans = TradeContext.AddTransaction(type, state, null, null, this, sum, null, true, comment);
            return trans;
        }

        // Блокирование средств на виртуальном счете
        public AccountTransaction Блокирование_средств_на_виртуальном_счете(Reduction reduction, decimal sum, string comment, LotParticipant lotPart = null)
        {
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey("Блокирование_средств") as AccountTransactionType;
            // The block opens with state key "Открыта", while the matching release in
            // Снятие_блокировки_средств_на_виртуальном_счете uses "Закрыта".
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Открыта") as AccountTransactionState;

            // Blocking is refused when the amount exceeds available funds including credit; an
            // amount equal to them is allowed.
            if (decimal.Compare(this.SumWithCreditLimit, sum) < 0)
                throw new Exception("Недостаточно средств!");
            // Worked case: CreditLimit 0, Sum 100 and BlockedSum 40 give 60 available, so a block
            // of 60 passes and 60.01 throws before any transaction is added.
            return TradeContext.AddTransaction(type, state, lotPart, reduction, this, sum, null, true, comment);
        }

        // Снятие блокировки средств на виртуальном счете
        public AccountTransaction Снятие_блокировки_средств_на_виртуальном_счете(Reduction reduction, decimal sum, string comment, CreditRequest creditRequest = null, AccountTransactionInfo transactionInfo = null, LotParticipant lotPart = null)
        {
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey("Снятие_блокировки_средств") as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Закрыта") as AccountTransactionState;
            // A release makes no availability check; reduction, lot participant, credit request
            // and info are passed through as given.
            return TradeContext.AddTransaction(type, state, lotPart, reduction, this, sum, null, true, comment, creditRequest:creditRequest, transactionInfo:transactionInfo);
        }

        // Блокирование суммы на 30 дней
        public AccountTransaction Блокирование_суммы_на_30_дней(Reduction reduction, decimal sum, string comment)
        {
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey("Блокирование_суммы_на_30_дней") as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Открыта") as AccountTransactionState;
            // Same availability check as ordinary blocking, using the credit limit as well.
            if (decimal.Compare(this.SumWithCreditLimit, sum) < 0) throw new Exception("Недостаточно средств!");
            // Unlike ordinary blocking, no lot participant is attached; null is passed in its
            // place.
            return TradeContext.AddTransaction(type, state, null, reduction, this, sum, null, true, comment);
        }

        // Перевод денег между счетами
        public AccountTransaction Перевод_денег_между_счетами_c_блокировкой(decimal sum, string comment, Account destinationAccount, LotParticipant lotParticipant, CreditRequest creditRequest = null)
        {
            // The type key is the string form of a fixed ID from AccountTransactionTypes rather
            // than a literal key.
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey(AccountTransactionTypes.ПеревестиДляОплатыУслуг.ID.ToString()) as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Исполнен") as AccountTransactionState;
            // The sum is blocked here and sent from the block at once; it arrives blocked on the destination account,
            // where its return (Возврат_кредитных_средств_ко_и_снятие_с_виртуального_счета) releases it.
            this.Блокирование_средств_на_виртуальном_счете(null, sum, comment, lotParticipant);
            var trans = this.AddTransaction(type, state, lotParticipant, null, sum, comment, destinationAccount, creditRequest);
            // This call runs the funds check on the destination account, so the destination's own
            // SumWithCreditLimit must also cover sum. That check comes after the source block and
            // the transfer have been added.
            destinationAccount.Блокирование_средств_на_виртуальном_счете(null, sum, comment, lotParticipant);
            return trans;
        }

        // Возврат кредитных средств КО и снятие 
        public AccountTransaction Возврат_кредитных_средств_ко_и_снятие_с_виртуального_счета(decimal sum, string comment, Account destinationAccount, LotParticipant lotParticipant,
            DocumentFile withdrawDoc, PaymentRequisites bankRequisites, out AccountTransaction withdrawTrans, CreditRequest creditRequest = null)
        {
            var withdrawTransType = TradeContext.AccountTransactionTypes.GetObjectByKey("Снятие_средств") as AccountTransactionType;
            var withdrawTransState = TradeContext.AccountTransactionStates.GetObjectByKey("Исполнен") as AccountTransactionState;
            // The withdrawal is booked on the destination account, already executed, and handed
            // back through the out parameter. The returned credit-return transaction then refers
            // to it through its info.
            var withdrawTrans1 = withdrawTrans = TradeContext.AddTransaction(withdrawTransType, withdrawTransState, null, null, destinationAccount, sum, withdrawDoc, true, comment, requisites: bankRequisites, creditRequest: creditRequest);

            // The type key again comes from a fixed ID, here the credit-return entry, and the
            // state is "Создан".
            var transType = TradeContext.AccountTransactionTypes.GetObjectByKey(AccountTransactionTypes.ВернутьКредитныеСредстваДляОплатыУслуг.ID.ToString()) as AccountTransactionType;
            var transState = TradeContext.AccountTransactionStates.GetObjectByKey("Создан") as AccountTransactionState;
            // The return is a billing operation with the withdrawal: confirmed it is executed, rolled back both are cancelled.
            var operation = new AccountTransactionInfo(withdrawTrans1) { BusinessOperation = BusinessOperation.Перевод_на_чужой_виртуальный_счет, CreationDate = DateTime.Now };
            // This account is the source and destinationAccount the target of the returned
            // transaction, while the withdrawal above was booked on destinationAccount.
            return this.AddTransaction(transType, transState, lotParticipant, null, sum, comment, destinationAccount, creditRequest, operation);
        }
        
        // Передвжение средств на другой счет с блокировкой(Денежные средства отозваны со счета оператора Расчетной организацией)
        public AccountTransaction Денежные_средства_отозваны_со_счета_оператора_Расчетной_организацией(decimal sum, string comment, DocumentFile file)
        {
            // Records a single transaction on this account with state "Исполнен", with the given
            // file attached.
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey(AccountTransactionTypes.ВернутьНаСчетУчастникаБликоируемыйСрздтсВВойсеКПеречислениюЗакзчку.ID.ToString()) as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Исполнен") as AccountTransactionState;
            return TradeContext.AddTransaction(type, state, null, null, this, sum, file, true, comment);
        }

        // Снятие участником суммы с физического счета
        public AccountTransaction Снятие_участником_суммы_с_физического_счета(decimal sum, string comment,
                            Reduction reduction, DocumentFile file)
        {
            AccountTransactionType type =
                TradeContext.AccountTransactionTypes.GetObjectByKey(
                    AccountTransactionTypes.СнятиеСРасчетногоСчетаПоЗаявке.ID.ToString()) as AccountTransactionType;
            AccountTransactionState state =
                TradeContext.AccountTransactionStates.GetObjectByKey("Исполнен") as AccountTransactionState;
            AccountTransaction trans;
            // Both branches pass the same values, since a null reduction is passed as null either
            // way.
            if (reduction == null)
            {
                trans = TradeContext.AddTransaction(type, state, null, null, this, sum, file, true, comment);
            }
            else
            {
                trans = TradeContext.AddTransaction(type, state, null, reduction, this, sum, file, true, comment);
            }
            return trans;
        }

        // Перевод средств на счет заказчика
        public AccountTransaction Перевод_средств_на_счет_заказчика(Reduction reduction, decimal sum, string comment)
        {
            // Recorded as "Создан" with the reduction attached and no file.
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey(AccountTransactionTypes.ПеревестиЗаказчикуСвоиСредства.ID.ToString()) as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Создан") as AccountTransactionState;
            return TradeContext.AddTransaction(type, state, null, reduction, this, sum, null, true, comment);
        }

        // Перевод средств на счет оплаты услуг
        public AccountTransaction Перевод_средств_на_счет_оплаты_услуг(Reduction reduction, decimal sum, string comment,
            AccountTransactionInfo transactionInfo = null)
        {
            // Uses the same type as Перевод_денег_между_счетами_c_блокировкой, here without a
            // destination account or a funds check.
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey(AccountTransactionTypes.ПеревестиДляОплатыУслуг.ID.ToString()) as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Создан") as AccountTransactionState;
            return TradeContext.AddTransaction(type, state, null, reduction, this, sum, null, true, comment, transactionInfo: transactionInfo);
        }

        //Перевод средств на счет оплаты услуг
        public AccountTransaction Перевод_средств_на_счет_оплаты_услуг(decimal sum, string comment, DocumentFile file)
        {
            // Overload with a file and no reduction; the fiat-service argument follows comment.
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey(AccountTransactionTypes.ПеревестиДляОплатыУслуг.ID.ToString()) as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Создан") as AccountTransactionState;
            // Marks the transfer as a fiat service of the operator participant.
            return TradeContext.AddTransaction(type, state, null, null, this, sum, file, true, comment, AccountingTransactionType.FiatService(Settings.OPERATOR_ID));
        }

        // Изменение суммы оплаты услуг
        public static AccountTransaction Изменение_суммы_оплаты_услуг(decimal sum, string comment)
        {
            // Recorded with state key "Закрыта", unlike the transfers above.
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey(AccountTransactionTypes.ИзменениеСуммыОплатыУслуг.ID.ToString()) as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Закрыта") as AccountTransactionState;
            // Static because it is tied to no account; the account argument is null.
            return TradeContext.AddTransaction(type, state, null, null, null, sum, null, true, comment, AccountingTransactionType.FiatService(Settings.OPERATOR_ID));
        }

        //Получить_списпок_открытых_транзакций_блокирования_средств_участников
        public List<BaseObject> Получить_список_открытых_транзакций_блокирования_средств_участников()
        {
            // Four type keys are passed; the entry БлокированиеВРамкахПодачиЗаявки supplies both
            // its ID and its ManyID.
            return GetTransactionListForBlockingFunds(AccountTransactionTypes.БлокированиеВРамкахПодачиЗаявки.ID.ToString(),
                AccountTransactionTypes.БлокированиеСрокНаг30Дней.ID.ToString(), AccountTransactionTypes.БлокированиеВРамкахПодачиЗаявки.ManyID.ToString(),
                AccountTransactionTypes.БлокированиеДенегДляПереводаОрганизаторуПТ.ID.ToString());
        }

        // Получить информацию об истории расчетных реквизитов аккаунта
        public List<PaymentRequisites> GetPaymentRequisitesHistory()
        {
            // Формируем запрос для получения
            BaseObject[] requisites;
            // The filter is passed to the search through thread data under "FILTER", so the search
            // must run on this same thread right after.
            var filtered = new Filter(TradeContext.CreationFilter(typeof(PaymentRequisites))) { AccountToOrPaths = AccountPaths.ID == this.ID };
            TradeContext.ConnectionStorage.ThreadData["FILTER"] = filtered;

            // Делаем запрос на выборку
            requisites = ORM.Engine.Search.Searcher.CreateInstanceOf<PaymentRequisites>().FindObjectsS(PaymentRequisitesPaths.All);

            // Проходим все найденные записи с расчетными реквизитами
            var listOfRequisites = new List<PaymentRequisites>();
            // Each found object is cast with as, so an entry of another type becomes null in the
            // list; no match gives an empty list.
            foreach (BaseObject r in requisites)
                listOfRequisites.Add(r as PaymentRequisites);

            return listOfRequisites;
        }

        // Обновить_статус_счета
        public void Обновить_статус_счета()
        {
            // The balance is taken at FIEDB.Instance.CurrentTime and the stored totals are
            // overwritten from it; CreditLimit is left alone, and this method does not save.
            var balance = GetAccountBalance(FIEDB.Instance.CurrentTime);

            this.Sum = balance.Sum;
            this.WaitingPaySum = balance.WaitingPaySum;
            this.WithdrawalSum = balance.WithdrawalSum;
            this.BlockedSum = balance.BlockedSum;
            this.WaitingPaySum = balance.WaitingPaySum;
            this.WithdrawalSum = balance.WithdrawalSum;
        }

        // Сумма_заблокирована_на_оплату
        public AccountTransaction Сумма_заблокирована_на_оплату(Reduction reduction, decimal sum, string comment, AccountTransactionInfo transactionInfo = null)
        {
            // Opens a block with state "Открыта" but, unlike
            // Блокирование_средств_на_виртуальном_счете, makes no funds check.
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey(AccountTransactionTypes.СуммаЗаблокированаНаОплату.ID.ToString()) as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Открыта") as AccountTransactionState;
            return TradeContext.AddTransaction(type, state, null, reduction, this, sum, null, true, comment, transactionInfo: transactionInfo);
        }

        // Сумма_переблокирована_для_перечисления_заказчик
        public AccountTransaction Сумма_переблокирована_для_перечисления_заказчику(decimal sum, string comment, AccountTransactionInfo transactionInfo, bool skipSave = false)
        {
            AccountTransactionType type = TradeContext.AccountTransactionTypes.GetObjectByKey(AccountTransactionTypes.СуммаПерезаблокированаДляПеречисленияЗаказчику.ID.ToString()) as AccountTransactionType;
            AccountTransactionState state = TradeContext.AccountTransactionStates.GetObjectByKey("Открыта") as AccountTransactionState;
            // skipSave is forwarded by name and is false unless the caller sets it.
            var trans = TradeContext.AddTransaction(type, state, null, null, this, sum, null, true, comment, transactionInfo: transactionInfo, 
                skipSave: skipSave);
            return trans;
        }

        /// <summary>
        /// Captures the stored balances next to freshly recomputed ones for the same date, so the
        /// two sets can be compared; the stored fields are not changed.
        /// </summary>
        public AccountValidation CreateAccountValidation(DateTime? date = null)
        {
            // With no date given, the current platform time is used for both the balance and the
            // recent transactions.
            date = date ?? FIEDB.Instance.CurrentTime;
            // Built fresh on each call; this method does not save it.
            var validation = new AccountValidation();
            validation.Account = this;
            validation.Date = date.Value;
            // GetAccountBalance writes nothing to this object, so computing it before copying the
            // stored fields does not change what is copied.
            Balance balance = GetAccountBalance(date.Value);

            // These are the stored values as they stand at this moment, and they may differ from
            // the recomputed Updated values set below.
            validation.AccountSum = this.Sum;
            validation.WaitingPaySum = this.WaitingPaySum;
            validation.BlockedSum = this.BlockedSum;
            validation.WithdrawalSum = this.WithdrawalSum;
            validation.CreditLimit = this.CreditLimit;

            // At most 10 transactions up to date, the default of GetLastTransactions.
            validation.LastTransactions = GetLastTransactions(date.Value);
            validation.AccountSumUpdated = balance.Sum;
            validation.WaitingPaySumUpdated = balance.WaitingPaySum;
            validation.BlockedSumUpdated = balance.BlockedSum;
            validation.WithdrawalSumUpdated = balance.WithdrawalSum;
            validation.WaitingPaySumUpdated = balance.WaitingPaySum;

            return validation;
        }

        /// <summary>
        /// Recomputes balances for this account as of dateTime from stored transactions; nothing is
        /// written to the account itself.
        /// </summary>
        private Balance GetAccountBalance(DateTime dateTime)
        {
            // All four totals start at zero, and a branch below that sets only some of them leaves
            // the rest as computed earlier.
            var balance = new Balance();
            string eOrigin = null;
            // An origin code is passed on only when OldID contains "Эл" and equals one of the
            // listed origins exactly; otherwise eOrigin stays null.
            if (this.Participant != null && this.Participant.OldID != null &&
                this.Participant.OldID.Contains("Эл"))
            {
                // eOrigin is read only by the OPERATOR_FREE / Account_Com_Op branch below.
                switch (this.Participant.OldID)
                {
                    case EtpOrigins.Крит:
                        eOrigin = EtpOrigins.Крит; break;
                    case EtpOrigins.Прим:
                        eOrigin = EtpOrigins.Прим; break;
                    case EtpOrigins.ТНВЭ:
                        eOrigin = EtpOrigins.ТНВЭ; break;
                    case EtpOrigins.Нор:
                        eOrigin = EtpOrigins.Нор; break;
                    case EtpOrigins.P2B:
                        eOrigin = EtpOrigins.P2B; break;
                }
            }

            // A credit request on this account with origin ROSP and any state other than 3 marks
            // one of the participant's accounts as the credit-sum account, which is left out of
            // the balance sums.
            var creditRequestAccountID = ORM.Engine.Search.Searcher.CreateInstanceOf<CreditRequest>().Conn("TELSAVELTradeConnectionManager").FindObjects(string.Format("Account.ID = {0} AND E_ORIGIN = 'ROSP'", this.ID), CreditRequestPaths.SumID)
                                             .Cast<CreditRequest>().Where(x => x.State.ID != 3).Select(x => x.SumID).FirstOrDefault();

            // Worked case: a participant with live accounts 1, 2 and 3 and an open ROSP credit
            // request whose SumID is 3 gives {1, 2}. With no such request, creditRequestAccountID
            // is null and all live accounts stay. Only IDs are loaded.
            var sumAccounts = TradeContext.Accounts.Find(
                    AccountPaths.Participant == this.Participant &
                    AccountPaths.IsDeleted == false, AccountPaths.ID)
                .Where(x => creditRequestAccountID == null || x.ID != creditRequestAccountID).ToArray();
                
            // Done transactions strictly before dateTime that relate to the participant's accounts, or
            // that went into a live account of the participant from elsewhere. Only the four selected
            // columns are loaded, so the projection below may read no other field.
            var transactions = TradeContext.AccountTransactions.Find(
                AccountTransactionPaths.State.ID.In(AccountTransactionState.Done) & AccountTransactionPaths.Date < dateTime &
                (
                AccountTransactionPaths.RelatedTo.Equal(sumAccounts, true)
                 | (AccountTransactionPaths.DestinationAccount.IsDeleted == false
                    & AccountTransactionPaths.DestinationAccount.Participant == this.Participant &
                    (AccountTransactionPaths.RelatedTo == null | AccountTransactionPaths.RelatedTo != null &
                     AccountTransactionPaths.RelatedTo.Equal(sumAccounts, false)))
                ), AccountTransactionPaths.Type.ID, AccountTransactionPaths.Sum, AccountTransactionPaths.Account.ID,
                AccountTransactionPaths.DestinationAccount.ID
                ).Select(x => Effect(x, a => Same(a, this)))
                .ToArray();

            // Each transaction counts by its type for this account (Effect): a deposit enters Sum, a
            // debit leaves it (and enters its destination), a hold raises BlockedSum and a release
            // lowers it; WithdrawalSum is the total that left this account.
            balance.Sum = transactions.Sum(x => x.Sum);
            balance.BlockedSum = transactions.Sum(x => x.BlockedSum);
            balance.WithdrawalSum = transactions.Sum(x => x.WithdrawalSum);
            // WaitingPaySum starts at zero and is then built only from operator transactions.
            balance.WaitingPaySum = 0M;

            // Operator transactions use Date <= dateTime, unlike the strict bound above, so an
            // operator row stamped exactly at dateTime is counted here but a participant row is
            // not.
            var operatorTransactions = TradeContext.AccountTransactions.Find(
                    AccountTransactionPaths.Account.Participant.ID == Settings.OPERATOR_ID & AccountTransactionPaths.State.ID.In(AccountTransactionState.Done) &
                    AccountTransactionPaths.Date <= dateTime & AccountTransactionPaths.RelatedTo.Equal(sumAccounts, true),
                    AccountTransactionPaths.Type.ID, AccountTransactionPaths.Sum);

            // Types 9 and 14 add to the amount awaiting payment and type 20 subtracts from it.
            balance.WaitingPaySum += operatorTransactions.Where(x => x.Type.ID == 9 || x.Type.ID == 14).Sum(x => x.Sum);
            // Worked case: operator amounts of 100 with type 9, 50 with type 14 and 30 with type
            // 20 give 100 + 50 - 30 = 120; other types do not count.
            balance.WaitingPaySum -= operatorTransactions.Where(x => x.Type.ID == 20).Sum(x => x.Sum);

            // For the special participants matched below, the per-transaction figures above are
            // overwritten by aggregate queries; Participant must not be null here, although the
            // earlier checks allow for it.
            if (this.Participant.OldID == Settings.OPERATOR_FREE ||
                this.Participant.OldID == Settings.Account_Com_Op)
            {
                // These branches are tried in order and the first match wins, so an OldID equal to
                // OPERATOR_FREE never reaches the OPERATOR_ID_BANK check. Here all four totals are
                // replaced, filtered by eOrigin and leaving out the credit-sum account.
                balance.Sum = TradeContext.Accounts.GetSumForParticipantAccounts(
                    this.Participant, dateTime, true, eOrigin, creditRequestAccountID);
                balance.BlockedSum = TradeContext.Accounts.GetBlockedSumForParticipantAccounts(
                    this.Participant, dateTime, eOrigin, creditRequestAccountID);
                balance.WithdrawalSum = TradeContext.Accounts.GetOffsetSumForParticipantAccounts(
                                 this.Participant, dateTime, eOrigin);
                // The operator's fiat-service type IDs are passed as the types that make up the
                // waiting amount.
                balance.WaitingPaySum = TradeContext.Accounts.GetWaitingPaySumSumForParticipantAccounts(
                    this.Participant, dateTime, eOrigin, AccountingTransactionType.FiatService(Settings.OPERATOR_ID).Select(x => x.ID).ToArray(), creditRequestAccountID);
            }
            else
            if (this.Participant.OldID == Settings.OPERATOR_ID_CR)
            {
                // This branch queries a fixed participant from ParticipantID instead of
                // this.Participant, with no origin, no excluded account and an extra true flag;
                // all four totals are replaced.
                balance.Sum = TradeContext.Accounts.GetSumForParticipantAccounts(
                    ParticipantID.PrometheusCREDIT, dateTime, true, null, null, true);
                balance.BlockedSum = TradeContext.Accounts.GetBlockedSumForParticipantAccounts(
                    ParticipantID.PrometheusCREDIT, dateTime, null, null, true);
                balance.WithdrawalSum = TradeContext.Accounts.GetOffsetSumForParticipantAccounts(
                    ParticipantID.PrometheusCREDIT, dateTime, null);
                balance.WaitingPaySum = TradeContext.Accounts.GetWaitingPaySumSumForParticipantAccounts(
                    ParticipantID.PrometheusCREDIT, dateTime, null, AccountingTransactionType.FiatService(Settings.OPERATOR_ID).Select(x => x.ID).ToArray(),
                    null, true);
            }
            else
                if (this.Participant.OldID != null && this.Participant.OldID.IndexOf(Settings.OPERATOR_ID_BANK) > -1)
            {
                // OldID only has to contain OPERATOR_ID_BANK. Only Sum and WaitingPaySum are
                // replaced, so BlockedSum and WithdrawalSum keep the per-transaction figures from
                // above.
                balance.Sum = TradeContext.Accounts.GetSumForParticipantAccounts(this.Participant, dateTime, true);
                balance.WaitingPaySum = TradeContext.Accounts.GetWaitingPaySumSumForParticipantAccounts(
                    this.Participant, dateTime, null, AccountingTransactionType.FiatService(Settings.OPERATOR_ID).Select(x => x.ID).ToArray());
            }

            return balance;
        }

        /// <summary>
        /// Returns at most top transactions, 10 by default, up to dateTime, with only date, sum,
        /// account IDs and type loaded.
        /// </summary>
        private List<AccountTransaction> GetLastTransactions(DateTime dateTime, int top = 10)
        {
            var transactions = TradeContext.AccountTransactions.GetLastTransactionsByDate(this, dateTime, top, AccountTransactionPaths.Date,
                AccountTransactionPaths.Sum, AccountTransactionPaths.Account.ID, AccountTransactionPaths.DestinationAccount.ID, AccountTransactionPaths.Type.ID);

            // ToList copies the result into a new List, so the caller may change it freely.
            return transactions.ToList();
        }

        public bool CanTransferMoneyBetweenOwnedAccounts
        {
            get
            {
                // The array is built on every read, and its entries are compared as strings with
                // Number.
                var types = new[] {
                    AccountTransactionTypes.Товарища,
                    AccountTransactionTypes.Промэкономбанк,
                    AccountTransactionTypes.ПражскаяКБ,
                    AccountTransactionTypes.Махинчей,
                    AccountTransactionTypes.Алексеев,
                    AccountTransactionTypes.Гирейханова
                };

                // True only when this account's number equals one of the listed transaction-type
                // values.
                return types.Contains(this.Number);
            }
        }

        /// <summary>
        /// Plain holder for the four recomputed totals; every field defaults to zero.
        /// </summary>
        public class Balance
        {
            /// <summary>
            /// Public fields, not ORM-backed properties; GetAccountBalance fills them, and callers
            /// copy them into the account or into an AccountValidation.
            /// </summary>
            public decimal Sum;
            public decimal WaitingPaySum;
            public decimal WithdrawalSum;
            public decimal BlockedSum;
        }
    }
}
