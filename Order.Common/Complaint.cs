/*
 * Defines the Complaint card object for the ORM layer. Its typed properties read stored attribute
 * values through GetOriginalValue and write them through SetOriginalValue or SetObjectValue, and
 * AllBaseAttributes lists which attribute paths to load. Static fetch methods find a card by its
 * number or registry number. BeforeSave checks the signature and the current profile's access to
 * the linked Reduction before any save. Workflow methods pass each transition to the handler class
 * for the card's type, and the card lookups pick a ComplaintAction by type from the Reduction's
 * list or the complaint's own list.
 */
using System;

using ORM.Engine;
using TELSAVEL.Web.Utils;

namespace Order.Common
{
    [Serializable]
    public partial class Complaint : BaseObject
    {
        /// <summary>
        /// Базовый набор атрибутов
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            // A new path collection is built on every access, so callers may change the result
            // without affecting others. Each linked card (operator, customer, commission) loads
            // only its id and card type, and the nested paths load only the fields shown in lists.
            get
            {
                // BeginInit and EndInit bracket the whole chain, so every AddBaseAttribute and
                // AddPath call between them adds to one collection. The four ComplaintAction links
                // (prescription, prescription execution, notification of verification, results of
                // verification) each load the same seven action attributes, including both PDF
                // document ids. History and ComplaintExpirations nest a second level, reaching the
                // state name and user names or the expiration record. Both file lists load
                // FileData, so fetching with this collection brings file contents with the card.
                return new PathsCollection()
                    .BeginInit()

                    .AddBaseAttribute(ComplaintAttributesList.IDComplaint)
                    .AddBaseAttribute(ComplaintAttributesList.CardType)
                    .AddPath(ComplaintAttributesList.ComplaintForOperator, new PathsCollection()
                    .AddBaseAttribute(ComplaintAttributesList.IDComplaint)
                    .AddBaseAttribute(ComplaintAttributesList.CardType)
                    )
                    .AddPath(ComplaintAttributesList.ComplaintForCustomer, new PathsCollection()
                    .AddBaseAttribute(ComplaintAttributesList.IDComplaint)
                    .AddBaseAttribute(ComplaintAttributesList.CardType)
                    )
                    .AddPath(ComplaintAttributesList.ComplaintForCommission, new PathsCollection()
                    .AddBaseAttribute(ComplaintAttributesList.IDComplaint)
                    .AddBaseAttribute(ComplaintAttributesList.CardType)
                    )

                    .AddBaseAttribute(ComplaintAttributesList.Number)
                    .AddBaseAttribute(ComplaintAttributesList.RegistryNumber)
                    .AddBaseAttribute(ComplaintAttributesList.ComplainantName)

                    .AddPath(ComplaintAttributesList.OwnerUser, new PathsCollection()
                    .AddBaseAttribute(User.AtUserFirstName)
                    .AddBaseAttribute(User.AtUserMiddleName)
                    .AddBaseAttribute(User.AtUserSurName))

                    .AddPath(ComplaintAttributesList.Customer, new PathsCollection()
                    .AddBaseAttribute(Customer.AtCustomerID)
                    .AddBaseAttribute(Customer.AtCustomerShortJuridicalPerson))

                    .AddPath(ComplaintAttributesList.Participant, new PathsCollection()
                    .AddBaseAttribute(Participant.AtParticipantID)
                    .AddBaseAttribute(Participant.AtParticipantShortName))

                    .AddPath(ComplaintAttributesList.LotParticipant, new PathsCollection()
                    .AddBaseAttribute(LotParticipant.AtLotParticipantID)
                    .AddBaseAttribute(LotParticipant.AtLotParticipantLotName))

                    .AddPath(ComplaintAttributesList.Reduction, new PathsCollection()
                    .AddBaseAttribute(Reduction.AtReductionID)
                    .AddBaseAttribute(Reduction.AtReductionName))

                    .AddBaseAttribute(ComplaintAttributesList.ReductionLink)

                    .AddBaseAttribute(ComplaintAttributesList.URFullAddress)
                    .AddBaseAttribute(ComplaintAttributesList.RealFullAddress)
                    .AddBaseAttribute(ComplaintAttributesList.Phone)
                    .AddBaseAttribute(ComplaintAttributesList.EMail)
                    .AddBaseAttribute(ComplaintAttributesList.ContactPerson)

                    .AddBaseAttribute(ComplaintAttributesList.CreateDate)
                    .AddBaseAttribute(ComplaintAttributesList.LastChangeDate)
                    .AddBaseAttribute(ComplaintAttributesList.SendDate)
                    .AddBaseAttribute(ComplaintAttributesList.ViolationType)
                    .AddBaseAttribute(ComplaintAttributesList.ViolationsString)
                    .AddBaseAttribute(ComplaintAttributesList.SignsOfComment)
                    .AddBaseAttribute(ComplaintAttributesList.Arguments)
                    .AddBaseAttribute(ComplaintAttributesList.SubjectOfComplaintsName)
                    .AddBaseAttribute(ComplaintAttributesList.SubjectOfComplaintsType)
                    .AddBaseAttribute(ComplaintAttributesList.SubjectOfComplaintsID)
                    .AddBaseAttribute(ComplaintAttributesList.SubjectOfComplaintsAddress)
                    .AddBaseAttribute(ComplaintAttributesList.SubjectOfComplaintsPhone)
                    .AddBaseAttribute(ComplaintAttributesList.SubjectOfComplaintsEmail)

                    .AddPath(ComplaintAttributesList.SupervisoryAuthority, new PathsCollection()
                    .AddBaseAttribute(User.AtUserFirstName)
                    .AddBaseAttribute(User.AtUserMiddleName)
                    .AddBaseAttribute(User.AtUserSurName))

                    .AddBaseAttribute(ComplaintAttributesList.SupervisoryAuthorityName)
                    .AddBaseAttribute(ComplaintAttributesList.State)
                    .AddPath(ComplaintAttributesList.SubstantiateFiles, new PathsCollection()
                    .AddBaseAttribute(SubstantiateFile.AtSubstantiateFileID)
                    .AddBaseAttribute(SubstantiateFile.AtSubstantiateFileFileData)
                    .AddBaseAttribute(SubstantiateFile.AtSubstantiateFileName)
                    )

                    .AddPath(ComplaintAttributesList.CredentialFiles, new PathsCollection()
                    .AddBaseAttribute(CredentialFile.AtCredentialFileID)
                    .AddBaseAttribute(CredentialFile.AtCredentialFileFileData)
                    .AddBaseAttribute(CredentialFile.AtCredentialFileName)
                    )

                    .AddBaseAttribute(ComplaintAttributesList.Signature)

                    .AddPath(ComplaintAttributesList.History, new PathsCollection()
                    .AddBaseAttribute(ComplaintHistory.AtComplaintHistoryID)
                    .AddBaseAttribute(ComplaintHistory.AtComplaintHistoryEventDate)
                    .AddBaseAttribute(ComplaintHistory.AtComplaintHistoryComment)
                    .AddPath(ComplaintHistory.AtComplaintHistoryState, new PathsCollection()
                    .AddBaseAttribute(ComplaintState.AtComplaintStateStateName)
                    )
                    .AddPath(ComplaintHistory.AtComplaintHistoryUser, new PathsCollection()
                    .AddBaseAttribute(User.AtUserFirstName)
                    .AddBaseAttribute(User.AtUserMiddleName)
                    .AddBaseAttribute(User.AtUserSurName)
                    )
                    )

                    .AddBaseAttribute(ComplaintAttributesList.RequiredWithdrawComplaint)
                    .AddBaseAttribute(ComplaintAttributesList.DateOfComplaint)
                    .AddBaseAttribute(ComplaintAttributesList.PlaceOfComplaint)
                    .AddPath(ComplaintAttributesList.IssuingPrescriptionsAction, new PathsCollection()
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionDescription)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionExpiration)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionStartDate)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionEndDate)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionDatePDF)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionPDFDocID)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionPDFDocIDEasUMSC)
                    )
                    .AddBaseAttribute(ComplaintAttributesList.IssuingPrescriptions)
                    .AddBaseAttribute(ComplaintAttributesList.IssuingPrescriptionsRequiredEndDate)

                    .AddPath(ComplaintAttributesList.IssuingPrescriptionsExecutionAction, new PathsCollection()
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionDescription)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionExpiration)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionStartDate)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionEndDate)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionDatePDF)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionPDFDocID)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionPDFDocIDEasUMSC)
                    )

                    .AddPath(ComplaintAttributesList.NotificationOfVerificationAction, new PathsCollection()
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionDescription)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionExpiration)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionStartDate)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionEndDate)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionDatePDF)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionPDFDocID)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionPDFDocIDEasUMSC)
                    )
                    .AddPath(ComplaintAttributesList.ResultsOfVerificationAction, new PathsCollection()
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionDescription)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionExpiration)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionStartDate)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionEndDate)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionDatePDF)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionPDFDocID)
                    .AddBaseAttribute(ComplaintAction.AtComplaintActionPDFDocIDEasUMSC)
                    )

                    .AddPath(ComplaintAttributesList.Notifications, new PathsCollection()
                    .AddBaseAttribute(NotificationObject.AtNotificationObjectID)
                    .AddBaseAttribute(NotificationObject.AtNotificationObjectType)
                    .AddBaseAttribute(NotificationObject.AtNotificationObjectStartDate)
                    )

                    .AddPath(ComplaintAttributesList.ComplaintExpirations, new PathsCollection()
                    .AddBaseAttribute(ComplaintExpiration.AtComplaintExpirationID)
                    .AddBaseAttribute(ComplaintExpiration.AtComplaintExpirationExpirationNextDate)
                    .AddBaseAttribute(ComplaintExpiration.AtComplaintExpirationIsHappened)
                    .AddBaseAttribute(ComplaintExpiration.AtComplaintExpirationComment)
                    .AddPath(ComplaintExpiration.AtComplaintExpirationExpirationRecord, new PathsCollection()
                    .AddBaseAttribute(ComplaintExpirationRecord.AtComplaintExpirationRecordExpirationType)
                    .AddBaseAttribute(ComplaintExpirationRecord.AtComplaintExpirationRecordName)
                    )
                    )
                    .AddPath(ComplaintAttributesList.ComplaintViolations, new PathsCollection()
                    .AddBaseAttribute(ComplaintViolation.AtComplaintViolationID)
                    .AddPath(ComplaintViolation.AtComplaintViolationViolation, new PathsCollection()
                    .AddBaseAttribute(ViolationsReplacements.AtViolationsReplacementsNameAction)
                    )
                    )

                    .EndInit();
            }
        }

        #region MockBaseAttributes
        /// <summary>
        /// The id is kept as an Int32Value under IDComplaint. The same attribute is requested for
        /// the three linked cards in AllBaseAttributes and is the one FillNamesFromChild passes to
        /// FetchInternal.
        /// </summary>
        public int ID
        {
            get
            {
                // The stored value is cast to Int32Value before Value is read, so an attribute
                // holding any other value type fails here with an InvalidCastException instead of
                // returning a number.
                return ((Int32Value)this.GetOriginalValue(ComplaintAttributesList.IDComplaint)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.IDComplaint, new Int32Value(value));
            }
        }

        /// <summary>
        /// CardType decides which handler the workflow methods call, whether IsChild and
        /// RequiredWithdrawComplaint are true, and whether the Приказ-only lookups may run.
        /// Changing it changes all of these at once.
        /// </summary>
        public ComplaintCardType CardType
        {
            get
            {
                return (ComplaintCardType)((ObjectValue)this.GetOriginalValue(ComplaintAttributesList.CardType)).Value;
            }
            set
            {
                // Unlike ID and most other properties, CardType is written through SetObjectValue
                // rather than by wrapping it in a new ObjectValue. A maintainer changing a setter
                // should keep the helper it already uses.
                SetObjectValue(ComplaintAttributesList.CardType, value);
            }
        }
        #endregion MockBaseAttributes

        /// <summary>
        /// Parent is a link to another Complaint, stored as an ObjectValue. The getter casts both
        /// the wrapper and its payload, so a stored object of another class fails the cast.
        /// </summary>
        public Complaint Parent
        {
            get
            {
                return (Complaint)((ObjectValue)this.GetOriginalValue(ComplaintAttributesList.Parent)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.Parent, new ObjectValue(value));
            }
        }

        /// <summary>
        /// The value is derived from the card type: only cards of type Приказ count as children.
        /// The setter ignores any value it is given, so the derived value cannot be overwritten.
        /// </summary>
        public bool IsChild
        {
            get
            {
                return CardType == ComplaintCardType.Приказ;
            }
            set
            {
            }
        }

        /// <summary>
        /// The three links ComplaintForOperator, ComplaintForCustomer and ComplaintForCommission
        /// point to separate Complaint cards. FillNamesFromChild walks all three, and
        /// AllBaseAttributes loads only each linked card's id and card type.
        /// </summary>
        public Complaint ComplaintForOperator
        {
            get
            {
                return (Complaint)((ObjectValue)GetOriginalValue(ComplaintAttributesList.ComplaintForOperator)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.ComplaintForOperator, new ObjectValue(value));
            }
        }

        public Complaint ComplaintForCustomer
        {
            get
            {
                return (Complaint)((ObjectValue)GetOriginalValue(ComplaintAttributesList.ComplaintForCustomer)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.ComplaintForCustomer, new ObjectValue(value));
            }
        }

        public Complaint ComplaintForCommission
        {
            get
            {
                return (Complaint)((ObjectValue)GetOriginalValue(ComplaintAttributesList.ComplaintForCommission)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.ComplaintForCommission, new ObjectValue(value));
            }
        }

        /// <summary>
        /// Number is also a lookup key: FetchByNumber builds its ObjectID from this attribute, and
        /// AddNotification(Message) copies a message's number into a registry entry's NoticeNumber.
        /// </summary>
        public string Number
        {
            get
            {
                return ((StringValue)GetOriginalValue(ComplaintAttributesList.Number)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.Number, new StringValue(value));
            }
        }

        /// <summary>
        /// RegistryNumber is the key FetchByRegistryNumber uses. Two cards sharing a registry
        /// number would make that lookup ambiguous.
        /// </summary>
        public string RegistryNumber
        {
            get
            {
                return ((StringValue)GetOriginalValue(ComplaintAttributesList.RegistryNumber)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.RegistryNumber, new StringValue(value));
            }
        }

        /// <summary>
        /// ComplainantName is also written by the Customer and Participant setters. A name set here
        /// by hand is replaced the next time either of those is assigned a non-null value.
        /// </summary>
        public string ComplainantName
        {
            get
            {
                return ((StringValue)GetOriginalValue(ComplaintAttributesList.ComplainantName)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.ComplainantName, new StringValue(value));
            }
        }

        /// <summary>
        /// The owner is a User link. AllBaseAttributes loads only the user's first, middle and
        /// surname for it.
        /// </summary>
        public User OwnerUser
        {
            get
            {
                return (User)((ObjectValue)GetOriginalValue(ComplaintAttributesList.OwnerUser)).Value;
            }
            set
            {
                SetObjectValue(ComplaintAttributesList.OwnerUser, value);
            }
        }

        /// <summary>
        /// The getter casts the stored payload to Customer. AddNotification(SynkFAS) copies this
        /// value onto each new notification it creates.
        /// </summary>
        public Customer Customer
        {
            get
            {
                return (Customer)((ObjectValue)GetOriginalValue(ComplaintAttributesList.Customer)).Value;
            }
            set
            {
                SetObjectValue(ComplaintAttributesList.Customer, value);
                // Setting a customer also overwrites the complainant name with the customer's
                // short name. Setting null leaves the previous name in place.
                if (value != null)
                {
                    ComplainantName = value.ShortJuridicalPerson;
                }
            }
        }


        /// <summary>
        /// Unlike Customer, this setter stores the link by wrapping it in a new ObjectValue rather
        /// than calling SetObjectValue.
        /// </summary>
        public Participant Participant
        {
            get
            {
                return (Participant)((ObjectValue)GetOriginalValue(ComplaintAttributesList.Participant)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.Participant, new ObjectValue(value));
                // Setting a participant overwrites the complainant name with the participant's
                // short name. If both a customer and a participant are set, whichever is assigned
                // last decides the name.
                if (value != null)
                {
                    ComplainantName = value.ShortName;
                }
            }
        }

        /// <summary>
        /// LotParticipant is loaded in AllBaseAttributes with only its id and lot name.
        /// </summary>
        public LotParticipant LotParticipant
        {
            get
            {
                return (LotParticipant)((ObjectValue)GetOriginalValue(ComplaintAttributesList.LotParticipant)).Value;
            }
            set
            {
                SetObjectValue(ComplaintAttributesList.LotParticipant, value);
            }
        }

        /// <summary>
        /// Reduction feeds BeforeSave's access check and every lookup that scans
        /// Reduction.ComplaintActions. Those lookups read this property first, so it has to be set
        /// and loaded before they run.
        /// </summary>
        public Reduction Reduction
        {
            get
            {
                return (Reduction)((ObjectValue)GetOriginalValue(ComplaintAttributesList.Reduction)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.Reduction, new ObjectValue(value));
            }
        }

        /// <summary>
        /// ReductionLink is a plain string stored next to the Reduction link. Nothing in this class
        /// derives one from the other.
        /// </summary>
        public string ReductionLink
        {
            get
            {
                return ((StringValue)GetOriginalValue(ComplaintAttributesList.ReductionLink)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.ReductionLink, new StringValue(value));
            }
        }

        /// <summary>
        /// URFullAddress, RealFullAddress, Phone, EMail and ContactPerson all follow the same
        /// pattern: each stores a StringValue under its own attribute and reads it back with a cast
        /// to StringValue.
        /// </summary>
        public string URFullAddress
        {
            get
            {
                return ((StringValue)GetOriginalValue(ComplaintAttributesList.URFullAddress)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.URFullAddress, new StringValue(value));
            }
        }

        public string RealFullAddress
        {
            get
            {
                return ((StringValue)GetOriginalValue(ComplaintAttributesList.RealFullAddress)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.RealFullAddress, new StringValue(value));
            }
        }

        public string Phone
        {
            get
            {
                return ((StringValue)GetOriginalValue(ComplaintAttributesList.Phone)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.Phone, new StringValue(value));
            }
        }

        public string EMail
        {
            get
            {
                return ((StringValue)GetOriginalValue(ComplaintAttributesList.EMail)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.EMail, new StringValue(value));
            }
        }

        public string ContactPerson
        {
            get
            {
                return ((StringValue)GetOriginalValue(ComplaintAttributesList.ContactPerson)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.ContactPerson, new StringValue(value));
            }
        }

        /// <summary>
        /// CreateDate, LastChangeDate and SendDate are plain DateTime values read through Value.
        /// Only DateOfComplaint below is read as nullable.
        /// </summary>
        public DateTime CreateDate
        {
            get
            {
                return ((DateTimeValue)this.GetOriginalValue(ComplaintAttributesList.CreateDate)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.CreateDate, new DateTimeValue(value));
            }
        }

        public DateTime LastChangeDate
        {
            get
            {
                return ((DateTimeValue)this.GetOriginalValue(ComplaintAttributesList.LastChangeDate)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.LastChangeDate, new DateTimeValue(value));
            }
        }

        public DateTime SendDate
        {
            get
            {
                return ((DateTimeValue)this.GetOriginalValue(ComplaintAttributesList.SendDate)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.SendDate, new DateTimeValue(value));
            }
        }

        /// <summary>
        /// ViolationType is an object link written through SetObjectValue. It is separate from
        /// ViolationsString and the ComplaintViolations child list.
        /// </summary>
        public ViolationType ViolationType
        {
            get
            {
                return (ViolationType)((ObjectValue)this.GetOriginalValue(ComplaintAttributesList.ViolationType)).Value;
            }
            set
            {
                SetObjectValue(ComplaintAttributesList.ViolationType, value);
            }
        }

        /// <summary>
        /// ViolationsString is a free-text attribute. It is stored independently of
        /// ComplaintViolations, so changing one does not update the other.
        /// </summary>
        public string ViolationsString
        {
            get
            {
                return ((StringValue)this.GetOriginalValue(ComplaintAttributesList.ViolationsString)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.ViolationsString, new StringValue(value));
            }
        }

        public string SignsOfComment
        {
            get
            {
                return ((StringValue)this.GetOriginalValue(ComplaintAttributesList.SignsOfComment)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.SignsOfComment, new StringValue(value));
            }
        }

        public string Arguments
        {
            get
            {
                return ((StringValue)this.GetOriginalValue(ComplaintAttributesList.Arguments)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.Arguments, new StringValue(value));
            }
        }

        /// <summary>
        /// The SubjectOfComplaints fields store name, type, id, address, phone and email as plain
        /// attributes, not as a link to another object.
        /// </summary>
        public string SubjectOfComplaintsName
        {
            get
            {
                return ((StringValue)this.GetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsName)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsName, new StringValue(value));
            }
        }

        public string SubjectOfComplaintsType
        {
            get
            {
                return ((StringValue)this.GetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsType)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsType, new StringValue(value));
            }
        }

        /// <summary>
        /// Unlike the other SubjectOfComplaints fields, the id is an Int32Value, so its getter
        /// casts to Int32Value instead of StringValue.
        /// </summary>
        public int SubjectOfComplaintsID
        {
            get
            {
                return ((Int32Value)this.GetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsID)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsID, new Int32Value(value));
            }
        }

        public string SubjectOfComplaintsAddress
        {
            get
            {
                return ((StringValue)this.GetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsAddress)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsAddress, new StringValue(value));
            }
        }

        public string SubjectOfComplaintsPhone
        {
            get
            {
                return ((StringValue)this.GetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsPhone)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsPhone, new StringValue(value));
            }
        }

        public string SubjectOfComplaintsEmail
        {
            get
            {
                return ((StringValue)this.GetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsEmail)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.SubjectOfComplaintsEmail, new StringValue(value));
            }
        }

        /// <summary>
        /// SupervisoryAuthority links to a User. GetSupervisoryAuthorityName reads that user's
        /// SecondName, not the SupervisoryAuthorityName string below.
        /// </summary>
        public User SupervisoryAuthority
        {
            get
            {
                return (User)((ObjectValue)GetOriginalValue(ComplaintAttributesList.SupervisoryAuthority)).Value;
            }
            set
            {
                SetObjectValue(ComplaintAttributesList.SupervisoryAuthority, value);
            }
        }

        /// <summary>
        /// SupervisoryAuthorityName is a separate stored string. Setting the SupervisoryAuthority
        /// link does not update it.
        /// </summary>
        public string SupervisoryAuthorityName
        {
            get
            {
                return ((StringValue)this.GetOriginalValue(ComplaintAttributesList.SupervisoryAuthorityName)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.SupervisoryAuthorityName, new StringValue(value));
            }
        }

        /// <summary>
        /// State is read by BeforeSave. Its Ident is compared with the "Сформирована" ident to
        /// decide whether a signature is required.
        /// </summary>
        public ComplaintState State
        {
            get
            {
                return (ComplaintState)((ObjectValue)this.GetOriginalValue(ComplaintAttributesList.State)).Value;
            }
            set
            {
                SetObjectValue(ComplaintAttributesList.State, value);
            }
        }

        /// <summary>
        /// Each child list is fetched by its string key. The key here and in the other ChildList
        /// properties has to match the list's registered name exactly, since it is the only link
        /// between the property and its data.
        /// </summary>
        public ChildList SubstantiateFiles
        {
            get
            {
                return GetChildList<SubstantiateFile>("Complaint.SubstantiateFiles");
            }
        }

        /// <summary>
        /// CredentialFiles is fetched the same way as SubstantiateFiles. AllBaseAttributes loads
        /// id, FileData and name for both.
        /// </summary>
        public ChildList CredentialFiles
        {
            get
            {
                return GetChildList<CredentialFile>("Complaint.CredentialFiles");
            }
        }

        /// <summary>
        /// BeforeSave checks only that Signature is not null. An empty array counts as present
        /// there.
        /// </summary>
        public byte[] Signature
        {
            get
            {
                return ((ByteArrayValue)this.GetOriginalValue(ComplaintAttributesList.Signature)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.Signature, new ByteArrayValue(value));
            }
        }

        /// <summary>
        /// History holds ComplaintHistory children. AllBaseAttributes loads each entry's event
        /// date, comment, state name and user names.
        /// </summary>
        public ChildList History
        {
            get
            {
                return GetChildList<ComplaintHistory>("Complaint.History");
            }
        }

        /// <summary>
        /// The value is derived: it is true only for cards of type "decision to block an auction".
        /// The setter deliberately ignores its value.
        /// </summary>
        public bool RequiredWithdrawComplaint
        {
            get
            {
                return CardType == ComplaintCardType.Решение_о_блокировке_аукциона;
            }
            set
            {
            }
        }

        public DateTime? DateOfComplaint
        {
            get
            {
                // The value is nullable, so an unset date reads as null rather than as a default
                // date.
                return ((DateTimeValue)this.GetOriginalValue(ComplaintAttributesList.DateOfComplaint)).NullableValue;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.DateOfComplaint, new DateTimeValue(value));
            }
        }

        /// <summary>
        /// PlaceOfComplaint is stored as a StringValue under its own attribute.
        /// </summary>
        public string PlaceOfComplaint
        {
            get
            {
                return ((StringValue)this.GetOriginalValue(ComplaintAttributesList.PlaceOfComplaint)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.PlaceOfComplaint, new StringValue(value));
            }
        }

        /// <summary>
        /// The four ComplaintAction links each hold a single action object on the card. The
        /// Карточка lookups below search action lists by type rather than reading these links.
        /// </summary>
        public ComplaintAction IssuingPrescriptionsAction
        {
            get
            {
                return (ComplaintAction)((ObjectValue)GetOriginalValue(ComplaintAttributesList.IssuingPrescriptionsAction)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.IssuingPrescriptionsAction, new ObjectValue(value));
            }
        }

        /// <summary>
        /// IssuingPrescriptions is text kept next to IssuingPrescriptionsAction. The two are stored
        /// independently.
        /// </summary>
        public string IssuingPrescriptions
        {
            get
            {
                return ((StringValue)this.GetOriginalValue(ComplaintAttributesList.IssuingPrescriptions)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.IssuingPrescriptions, new StringValue(value));
            }
        }


        /// <summary>
        /// Unlike DateOfComplaint, this date is read through Value rather than NullableValue, so
        /// the getter never returns null.
        /// </summary>
        public DateTime IssuingPrescriptionsRequiredEndDate
        {
            get
            {
                return ((DateTimeValue)this.GetOriginalValue(ComplaintAttributesList.IssuingPrescriptionsRequiredEndDate)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.IssuingPrescriptionsRequiredEndDate, new DateTimeValue(value));
            }
        }

        public ComplaintAction IssuingPrescriptionsExecutionAction
        {
            get
            {
                return (ComplaintAction)((ObjectValue)GetOriginalValue(ComplaintAttributesList.IssuingPrescriptionsExecutionAction)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.IssuingPrescriptionsExecutionAction, new ObjectValue(value));
            }
        }

        public ComplaintAction NotificationOfVerificationAction
        {
            get
            {
                return (ComplaintAction)((ObjectValue)GetOriginalValue(ComplaintAttributesList.NotificationOfVerificationAction)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.NotificationOfVerificationAction, new ObjectValue(value));
            }
        }

        public ComplaintAction ResultsOfVerificationAction
        {
            get
            {
                return (ComplaintAction)((ObjectValue)GetOriginalValue(ComplaintAttributesList.ResultsOfVerificationAction)).Value;
            }
            set
            {
                SetOriginalValue(ComplaintAttributesList.ResultsOfVerificationAction, new ObjectValue(value));
            }
        }

        /// <summary>
        /// Both AddNotification overloads that take a type or a SynkFAS create their items through
        /// Notifications.NewChild.
        /// </summary>
        public ChildList Notifications
        {
            get
            {
                return GetChildList<NotificationObject>("Complaint.Notifications");
            }
        }

        /// <summary>
        /// ComplaintExpirations children carry a next date, an IsHappened flag, a comment and a
        /// linked expiration record.
        /// </summary>
        public ChildList ComplaintExpirations
        {
            get
            {
                return GetChildList<ComplaintExpiration>("Complaint.ComplaintExpirations");
            }
        }

        /// <summary>
        /// ComplaintViolations children link to ViolationsReplacements entries. Only the action
        /// name is loaded for them in AllBaseAttributes.
        /// </summary>
        public ChildList ComplaintViolations
        {
            get
            {
                return GetChildList<ComplaintViolation>("Complaint.ComplaintViolations");
            }
        }

        #region Overrides BaseObject
        /// <summary>
        /// Выполняется перед сохранением
        /// </summary>
        protected override void BeforeSave()
        {
            // A signature is required for every state except the "formed" one, so a complaint may
            // be saved unsigned only while it is still being drafted. A complaint with no state at
            // all also passes this check.
            if (this.Signature == null && this.State != null && this.State.Ident != Order.Common.ComplaintState.IdentComplaintStateСформирована)
            {
                // Throwing here aborts the save. The state ident is compared only when State is
                // non-null, so the null-state case never reaches the comparison.
                throw new Exception("Требуется подпись перед отправкой");
            }

            // The profile is taken from the context under the "МойПрофиль" key. The as-cast yields
            // null when the key is missing or holds another type, and a null result skips the
            // access check below.
            Sync.User user = Context.GetItem("МойПрофиль") as Sync.User;

            if (user != null)
            {
                // When a user profile is in the context, saving is refused unless that user's
                // reductions list contains this complaint's auction id. With no profile in the
                // context the check is skipped entirely. This reads Reduction.Id, so a complaint
                // with no auction set cannot be saved while a profile is present.
                if (user.Reductions.IndexOf(this.Reduction.Id) ==-1)
                {
                    // The message names the Reduction id that was missing from user.Reductions.
                    // The signature check above has already passed by this point.
                    throw new Exception("Отсутствует доступ к работе со аукционом ID=" + this.Reduction.Id.ToString());
                }
            }
        }
        #endregion

        #region Методы доступа к данным
        public static Complaint FetchByRegistryNumber(string registryNumber, PathsCollection path)
        {
            // The lookup key is the registry number, not the id. The result is null when no
            // complaint with that number is initialised for the requested attributes.
            ObjectID id = new ObjectID(Complaint.ClassName, ComplaintAttributesList.RegistryNumber, registryNumber);

            // формирования списка атрибутов и инициализации выходного параметра
            PathsCollection attrPath = path == null ? new PathsCollection() : path.Clone();
            // The registry number is added to whatever paths the caller passed, so IsInitObject
            // always considers the key attribute, even when path is null.
            attrPath.AddBaseAttribute(ComplaintAttributesList.RegistryNumber);

            // Fetch is called only after IsInitObject confirms the object for this key and path
            // set. Otherwise the method returns null instead of throwing.
            if (IsInitObject(id, attrPath))
                return (Complaint)Fetch(id);
            else
                return null;
        }

        /// <summary>
        /// FetchByNumber mirrors FetchByRegistryNumber, but it keys the ObjectID on Number and adds
        /// Number to the requested paths.
        /// </summary>
        public static Complaint FetchByNumber(string number, PathsCollection path)
        {
            // The ObjectID combines the class name, the Number attribute and the given value. A
            // null or empty number is passed on as it is.
            ObjectID id = new ObjectID(Complaint.ClassName, ComplaintAttributesList.Number, number);

            // формирования списка атрибутов и инициализации выходного параметра
            PathsCollection attrPath = path == null ? new PathsCollection() : path.Clone();
            attrPath.AddBaseAttribute(ComplaintAttributesList.Number);

            // A null result means no card matched the number for these paths. Callers have to
            // check for null.
            if (IsInitObject(id, attrPath))
                return (Complaint)Fetch(id);
            else
                return null;
        }

        /// <summary>
        /// The message is written into a SynkFAS registry entry for its registry number: an
        /// existing entry in the "Создан" state is reused, otherwise a new entry is built. Any
        /// failure is recorded on the message and then rethrown.
        /// </summary>
        public void AddNotification(Message message)
        {
            // сначала запишем FAS

            SynkFAS fas;
            
            // A message with no creation date is stamped with today's date, at midnight. Otherwise
            // its own date is kept. The date is written back onto the message, so the caller sees
            // the change.
            DateTime messageDate = DateTime.Today;

            // DateTime.MinValue serves as the "no date" value here, since DateTime cannot be null.
            // Any other date is kept as it is.
            if (message.CreatedDate == DateTime.MinValue)
            {
                message.CreatedDate = messageDate;
            }
            else
            {
                messageDate = message.CreatedDate;
            }

            // Everything that can fail while finding, filling or saving the entry is inside this
            // try, so the catch below covers the fetch, the XML writes and the save alike.
            try
            {
                // Only a registry entry that is still in the "created" state is reused. In that
                // case the message is written into that entry's existing document XML, and nothing
                // else on the entry changes except that an empty notice number is filled.
                fas = SynkFAS.FetchFAS(message.RegistryNumber, SynkFASState.IdentSynkFASStateСоздан, PathsCollection.NordValue, false);
                
                // FetchFAS returns null when no entry in the "Создан" state exists for the
                // registry number, and that case builds a new entry instead.
                if (fas != null)
                {
                    // When the reused entry has no SynkFASDoc, the message is not written
                    // anywhere, but the entry is still saved after the if.
                    if (fas.SynkFASDoc != null)
                    {
                        // The first message fills the notice number, and later messages never
                        // overwrite it.
                        if (fas.NoticeNumber == null || fas.NoticeNumber == "")
                        {
                            fas.NoticeNumber = message.Number;
                        }

                        // The message is saved into the node named "Document" within the entry's
                        // existing XML, so earlier messages written into the same entry stay in
                        // the document.
                        message.SaveToNord(fas.SynkFASDoc.SynkFASDocXML.Value.GenerateByName("Document"));
                    
                        //если версия документа не проставлена, то берем из текущей версии МИ
                        if (message.Version == "")
                        {
                            // Only an empty string triggers the copy. A null Version is left as it
                            // is.
                            message.Version = fas.SynkFASDoc.Version;
                        }
                    }
                }
                else
                {
                    // When no "created" entry exists for the registry number, a new one is built.
                    // Its state, a fresh message id, a signatures block dated with the current
                    // date, and a document generated from the message are all set before the
                    // single save below.
                    fas = new SynkFAS();
                    // The new entry copies the registry number, number and object guid from the
                    // message. NoticeNumber is set directly here, while a reused entry fills it
                    // only when empty.
                    fas.SynkFASRegistryNumber = message.RegistryNumber;
                    fas.CreateDate = DateTime.Now;
                    fas.NoticeNumber = message.Number;
                    fas.TableID = message.ObjectId.Guid;
                    fas.Ident = SynkFASState.IdentSynkFASStateСоздан;
                    // The State object is fetched by the same ident that is stored in fas.Ident,
                    // so the two fields agree for a new entry.
                    fas.State = SynkFASState.FetchByIdent(SynkFASState.IdentSynkFASStateСоздан, PathsCollection.EmptyPath, false);
                    fas.EpguID = NodeGenerateFAS.GenerateMessageEPGUId(false); 
                    fas.SynkFASDoc = new SynkFASDoc();
                    fas.SynkFASDoc.Version = message.Version;
                    // The "yyyy/MM/dd" pattern uses "/" as the culture's date separator in .NET,
                    // so the text written into lastChangeDate depends on the current culture.
                    fas.SynkFASDoc.SignatureXML = new NordValue(NodeGenerateFAS.GenerateFullSignaturesXSLTMessage()).Value.GenerateByName("Signatures").AppendTextChild("lastChangeDate", DateTime.Now.ToString("yyyy/MM/dd")).ParentNode;
                    // A fresh document is generated for every new entry, and the message is saved
                    // into its "Document" node before the whole NordValue is stored on SynkFASDoc.
                    NordValue nv = new NordValue(NodeGenerateFAS.GenerateFullMessageXSLT());
                    message.SaveToNord(nv.Value.GenerateByName("Document"));
                    fas.SynkFASDoc.SynkFASDocXML = nv;
                }
                
                // The save covers both paths, so a reused entry is persisted together with the
                // message written into its XML.
                fas.Save();
            }
            catch
            {
                //если не получилось сохранить FAS то обработаем ошибку
                message.CompleteStatusCode = SubscriberNotificationType.ConfigurationError;
                // The bare throw rethrows the original exception with its stack trace. The
                // message's CompleteStatusCode has already been set to ConfigurationError.
                throw;
            }
        }

        /// <summary>
        /// The existing-type check walks the whole Notifications list, so the cost grows with its
        /// length.
        /// </summary>
        public NotificationObject AddNotification(int type, DateTime startDate)
        {
            // At most one notification of each type is kept. If one of the given type already
            // exists, it is returned unchanged and startDate is ignored.
            foreach (NotificationObject node in this.Notifications)
            {
                // The match is on Type only. Two calls with the same type and different start
                // dates return the same node, keeping the first start date.
                if (node.Type == type)
                {
                    return node;
                }
            }

            // The new child is added to Notifications but not saved here. The caller has to save
            // the complaint to persist it.
            NotificationObject item = (NotificationObject)this.Notifications.NewChild();
            // StartDate and Type are set on the child after NewChild, so the list already holds
            // the item while its fields are still unset.
            item.StartDate = startDate;
            item.Type = type;

            return item;
        }

        /// <summary>
        /// Unlike the int overload, this one does not look for an existing notification, so each
        /// call adds another child even for the same fas.
        /// </summary>
        public void AddNotification(SynkFAS fas)
        {
            // As a complaint action does (ComplaintAction.AddNotification(SynkFAS)): a complaints
            // registry notification (type 8) on the FAS entry, made now by the current user for the
            // complaint's customer, due by the entry's end date. It is saved with the complaint.
            NotificationObject item = (NotificationObject)this.Notifications.NewChild();
            item.Type = 8;  //Type = 8 с - Реестр жалоб недобросовестных участников
            item.ActionSynkFAS = fas;
            item.Customer = this.Customer;
            item.User = User.GetCurrent();
            // The creation time comes from Core.Instance.TimeManager, while the SynkFAS path above
            // uses DateTime.Now for its CreateDate.
            item.CreateDate = Core.Instance.TimeManager.GetCurrentTime();
            item.StartDate = item.CreateDate;
            // RequiredDate is taken from the registry entry's EndDate, and the start is the same
            // instant as CreateDate.
            item.RequiredDate = fas.EndDate;
        }

        /// <summary>
        /// FillNamesFromParent receives this card as its argument, so the names flow from this card
        /// into each linked card.
        /// </summary>
        public void FillNamesFromChild()
        {
            // Each linked child card is loaded by id before it copies names from this card.
            // Without the load, FillNamesFromParent would run against an unfetched object. Links
            // that are null are skipped.
            if (ComplaintForOperator != null)
            {
                // The id attribute is the only one requested here. Any other attribute
                // FillNamesFromParent reads from the linked card is not part of this fetch.
                ComplaintForOperator.FetchInternal(ComplaintAttributesList.IDComplaint, false);
                ComplaintForOperator.FillNamesFromParent(this);
            }

            if (ComplaintForCustomer != null)
            {
                ComplaintForCustomer.FetchInternal(ComplaintAttributesList.IDComplaint, false);
                ComplaintForCustomer.FillNamesFromParent(this);
            }

            if (ComplaintForCommission != null)
            {
                ComplaintForCommission.FetchInternal(ComplaintAttributesList.IDComplaint, false);
                ComplaintForCommission.FillNamesFromParent(this);
            }
        }
        #endregion Методы доступа к данным

        #region Типовые перевороты в карточке

        public void Отправить_на_рассмотрение()
        {
            // Transitions are handed to the handler for the card type. Only the three complaint
            // card types are supported, and any other type throws.
            switch (CardType)
            {
                // Each case hands the card to the static handler class named after its type.
                // Adding a card type to this switch needs a matching handler method.
                case ComplaintCardType.Жалоба_оператора:
                    Жалоба_оператора.Отправить_на_рассмотрение(this);
                    break;
                case ComplaintCardType.Жалоба_заказчика:
                    Жалоба_заказчика.Отправить_на_рассмотрение(this);
                    break;
                case ComplaintCardType.Жалоба_комиссии:
                    Жалоба_комиссии.Отправить_на_рассмотрение(this);
                    break;
                default:
                    throw new Exception(string.Format("Невозможно выполнить действие над карточкой типа '{0}'", CardType.ToString()));
            }
        }
        /// <summary>
        /// Dispatches acceptance for review in the same way. Any card type other than the three
        /// complaint types throws with the same message.
        /// </summary>
        public void Принят_к_рассмотрению_по_существу()
        {
            switch (CardType)
            {
                case ComplaintCardType.Жалоба_оператора:
                    Жалоба_оператора.Принят_к_рассмотрению_по_существу(this);
                    break;
                case ComplaintCardType.Жалоба_заказчика:
                    Жалоба_заказчика.Принят_к_рассмотрению_по_существу(this);
                    break;
                case ComplaintCardType.Жалоба_комиссии:
                    Жалоба_комиссии.Принят_к_рассмотрению_по_существу(this);
                    break;
                default:
                    throw new Exception(string.Format("Невозможно выполнить действие над карточкой типа '{0}'", CardType.ToString()));
            }
        }
        /// <summary>
        /// The return transition is dispatched per card type. Cards of type Приказ or a check
        /// notification are rejected by the default case.
        /// </summary>
        public void Возвращен()
        {
            switch (CardType)
            {
                case ComplaintCardType.Жалоба_оператора:
                    Жалоба_оператора.Возвращен(this);
                    break;
                case ComplaintCardType.Жалоба_заказчика:

                    Жалоба_заказчика.Возвращен(this);
                    break;
                case ComplaintCardType.Жалоба_комиссии:
                    Жалоба_комиссии.Возвращен(this);
                    break;
                default:
                    throw new Exception(string.Format("Невозможно выполнить действие над карточкой типа '{0}'", CardType.ToString()));
            }
        }
        /// <summary>
        /// The target user is passed through unchanged to the handler, which decides how the card
        /// is forwarded.
        /// </summary>
        public void Отправлен_в_другой_контролирующий_орган(User user)
        {
            switch (CardType)
            {
                case ComplaintCardType.Жалоба_оператора:
                    Жалоба_оператора.Отправлен_в_другой_контролирующий_орган(this,user);
                    break;
                case ComplaintCardType.Жалоба_заказчика:

                    Жалоба_заказчика.Отправлен_в_другой_контролирующий_орган(this, user);
                    break;
                case ComplaintCardType.Жалоба_комиссии:
                    Жалоба_комиссии.Отправлен_в_другой_контролирующий_орган(this, user);
                    break;
                default:
                    throw new Exception(string.Format("Невозможно выполнить действие над карточкой типа '{0}'", CardType.ToString()));
            }
        }

        /// <summary>
        /// Closing follows the same three-way dispatch, and other card types throw.
        /// </summary>
        public void Закрыт()
        {
            switch (CardType)
            {
                case ComplaintCardType.Жалоба_оператора:
                    Жалоба_оператора.Закрыт(this);
                    break;
                case ComplaintCardType.Жалоба_заказчика:
                   
                    Жалоба_заказчика.Закрыт(this);
                    break;
                case ComplaintCardType.Жалоба_комиссии:
                    Жалоба_комиссии.Закрыт(this);
                    break;
                default:
                    throw new Exception(string.Format("Невозможно выполнить действие над карточкой типа '{0}'", CardType.ToString()));
            }
        }

        /// <summary>
        /// Withdrawal dispatch. RequiredWithdrawComplaint is derived from the card type and is not
        /// consulted here.
        /// </summary>
        public void Отозвана()
        {
            switch (CardType)
            {
                case ComplaintCardType.Жалоба_оператора:
                    Жалоба_оператора.Отозвана(this);
                    break;
                case ComplaintCardType.Жалоба_заказчика:

                    Жалоба_заказчика.Отозвана(this);
                    break;
                case ComplaintCardType.Жалоба_комиссии:
                    Жалоба_комиссии.Отозвана(this);
                    break;
                default:
                    throw new Exception(string.Format("Невозможно выполнить действие над карточкой типа '{0}'", CardType.ToString()));
            }
        }

        /// <summary>
        /// The prescription action is passed through to the handler unchanged. Nothing here checks
        /// it for null.
        /// </summary>
        public void Выдано_предписание(ComplaintAction предписание)
        {
            switch (CardType)
            {
                case ComplaintCardType.Жалоба_оператора:
                    Жалоба_оператора.Выдано_предписание(this, предписание);
                    break;
                case ComplaintCardType.Жалоба_заказчика:

                    Жалоба_заказчика.Выдано_предписание(this, предписание);
                    break;
                case ComplaintCardType.Жалоба_комиссии:
                    Жалоба_комиссии.Выдано_предписание(this, предписание);
                    break;
                default:
                    throw new Exception(string.Format("Невозможно выполнить действие над карточкой типа '{0}'", CardType.ToString()));
            }
        }

        /// <summary>
        /// The notification action is passed through unchanged. Only the three complaint card types
        /// are accepted.
        /// </summary>
        public void Выдано_уведомление_о_проверке(ComplaintAction уведомление)
        {
            switch (CardType)
            {
                case ComplaintCardType.Жалоба_оператора:
                    Жалоба_оператора.Выдано_уведомление_о_проверке(this, уведомление);
                    break;
                case ComplaintCardType.Жалоба_заказчика:

                    Жалоба_заказчика.Выдано_уведомление_о_проверке(this, уведомление);
                    break;
                case ComplaintCardType.Жалоба_комиссии:
                    Жалоба_комиссии.Выдано_уведомление_о_проверке(this, уведомление);
                    break;
                default:
                    throw new Exception(string.Format("Невозможно выполнить действие над карточкой типа '{0}'", CardType.ToString()));
            }
        }

        public void Создать_карточки(bool fl_operator, bool fl_customer, bool fl_commission)
        {
            // Child cards can be created only from a check-notification card. The three flags
            // choose which of the child cards are created.
            switch (CardType)
            {
                case ComplaintCardType.Уведомление_о_проведении_проверки:
                    // The three flags are forwarded in order: operator, customer, commission. The
                    // handler decides what to create for each.
                    Уведомление_о_проведении_проверки.Создать_карточки(this, fl_operator, fl_customer, fl_commission);
                    break;
                default:
                    throw new Exception(string.Format("Невозможно выполнить действие над карточкой типа '{0}'", CardType.ToString()));
            }
        }
        #endregion

        #region Карточки к жалобам

        public ComplaintAction Карточка(int type)
        {
            // This returns the first matching action in the auction's list, whereas the named
            // lookups below return the last one. Changing either side alters which card is picked
            // when types repeat. The result is null when nothing matches.
            foreach (ComplaintAction complaintAction in Reduction.ComplaintActions)
            {
                // The action's Type is cast to int so it can be compared with the numeric
                // argument. Any int that matches no action type returns null.
                if ((int)complaintAction.Type == type)
                {
                    return complaintAction;
                }
            }

            return null;
        }

        // методы получения карточек

        public ComplaintAction Карточка_Возврата()
        {
            ComplaintAction result = null;

            // This scans every action attached to the auction, not only the ones belonging to this
            // complaint. When several match, the last one in list order wins. Reduction must be
            // set, or the loop fails.
            foreach (ComplaintAction complaintAction in Reduction.ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Уведомление_о_возврате)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// Same pattern as Карточка_Возврата: it scans Reduction.ComplaintActions and keeps the
        /// last action of this type.
        /// </summary>
        public ComplaintAction Карточка_передача_по_подведомственности()
        {
            ComplaintAction result = null;

            foreach (ComplaintAction complaintAction in Reduction.ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Уведомление_о_передаче_по_подведомственности)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// This scans the Reduction's actions for the unscheduled check notification type, keeping
        /// the last match.
        /// </summary>
        public ComplaintAction Карточка_принятия_к_рассмотрению()
        {
            ComplaintAction result = null;

            foreach (ComplaintAction complaintAction in Reduction.ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Уведомление_о_назначении_внеплановой_проверки)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// This keeps the last action in the Reduction's list whose type is Отмена_блокировки, or
        /// null when there is none.
        /// </summary>
        public ComplaintAction Карточка_Отмена_блокировки_аукциона()
        {
            ComplaintAction result = null;

            foreach (ComplaintAction complaintAction in Reduction.ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Отмена_блокировки)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// This searches the Reduction's list. RequiredWithdrawComplaint tests the card's own type
        /// for the same-named value, not this list.
        /// </summary>
        public ComplaintAction Карточка_Решение_о_блокировке_аукциона()
        {
            ComplaintAction result = null;

            foreach (ComplaintAction complaintAction in Reduction.ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Решение_о_блокировке_аукциона)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// This scans the Reduction's actions, and the last action of the new-date type wins.
        /// </summary>
        public ComplaintAction Карточка_Уведомления_о_новой_дате_рассмотрения_жалобы()
        {
            ComplaintAction result = null;

            foreach (ComplaintAction complaintAction in Reduction.ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Уведомление_о_новой_дате_рассмотрения_жалобы)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// The withdrawal notice lookup is taken from the Reduction's list, not from the
        /// complaint's own actions.
        /// </summary>
        public ComplaintAction Карточка_Отзыва_жалобы()
        {
            ComplaintAction result = null;

            foreach (ComplaintAction complaintAction in Reduction.ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Уведомление_об_отзыве_жалобы)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// The last action of this type in the Reduction's list is returned.
        /// </summary>
        public ComplaintAction Карточка_Уведомление_отзыва_жалобы()
        {
            ComplaintAction result = null;

            foreach (ComplaintAction complaintAction in Reduction.ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Уведомление_о_выполнении_действий_по_итогам_рассмотрения_отзыва_жалобы)
                {
                    result = complaintAction;
                }
            }

            return result;
        }


        public ComplaintAction Карточка_Ответа_на_жалобу()
        {
            ComplaintAction result = null;

            // Unlike the lookups above, this one searches the complaint's own action list rather
            // than the auction's. When several actions share the type, the loop keeps the last one
            // in list order, not the one with the latest date.
            foreach (ComplaintAction complaintAction in ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Уведомление_о_дате_рассмотрения_жалобы_по_существу)
                {
                    result = complaintAction;
                }
            }

            return result;
        }
        /// <summary>
        /// Like Карточка_Ответа_на_жалобу, this searches the complaint's own ComplaintActions,
        /// keeps the last match, and does not check the card type.
        /// </summary>
        public ComplaintAction Карточка_Выдачи_предписания()
        {
            ComplaintAction result = null;

            foreach (ComplaintAction complaintAction in ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Предписание)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// The last action of type Решение in the complaint's own list is returned. The check
        /// variant below repeats the same search.
        /// </summary>
        public ComplaintAction Карточка_Результатов_рассмотрения_жалобы()
        {
            ComplaintAction result = null;
            
            foreach (ComplaintAction complaintAction in ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Решение)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// This scans the complaint's own list for the execution message type and returns null when
        /// there is none.
        /// </summary>
        public ComplaintAction Карточка_Исполнения_предписания()
        {
            ComplaintAction result = null;
            
            foreach (ComplaintAction complaintAction in ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Сообщение_об_исполнении_предписания)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// This returns the last extension request action in the complaint's own list.
        /// </summary>
        public ComplaintAction Карточка_Ходатайство_продления_исполнения_предписания()
        {
            ComplaintAction result = null;
            
            foreach (ComplaintAction complaintAction in ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Ходатайство_об_отсрочке_исполнения_предписания)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// This returns the last extension action in the complaint's own list.
        /// </summary>
        public ComplaintAction Карточка_Продления_исполнения_предписания()
        {
            ComplaintAction result = null;
            
            foreach (ComplaintAction complaintAction in ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Отсрочка_исполнения_предписания)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        /// <summary>
        /// This returns the last action of the execution decision type in the complaint's own list.
        /// </summary>
        public ComplaintAction Карточка_Принятия_решения_об_исполнении_предписания()
        {
            ComplaintAction result = null;
            
            foreach (ComplaintAction complaintAction in ComplaintActions)
            {
                if (complaintAction.Type == ComplaintActionType.Решение_об_исполнении_предписания)
                {
                    result = complaintAction;
                }
            }

            return result;
        }

        // ----------------------------------------------------------
        // методы получения карточек из юниорских жалоб


        public ComplaintAction Карточка_уведомления_о_проведении_проверки()
        {
            // This indexed loop keeps the last match, the same as the foreach loops above. It does
            // not check the card type.
            ComplaintAction result = null;

            // The count is read once before the loop, so the loop runs over the list's size at
            // that moment.
            int count = ComplaintActions.Count;

            for (int i = 0; i < count; i++)
            {
                if (ComplaintActions[i].Type == ComplaintActionType.Уведомление_о_проведении_проверки)
                {
                    result = ComplaintActions[i];
                }
            }


            return result;
        }

        /// <summary>
        /// Same indexed search for the new date, time and place notification. The last match wins
        /// and the card type is not checked.
        /// </summary>
        public ComplaintAction Карточка_уведомления_о_новой_дате_времени_и_месте_проведения_проверки()
        {
            ComplaintAction result = null;

            int count = ComplaintActions.Count;

            for (int i = 0; i < count; i++)
            {
                if (ComplaintActions[i].Type == ComplaintActionType.Уведомление_о_новой_дате_времени_и_месте_проведения_проверки)
                {
                    result = ComplaintActions[i];
                }
            }

            return result;
        }

        public ComplaintAction Карточка_выдачи_предписания_по_итогам_проверки()
        {
            // These check-related lookups are allowed only on a child card (card type Приказ).
            // Calling one on any other card type throws rather than returning null.
            if (CardType != ComplaintCardType.Приказ)
            {
                throw new Exception("Ошибка программы: выполняется метод Карточка_выдачи_предписания_по_итогам_проверки для жалобы, которая не является юниорской");
            }

            ComplaintAction result = null;

            // The count is taken only after the card type check has passed, so a card of the wrong
            // type never touches ComplaintActions.
            int count = ComplaintActions.Count;

            for (int i = 0; i < count; i++)
            {
                if (ComplaintActions[i].Type == ComplaintActionType.Предписание)
                {
                    result = ComplaintActions[i];
                }
            }


            return result;
        }

        /// <summary>
        /// Unlike the neighbouring check lookups, this one does not check for Приказ. It returns
        /// the same result as Карточка_Результатов_рассмотрения_жалобы.
        /// </summary>
        public ComplaintAction Карточка_результатов_проведения_проверки()
        {
            ComplaintAction result = null;

            int count = ComplaintActions.Count;

            for (int i = 0; i < count; i++)
            {
                if (ComplaintActions[i].Type == ComplaintActionType.Решение)
                {
                    result = ComplaintActions[i];
                }
            }

            return result;
        }

        /// <summary>
        /// This throws for any card type other than Приказ, then returns the last execution message
        /// action.
        /// </summary>
        public ComplaintAction Карточка_Исполнения_предписания_проверки()
        {
            if (CardType != ComplaintCardType.Приказ)
            {
                throw new Exception("Ошибка программы: выполняется метод Карточка_Исполнения_предписания_проверки для жалобы, которая не является юниорской");
            }

            ComplaintAction result = null;

            int count = ComplaintActions.Count;

            for (int i = 0; i < count; i++)
            {
                if (ComplaintActions[i].Type == ComplaintActionType.Сообщение_об_исполнении_предписания)
                {
                    result = ComplaintActions[i];
                }
            }

            return result;
        }

        /// <summary>
        /// Same Приказ check, then the last extension request action in the list.
        /// </summary>
        public ComplaintAction Карточка_Ходатайство_продления_исполнения_предписания_проверки()
        {
            if (CardType != ComplaintCardType.Приказ)
            {
                throw new Exception("Ошибка программы: выполняется метод Карточка_Ходатайство_продления_исполнения_предписания_проверки для жалобы, которая не является юниорской");
            }

            ComplaintAction result = null;

            int count = ComplaintActions.Count;

            for (int i = 0; i < count; i++)
            {
                if (ComplaintActions[i].Type == ComplaintActionType.Ходатайство_об_отсрочке_исполнения_предписания)
                {
                    result = ComplaintActions[i];
                }
            }

            return result;
        }

        /// <summary>
        /// Same Приказ check, then the last extension action in the list.
        /// </summary>
        public ComplaintAction Карточка_Продления_исполнения_предписания_проверки()
        {
            if (CardType != ComplaintCardType.Приказ)
            {
                throw new Exception("Ошибка программы: выполняется метод Карточка_Продления_исполнения_предписания_проверки для жалобы, которая не является юниорской");
            }

            ComplaintAction result = null;

            int count = ComplaintActions.Count;

            for (int i = 0; i < count; i++)
            {
                if (ComplaintActions[i].Type == ComplaintActionType.Отсрочка_исполнения_предписания)
                {
                    result = ComplaintActions[i];
                }
            }

            return result;
        }

        /// <summary>
        /// Same Приказ check. The exception text differs from its siblings, but the check is
        /// identical.
        /// </summary>
        public ComplaintAction Карточка_Принятия_решения_об_исполнении_предписания_проверки()
        {
            if (CardType != ComplaintCardType.Приказ)
            {
                throw new Exception("Ошибка программы: выполняется метод Карточка_Принятия_решения_об_исполнении_предписания_проверки для исполнения_предписания которая не является юниорской");
            }

            ComplaintAction result = null;

            int count = ComplaintActions.Count;

            for (int i = 0; i < count; i++)
            {
                if (ComplaintActions[i].Type == ComplaintActionType.Решение_об_исполнении_предписания)
                {
                    result = ComplaintActions[i];
                }
            }

            return result;
        }


        #endregion //Карточки к жалобам



        #region Util methods
        /// <summary>
        /// Получить карточку с самой последней датой среди карточек одного типа
        /// </summary>
        /// <param name="type">Тип документа</param>
        public ComplaintAction GetLastComplaintActionByType(int type)
        {
            // The result is null when no action has the type. The first match is taken
            // unconditionally because searchAction is still null.
            ComplaintAction searchAction = null;

            foreach (ComplaintAction complaintAction in ComplaintActions)
            {
                if ((int)complaintAction.Type == type)
                {
                    // The strict comparison keeps the earlier element when two actions share the
                    // same StartDate. For example, with two actions of the type dated the 3rd and
                    // one dated the 5th, the action dated the 5th is returned, and of the two
                    // dated the 3rd only the first could win.
                    if (searchAction == null || searchAction.StartDate < complaintAction.StartDate)
                    {
                        searchAction = complaintAction;
                    }
                }
            }

            return searchAction;
        }
        #endregion //Util methods

        #region Вспомогательные методы
        /// <summary>
        /// Создание пользовательской жалобы
        /// </summary>
        /// <param name="reduction">Аукцион</param>
        /// <param name="complainOfOperator">Признак жалобы на оператора</param>
        /// <param name="complainOfCustomer">Признак жалобы на заказчика</param>
        /// <param name="complainOfCommission">Признак жалобы на комиссию</param>
        public static Complaint CreateUserComplaint(Reduction reduction, bool complainOfOperator, bool complainOfCustomer, bool complainOfCommission)
        {
            // создаем жалобу
            Complaint complaint = Order.NodeGenerateComplaint.CreateUserComplaint(reduction,
                                                                    reduction.ParticipantHim.Participant.Id,
                                                                    reduction.Customer.Id);

            // вид карточки по признакам: на оператора, на заказчика или на комиссию
            if (complainOfOperator)
            {
                // The flags are tested in order and the first true one wins. For example, (true,
                // true, false) gives an operator complaint. If all are false, CardType keeps
                // whatever the generator set. The generator call above reads
                // reduction.ParticipantHim.Participant.Id and reduction.Customer.Id, so both must
                // be set.
                complaint.CardType = GetPregeneratedObject<ComplaintCardType>(ComplaintCardType.IdЖалоба_оператора);
            }
            else if (complainOfCustomer)
            {
                complaint.CardType = GetPregeneratedObject<ComplaintCardType>(ComplaintCardType.IdЖалоба_заказчика);
            }
            else if (complainOfCommission)
            {
                complaint.CardType = GetPregeneratedObject<ComplaintCardType>(ComplaintCardType.IdЖалоба_комиссии);
            }
            
            // сохраняем
            complaint.Save();

            // The complaint was saved just before this return, so BeforeSave's signature and
            // profile access checks have already run against the Reduction it was built for.
            return complaint;
        }

        /// <summary>
        /// The Reduction is loaded by id and passed to GetLastComplaint with a null second
        /// argument. That method decides which complaint counts as the last.
        /// </summary>
        public static Complaint GetLastReductionComplaint(int reductionId)
        {
            return GetLastComplaint(LoadObject<Reduction>(reductionId), null);
        }

        public string GetSupervisoryAuthorityName()
        {
            // An empty string is returned when there is no authority or it has no second name, so
            // callers never receive null.
            if (SupervisoryAuthority == null)
            {
                return "";
            }

            if (SupervisoryAuthority.SecondName == null)
            {
                return "";
            }

            // This value comes from the linked User, not from the stored SupervisoryAuthorityName
            // attribute, so the two can differ.
            return SupervisoryAuthority.SecondName;
        }

        #endregion //Вспомогательные методы
    }
}
