/*
 * Stores and drives a request to terminate a contract, kept through the ORM base class by named
 * attribute values. GetOrCreateRequestForContractTermination finds the request for a contract or
 * creates an Unsigned one. The Can... methods check the request state, the contract state and the
 * current user's participant. The Do... methods and the signing helpers then change State inside a
 * transaction scope and record history through AddAction. Accepting or signing by the sender also
 * cancels the contract and adds a contract event. The states used are Unsigned, Modification,
 * Registered, PassedToRegistration and Cancelled.
 */
using System;
using ORM.Engine;
using Order.Common.Helpers;
using Order.Common.SignatureValidationHelper;
using ICLCrypt.Interop;
using static Order.Common.Configuration;
using System.Runtime.CompilerServices;

namespace Order.Common
{
    [Serializable()]
    public partial class RequestForContractTermination : BaseObject
    {
        #region GetOrCreate Methods
        /// <summary>
        /// Returns the existing request for the contract, or creates, saves and returns a new
        /// Unsigned one owned by the current user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RequestForContractTermination GetOrCreateRequestForContractTermination(int contractId)
        {
            // An existing request is returned in whatever state it is in. A new one is created
            // only when the lookup yields null.
            RequestForContractTermination requestForContractTermination = GetRequestForContractTermination(contractId);

            if (requestForContractTermination == null)
            {
                // The contract is loaded before the transaction scope opens. Only the creation and
                // save run inside the scope.
                Contract contract = Contract.GetContract(contractId);

                using (TransactionScopeWrapper scope = BaseObject.CreateTransactionScope())
                {
                    requestForContractTermination = new RequestForContractTermination();
                    requestForContractTermination.Contract = contract;
                    requestForContractTermination.State = RequestForContractTerminationState.Unsigned;
                    // The creator becomes the request's User. SignAndSend and CanModify later
                    // compare the current user against this User's participant.
                    User user = BaseObject.LoadObject<User>("Login", UsersHelper.CurrentUserLogin);
                    requestForContractTermination.User = user;

                    requestForContractTermination.Save();
                    // Complete is reached only after Save returns. An exception from Save leaves
                    // the scope uncompleted.
                    scope.Complete();
                }
            }
            
            return requestForContractTermination;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RequestForContractTermination GetRequestForContractTermination(int contractId)
        {
            // At most one request is looked up per contract, keyed by the contract's ID.
            return LoadObject<RequestForContractTermination>("Contract.ID", contractId);
        }
        #endregion

        /// <summary>
        /// Counts requests for the current user's participant by running a filtered count query
        /// through GetCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetRequestForContractTerminationCountForCustomer()
        {
            // Получаем количество документов с состоянием "Зарегистрирован"
            QueryClause queryClause = new QueryClause();
            // The count covers Registered requests on contracts whose Participant is the current
            // user's participant and whose state is Available or CompletedPartly.
            queryClause.Eq("State.Name", RequestForContractTerminationState.Registered.Name);
            // Matches on the contract's Participant only. Requests where the current user is the
            // CustomerParticipant are not counted.
            queryClause.Eq("Contract.Participant.ID", UsersHelper.CurrentUserParticipantId);
            queryClause.In("Contract.State.Name", new object[] { ContractState.Available.Name,
                                                            ContractState.CompletedPartly.Name });
            // Contract is listed as a nested table, matching the Contract.* paths the clauses
            // filter on.
            queryClause.NestedTables.Add("Contract");

            return GetCount(queryClause);
        }

        /// <summary>
        /// Returns zero in every case and never queries the store.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetRequestForContractTerminationCountForUser()
        {
            // Для пользователя нет таких документов
            return 0;
        }

        #region Can... methods
        /// <summary>
        /// Editing needs all three tests to pass: the request is Unsigned or Modification, the
        /// contract is Available or CompletedPartly, and the current user is the contract's
        /// Participant or CustomerParticipant. Because &amp;= evaluates its right side every time,
        /// Contract and its participants are read even when the state test has already failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanEdit()
        {
            bool result = (State == RequestForContractTerminationState.Unsigned || State == RequestForContractTerminationState.Modification);
            result &= (Contract.State == ContractState.Available || Contract.State == ContractState.CompletedPartly);
            result &= (UsersHelper.IsCurrentUserParticipant(Contract.Participant) || UsersHelper.IsCurrentUserParticipant(Contract.CustomerParticipant));

            return result;
        }

        /// <summary>
        /// Checks the same three conditions as CanEdit. SignAndSend does not call this method
        /// itself, so callers must check it before signing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanSignAndSend()
        {
            bool result = (State == RequestForContractTerminationState.Unsigned || State == RequestForContractTerminationState.Modification);
            result &= (Contract.State == ContractState.Available || Contract.State == ContractState.CompletedPartly);
            result &= (UsersHelper.IsCurrentUserParticipant(Contract.Participant) || UsersHelper.IsCurrentUserParticipant(Contract.CustomerParticipant));

            return result;
        }

        /// <summary>
        /// Combines CanEdit with a state test. CanEdit already requires Unsigned or Modification,
        /// so the combined result can be true only for an Unsigned request, for example. A
        /// Registered request fails inside CanEdit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanCancel()
        {
            bool result = (State == RequestForContractTerminationState.Unsigned ||
                           State == RequestForContractTerminationState.Registered);
            return CanEdit() && result;
        }

        /// <summary>
        /// Returning a request for rework is allowed only once it is Registered or
        /// PassedToRegistration. The current user must be the participant of the request's sender
        /// (User), not a contract party.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanModify()
        {
            bool result = (State == RequestForContractTerminationState.Registered ||
                           State == RequestForContractTerminationState.PassedToRegistration);

            // Here this.User is dereferenced, so a request without a User would fail. Requests
            // made by GetOrCreate always have one set.
            return result && UsersHelper.IsCurrentUserParticipant(this.User.Participant);
        }

        /// <summary>
        /// Uses the same state and party tests as CanEdit but skips the contract-state test.
        /// &amp;&amp; short-circuits, so the participant checks run only when the state matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanAccept()
        {
            bool result = (State == RequestForContractTerminationState.Unsigned ||
                           State == RequestForContractTerminationState.Modification);

            return result && (UsersHelper.IsCurrentUserParticipant(Contract.Participant) ||
                UsersHelper.IsCurrentUserParticipant(Contract.CustomerParticipant));
        }

        /// <summary>
        /// Only the contract's Participant may reject. The CustomerParticipant accepted by
        /// CanAccept is not allowed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanReject()
        {
            bool result = (State == RequestForContractTerminationState.Unsigned ||
                           State == RequestForContractTerminationState.Modification);

            return result && UsersHelper.IsCurrentUserParticipant(Contract.Participant);
        }

        /// <summary>
        /// History is viewable once the request has left Unsigned, or once any action or
        /// notification is attached to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanViewHistory()
        {
            return (State != RequestForContractTerminationState.Unsigned ||
                    Actions.Count != 0 ||
                    Notifications.Count != 0);
        }

        /// <summary>
        /// Compares logins directly instead of using IsCurrentUserParticipant. The null check keeps
        /// a contract without a Participant from throwing for Unsigned requests.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanViewContract()
        {
            return (State != RequestForContractTerminationState.Unsigned ||
                    (Contract.Participant != null && Contract.Participant.Login == UsersHelper.CurrentUserLogin));
        }

        /// <summary>
        /// True when history is viewable, or when the request is Unsigned and the contract's
        /// Participant is someone other than the current login. For example, an Unsigned request
        /// with no actions or notifications yields true if Participant.Login is another login, and
        /// false if it is the current user's login.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanViewReduction()
        {
            bool result = false;

            result = CanViewHistory();
            result = result || (State != RequestForContractTerminationState.Unsigned);
            result = result || (Contract.Participant != null && Contract.Participant.Login != UsersHelper.CurrentUserLogin);

            return result;
        }
        #endregion

        #region Do... methods
        /// <summary>
        /// Picks the signing path by who the current user is. The sender check comes first, so a
        /// user who is both the sender's participant and a contract party takes the SignByUser
        /// path. Anyone else gets an ApplicationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SignAndSend()
        {
            if (UsersHelper.IsCurrentUserParticipant(this.User.Participant))
            {
                SignByUser();
            }
            else if (UsersHelper.IsCurrentUserParticipant(Contract.Participant) ||
                     UsersHelper.IsCurrentUserParticipant(Contract.CustomerParticipant))
            {
                SignByCustomer();
            }
            else
            {
                throw new ApplicationException("Недостаточно прав для данной операции");
            }
        }

        /// <summary>
        /// Does nothing, and throws nothing, when CanCancel is false. The Cancelled action is
        /// written with the request's Save rather than on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cancel()
        {
            if (CanCancel())
            {
                using (TransactionScopeWrapper scope = BaseObject.CreateTransactionScope())
                {
                    AddAction(RequestForContractTerminationActionTypes.Cancelled, false);

                    this.State = RequestForContractTerminationState.Cancelled;
                    this.Save();

                    scope.Complete();
                }
            }
        }

        /// <summary>
        /// Cancels the contract on acceptance. Inside one scope it builds the contract event,
        /// records Accepted and Cancelled, sets both the request and the contract to cancelled, and
        /// writes them. Nothing happens when CanAccept is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Accept()
        {
            if (CanAccept())
            {
                using (TransactionScopeWrapper scope = BaseObject.CreateTransactionScope())
                {
                    // This single timestamp is used for both the event text and the contract's
                    // termination date, so the two always agree.
                    DateTime participantNotificationDate = GetMCUTime();
                    // The event is built before the state change. Its text uses the current user's
                    // name and the timestamp from the line above.
                    NotificationObject notificationObj = AddContractTerminateNotification(participantNotificationDate);

                    // Добавляем действия
                    AddAction(RequestForContractTerminationActionTypes.Accepted);
                    // Accepted is saved and flushed at once. Cancelled uses save=false and reaches
                    // the store with this.Save below.
                    AddAction(RequestForContractTerminationActionTypes.Cancelled, false);

                    this.State = RequestForContractTerminationState.Cancelled;
                    // A current user who is not the contract's Participant reached this point as
                    // CustomerParticipant, because of CanAccept, so the date goes to
                    // CustomerTerminationDate.
                    if (UsersHelper.IsCurrentUserParticipant(Contract.Participant))
                    {
                        Contract.ParticipantTerminationDate = participantNotificationDate;
                    }
                    else
                    {
                        Contract.CustomerTerminationDate = participantNotificationDate;
                    }
                    Contract.State = ContractState.Canceled;
                    this.Save();
                    // After the full Save, the State column is also written through a partial
                    // update keyed by Id.
                    this.UpdatePartialProperties("Id", new string[] { "State" });
                    // The contract's new dates and state are written only through this partial
                    // update of the three named columns.
                    Contract.UpdatePartialProperties("Id", new string[] { "CustomerTerminationDate", "ParticipantTerminationDate", "State" });
                    // The event returned by AddContractTerminateNotification is persisted only
                    // here. Without this call it would not be saved.
                    notificationObj.Save();

                    // Убираем из очереди на отправку оповещения о планируемых процедурах на предопределенный период
                    Contract.SendQueueRecord.RemoveFromQueueAndSave();

                    // The send-queue removal above happens inside the same scope, so it shares the
                    // outcome of the state changes.
                    scope.Complete();
                }

                // Отправляем СМС и почтовые сообщения
                Order.Common.Helpers.ClientHelper.Note();  
            }
        }

        /// <summary>
        /// A rejected request goes back to Unsigned, not to a separate rejected state. The
        /// rejection notice is created and saved inside the same scope.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reject()
        {
            if (CanReject())
            {
                using (TransactionScopeWrapper scope = BaseObject.CreateTransactionScope())
                {
                    AddAction(RequestForContractTerminationActionTypes.Rejected, false);
                    this.State = RequestForContractTerminationState.Unsigned;
                    Save();

                    // SendRequestRejectedMessage also calls ClientHelper.Note, and here that call
                    // runs before scope.Complete.
                    SendRequestRejectedMessage();

                    scope.Complete();
                }
            }
        }

        /// <summary>
        /// Moves a Registered or PassedToRegistration request into Modification, so CanEdit and
        /// CanSignAndSend allow it again. The Returned action is saved immediately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Modify()
        {
            if (CanModify())
            {
                using (TransactionScopeWrapper scope = BaseObject.CreateTransactionScope())
                {
                    AddAction(RequestForContractTerminationActionTypes.Returned);
                    this.State = RequestForContractTerminationState.Modification;
                    Save();

                    scope.Complete();
                }
            }
        }
        #endregion

        #region Sign and send methods
        /// <summary>
        /// Signing by a contract party registers the request instead of cancelling the contract. It
        /// adds a CRL to CustomerSignature, stamps SubmissionDate, sets a cancel deadline, records
        /// Signed and Sent, and creates the contract event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SignByCustomer()
        {
            // The sender is reloaded by login before the scope opens. The reloaded user is then
            // reassigned to User.
            User notifiedUser = LoadObject<User>("Login", this.User.Login);

            //Добавляем CRL
            ECPVerification crl = new ECPVerification();
            // The CRL is added to the existing signature bytes outside the transaction. A failure
            // here leaves the request unchanged.
            this.CustomerSignature = SignaturesVerification.AddCrlToSignature(this.CustomerSignature, crl.GetCRLByteArrayForCMS());

            using (TransactionScopeWrapper scope = BaseObject.CreateTransactionScope())
            {
                // Flush runs before any change in the scope, so pending changes are written before
                // the new values are set.
                Flush();
                DateTime utcDateTime = GetUtcTime();
                SubmissionDate = utcDateTime;
                User = notifiedUser;

                // Добавляем действие
                AddAction(RequestForContractTerminationActionTypes.Signed, false);
                // Signed is deferred to this.Save, while Sent is saved and flushed immediately.
                AddAction(RequestForContractTerminationActionTypes.Sent);

                DateTime participantNotificationDate = GetMCUTime();

                // Создаем событие
                NotificationObject notificationObj = AddContractTerminateNotification(participantNotificationDate);

                // Сохраняем объект
                this.State = RequestForContractTerminationState.Registered;
                // The deadline is the submission time plus the configured number of seconds. With
                // a setting of 86400, for example, a request submitted at 10:00 UTC gets a
                // deadline of 10:00 UTC the next day.
                CustomerCancelDeadline = utcDateTime.AddSeconds(Settings.ContractTerminationAdvanceTime);
                this.Save();
                // "userId" names the stored column for the reassigned User. The partial update
                // lists the stored names, not the property names.
                this.UpdatePartialProperties("Id", new string[] { "State", "SubmissionDate", "userId", "CustomerCancelDeadline" });
                notificationObj.Save();

                scope.Complete();
            }
        }

        /// <summary>
        /// Signing by the sender accepts the termination and cancels the contract. It follows the
        /// same steps as Accept, but adds a CRL to UserSignature and creates the event after the
        /// contract is updated. ClientHelper.Note is not called here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SignByUser()
        {
            // Добавляем CRL
            ECPVerification crl = new ECPVerification();
            UserSignature = SignaturesVerification.AddCrlToSignature(UserSignature, crl.GetCRLByteArrayForCMS());

            using (TransactionScopeWrapper scope = BaseObject.CreateTransactionScope())
            {
                // Добавляем действия
                AddAction(RequestForContractTerminationActionTypes.Accepted, false);
                // Here Accepted is deferred and Cancelled is saved at once, the reverse of the
                // order used in Accept.
                AddAction(RequestForContractTerminationActionTypes.Cancelled);

                // Сохраняем объект
                this.State = RequestForContractTerminationState.Cancelled;
                DateTime participantNotificationDate = GetMCUTime();
                // The date field is chosen by comparing the current user with the contract's
                // Participant, exactly as in Accept.
                if (UsersHelper.IsCurrentUserParticipant(Contract.Participant))
                {
                    Contract.ParticipantTerminationDate = participantNotificationDate;
                }
                else
                {
                    Contract.CustomerTerminationDate = participantNotificationDate;
                }
                Contract.State = ContractState.Canceled;
                this.Save();
                this.UpdatePartialProperties("Id", new string[] { "State" });
                Contract.UpdatePartialProperties("Id", new string[] { "CustomerTerminationDate", "ParticipantTerminationDate", "State" });

                // Создаем событие
                NotificationObject notificationObj = AddContractTerminateNotification(participantNotificationDate);
                notificationObj.Save();
                
                // Убираем из очереди на отправку оповещения о планируемых процедурах на предопределенный период
                Contract.SendQueueRecord.RemoveFromQueueAndSave();

                scope.Complete();
            }
        }

        /// <summary>
        /// Builds, saves and attaches a rejection notification, then triggers sending. It does not
        /// open its own scope, so it joins the caller's transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendRequestRejectedMessage()
        {
            NotificationObject notificationObj = new NotificationObject();
            DateTime utcMessageSendDate = DateTime.UtcNow;
            notificationObj.MessageSendDate = null;
            // The send is scheduled that many minutes after the current UTC time, using the named
            // factor cast to int.
            notificationObj.ScheduledSendDate = utcMessageSendDate.AddMinutes(
                ((int)RestApiService.NotificationFactors.DELAY_TO_USER_FOR_BALANCE_EXHAUSTION_SMS_NOTICE));
            // The notification XML is built from the request's Id as text and nothing else.
            string xml = ZENTANO.Common.PublicOfferAcceptsSigner.RequestForContractTerminationActionsRejected(this.Id.ToString());
            notificationObj.NotificationOutlineXml = xml;
            notificationObj.NotificationKindCode = NotificationKind.BY_REQUEST_FOR_CONTRACT_TERM_REJECTED_CODE;
            // The notification is saved before it is added to Notifications.
            notificationObj.Save();

            this.Notifications.Add(notificationObj);

            // Отправляем СМС и почтовые сообщения
            Order.Common.Helpers.ClientHelper.Note();
        }
        #endregion

        #region Action methods
        /// <summary>
        /// Overloads below default comment to empty and save to true. All of them funnel into the
        /// four-argument version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestForContractTerminationAction AddAction(string actionType)
        {
            return this.AddAction(actionType, string.Empty, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestForContractTerminationAction AddAction(string actionType, bool save)
        {
            return this.AddAction(actionType, string.Empty, save);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestForContractTerminationAction AddAction(string actionType, string comment)
        {
            return this.AddAction(actionType, comment, true);
        }

        /// <summary>
        /// Creates a history action of the given type for the current user and appends it to
        /// Actions. When save is true it also saves the action and flushes. Any type other than the
        /// six listed constants throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestForContractTerminationAction AddAction(string actionType, string comment, bool save)
        {
            using (TransactionScopeWrapper scope = BaseObject.CreateTransactionScope())
            {
                RequestForContractTerminationAction action = null;

                // The case labels must be compile-time string constants, so the action types are
                // matched by exact, case-sensitive value.
                switch (actionType)
                {
                    case RequestForContractTerminationActionTypes.Signed:
                    case RequestForContractTerminationActionTypes.Sent:
                    case RequestForContractTerminationActionTypes.Returned:
                    case RequestForContractTerminationActionTypes.Accepted:
                    case RequestForContractTerminationActionTypes.Rejected:
                    case RequestForContractTerminationActionTypes.Cancelled:
                        {
                            action = BaseObject.CreateObject<RequestForContractTerminationAction>("ActionType", actionType);
                            // The action's User is the logged-in user, which can differ from the
                            // request's sender stored in this.User.
                            User user = BaseObject.LoadObject<User>("Login", UsersHelper.CurrentUserLogin);
                            action.User = user;
                            action.RequestForContractTermination = this;
                            this.Actions.Add(action);

                            // An empty or null comment leaves Comment unset rather than storing an
                            // empty string.
                            if (!string.IsNullOrEmpty(comment))
                            {
                                action.Comment = comment;
                            }

                            // With save=false the action is saved with the request's own Save; the
                            // scope is still completed below.
                            if (save)
                            {
                                action.Save();
                                // Flush follows the action's own save, so the row is written
                                // before the caller continues.
                                Flush();
                            }
                        }
                        break;

                    default:
                        // The throw happens before scope.Complete, so the scope is disposed
                        // without completing.
                        throw new InvalidOperationException(string.Format("Недопустимый тип действия \"{0}\"", actionType));
                }

                scope.Complete();

                return action;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Formats the current user as a last name followed by initials. For example, LastName
        /// "Doe", FirstName "Jane" and an empty MiddleName give "Doe J.".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCurrentUserName()
        {
            // The char plus "." concatenates into a string. An empty or null FirstName contributes
            // nothing.
            string firstInitial = string.IsNullOrEmpty(UsersHelper.CurrentUser.FirstName) ? string.Empty : UsersHelper.CurrentUser.FirstName[0] + ".";
            string middleInitial = string.IsNullOrEmpty(UsersHelper.CurrentUser.MiddleName) ? string.Empty : UsersHelper.CurrentUser.MiddleName[0] + ".";

            return string.Format("{0} {1}{2}", 
                UsersHelper.CurrentUser.LastName, 
                firstInitial, 
                middleInitial);
        }

        /// <summary>
        /// Builds the contract-termination event text and adds it to the contract. The returned
        /// object is not saved here, so callers must save it themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private NotificationObject AddContractTerminateNotification(DateTime participantNotificationDate)
        {
            // Создаем событие
            string contractTerminateNotification = "\n" + "Прекращение действия договора №" + Contract.ContractNumber +
                ". Договор утрачивает юридическую силу на основании запроса на прекращение договора от " + GetCurrentUserName() +
                " (" + participantNotificationDate.ToString("dd.MM.yyyy HH:mm") + " по МСК). В случае запланированных торгов участники своевременно получат соответствующие уведомления.";

            return this.Contract.AddContractEvent(ContractEventType.ContractTerminateNotification, contractTerminateNotification);
        }
        #endregion

        #region Generated Properties

        /// <summary>
        /// The attribute paths are fetched again from the base class for this type on each access.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetAllBaseAttributes(typeof(RequestForContractTermination));
            }
        }

        /// <summary>
        /// Уникальный идентификатор запроса на прекращение контракта. ObjDesc_RequestForContractTermination_ID
        /// </summary>
        public int ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // All scalar properties read and write through named attribute values. The string
                // key must match the stored attribute name.
                return GetValue<int>("ID");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue("ID", value);
            }
        }

        /// <summary>
        /// Дата создания запроса (в UTC). ObjDesc_RequestForContractTermination_SubmissionDate
        /// </summary>
        public DateTime? SubmissionDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue<DateTime?>("SubmissionDate");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue("SubmissionDate", value);
            }
        }

        /// <summary>
        /// Дата ответа (в UTC). ObjDesc_RequestForContractTermination_AnswerDate
        /// </summary>
        public DateTime? AnswerDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue<DateTime?>("AnswerDate");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue("AnswerDate", value);
            }
        }

        /// <summary>
        /// Дата, до наступления которой заказчик может отменить запрос на прекращение договора. ObjDesc_RequestForContractTermination_CustomerCancelDeadline
        /// </summary>
        public DateTime? CustomerCancelDeadline
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue<DateTime?>("CustomerCancelDeadline");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue("CustomerCancelDeadline", value);
            }
        }

        /// <summary>
        /// Договор. ObjDesc_RequestForContractTermination_Contract
        /// </summary>
        public Contract Contract
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reference properties are resolved through GetReferenceValue and cast. Most
                // Can... and Do... methods dereference this value without a null check.
                return (Contract)GetReferenceValue("Contract");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetReferenceValue("Contract", value);
            }
        }

        /// <summary>
        /// Состояние запроса. ObjDesc_RequestForContractTermination_State
        /// </summary>
        public RequestForContractTerminationState State
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The Can... methods compare this value against the shared state instances with
                // ==.
                return GetValue<RequestForContractTerminationState>("State");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue("State", value);
            }
        }

        /// <summary>
        /// Причина прекращения контракта. ObjDesc_RequestForContractTermination_ContractTerminationReason
        /// </summary>
        public ContractTerminationReason ContractTerminationReason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue<ContractTerminationReason>("ContractTerminationReason");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue("ContractTerminationReason", value);
            }
        }

        /// <summary>
        /// Текст причины прекращения контракта. ObjDesc_RequestForContractTermination_ContractTerminationReasonText
        /// </summary>
        public string ContractTerminationReasonText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue<string>("ContractTerminationReasonText");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue("ContractTerminationReasonText", value);
            }
        }

        /// <summary>
        /// Текст причины отправки на доработку. ObjDesc_RequestForContractTermination_RejectionReasonText
        /// </summary>
        public string RejectionReasonText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue<string>("RejectionReasonText");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue("RejectionReasonText", value);
            }
        }

        /// <summary>
        /// Отправитель запроса. ObjDesc_RequestForContractTermination_User
        /// </summary>
        public User User
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (User)GetReferenceValue("User");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetReferenceValue("User", value);
            }
        }

        /// <summary>
        /// Подпись заказчика. ObjDesc_RequestForContractTermination_CustomerSignature
        /// </summary>
        public byte[] CustomerSignature
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // SignByCustomer replaces these bytes with a copy that includes the CRL.
                return GetValue<byte[]>("CustomerSignature");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue("CustomerSignature", value);
            }
        }

        /// <summary>
        /// Подпись пользователя. ObjDesc_RequestForContractTermination_UserSignature
        /// </summary>
        public byte[] UserSignature
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // SignByUser replaces these bytes with a copy that includes the CRL.
                return GetValue<byte[]>("UserSignature");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue("UserSignature", value);
            }
        }

        /// <summary>
        /// Файлы заказчика. ObjDesc_RequestForContractTermination_CustomerFiles
        /// </summary>
        public ChildList CustomerFiles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Child lists have no setter. Callers change their contents through the returned
                // list.
                return GetChildList("CustomerFiles");
            }
        }

        /// <summary>
        /// Файлы пользователя. ObjDesc_RequestForContractTermination_UserFiles
        /// </summary>
        public ChildList UserFiles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetChildList("UserFiles");
            }
        }

        /// <summary>
        /// Действия. ObjDesc_RequestForContractTermination_Actions
        /// </summary>
        public ChildList Actions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // AddAction appends here, and CanViewHistory reads the count.
                return GetChildList("Actions");
            }
        }

        /// <summary>
        /// История сообщений. ObjDesc_RequestForContractTermination_Notifications
        /// </summary>
        public ChildList Notifications
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // SendRequestRejectedMessage appends here, and CanViewHistory reads the count.
                return GetChildList("Notifications");
            }
        }

        #endregion
    }
}
