using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// A kind of contract action, a stored row named by its constant identifier (the action's name); the state the
    /// contract takes with it is named the same way.
    /// </summary>
    [Serializable]
    public partial class ContractActionType
    {
        public const string ContractSignedParticipantId = "Контракт подписан участником";
        public const string ContractRejectedParticipantId = "Участник отказался от подписания контракта";
        public const string ContractExpiredParticipantId = "Истек срок подписания контракта участником";
        public const string ContractTerminatedCustomerId = "Контракт расторгнут заказчиком";
        public const string ContractTerminatedParticipantId = "Контракт расторгнут участником";
        public const string ContractAgreementRejectedSupervisoryAuthorityId = "Соглашение отклонено контролирующим органом";
        public const string ContractAlreadyConcluded = "Контракт уже заключен";
        public const string ContractSignCustomerOffKnowlegments = "Контракт подписан заказчиком вне площадки";
        public const string ContractPrepareFailure = "Ошибка подготовки контракта";

        public int ID
        {
            get { return Get<int>("ID"); }
            set { Set("ID", value); }
        }

        public int Id
        {
            get { return ID; }
            set { ID = value; }
        }

        /// <summary>The constant identifier: the action's name.</summary>
        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        /// <summary>The constant identifier of the state the contract takes with the action.</summary>
        public string ContractStateId
        {
            get { return Get<string>("ContractStateId"); }
            set { Set("ContractStateId", value); }
        }

        /// <summary>The ID of the stored action type with the constant identifier.</summary>
        public static int ByConstIdArch(string constId)
        {
            var type = Fetcher.ByConstIdArch(constId).FetchOne();
            if (type == null)
                throw new KeyNotFoundException("ContractActionType '" + constId + "' is not stored");
            return type.ObjectID;
        }

        /// <summary>A query over the stored action types; a type's constant identifier is its name.</summary>
        public static new ContractActionTypeFetcher Fetcher
        {
            get { return new ContractActionTypeFetcher(); }
        }
    }

    public class ContractActionTypeFetcher
    {
        private Criterion _criterion;

        private ContractActionTypeFetcher Where(Criterion condition)
        {
            _criterion = _criterion == null ? condition : _criterion & condition;
            return this;
        }

        public ContractActionTypeFetcher ByConstIdArch(string constId)
        {
            return Where(Criterion.Equal("Name", constId));
        }

        public ContractActionTypeFetcher ByConstId(string constId)
        {
            return ByConstIdArch(constId);
        }

        public ContractActionTypeFetcher ByID(int id)
        {
            return Where(Criterion.Equal("ID", id));
        }

        public List<ContractActionType> Fetch()
        {
            return new ContractActionType().FindObjects(_criterion).Cast<ContractActionType>().ToList();
        }

        public ContractActionType FetchOne()
        {
            return Fetch().FirstOrDefault();
        }
    }
}
