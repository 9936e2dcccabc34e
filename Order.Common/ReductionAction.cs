/*
 * Defines the persisted record of one action on a Reduction. It holds when the action happened,
 * who took part (User, Customer, Participant) and the Stage, Status and State in force. It also
 * keeps an optional signature, comment and document file. The class holds only data, with no
 * behaviour of its own.
 */
using System;
using ORM.Engine;


namespace Order.Common
{
    [Serializable]
    public class ReductionAction : BaseObject
    {
        /// <summary>
        /// The private setter means only code inside this class can assign the value; elsewhere it
        /// can only be read.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get;
            private set;
        }

        #region Свойства
        /// <summary> Идентификатор </summary>
        public int ID
        {
            get;
            set;
        }

        public Reduction Reduction
        {
            get;
            set;
        }

        public string ActionType
        {
            get;
            set;
        }
        public DateTime ActionDate
        {
            get;
            set;
        }
        public DateTime LastOfferTime
        {
            get;
            set;
        }

        public User User
        {
            get;
            set;
        }

        public Customer Customer
        {
            get;
            set;
        }

        public Participant Participant
        {
            get;
            set;
        }

        public ReductionStage Stage
        {
            get;
            set;
        }

        public ReductionStatus Status
        {
            get;
            set;
        }

        public ReductionState State
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as raw bytes, like GlobalAction.Signature.
        /// </summary>
        public Byte[] Signature
        {
            get;
            set;
        }

        public String Comment
        {
            get;
            set;
        }

        /// <summary> Сведения о выгруженном файле Документации об аукционе</summary>
        public DocumentFile DocumentFile
        {
            get;
            set;
        }

        #endregion
    }
}
