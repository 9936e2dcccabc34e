using System;
using System.Collections.Generic;

namespace Order.Common.MessageObject.Common.Contract.Factories
{
    /// <summary>The notices about a contract: one message of a notice type, or the notices of a terminated contract.</summary>
    public static class MessageFactory
    {
        public const int Contract_ContractAgreementRequestCreated = 1;
        public const int Contract_ContractTerminatedForCustomer = 2;
        public const int Contract_ContractTerminatedForParticipant = 3;
        public const int Contract_ReductionCancelContractPublished = 4;
        public const int Contract_ReductionCancelContractCanceled = 5;
        public const int Contract_ParticipantWithCreditAvoidedSigning = 6;
        public const int Contract_20DaysToSignContractAreExpired = 7;

        private static readonly Dictionary<int, string> Themes = new Dictionary<int, string>
        {
            { Contract_ContractAgreementRequestCreated, "Создан запрос на согласование контракта" },
            { Contract_ContractTerminatedForCustomer, "Контракт расторгнут" },
            { Contract_ContractTerminatedForParticipant, "Контракт расторгнут" },
            { Contract_ReductionCancelContractPublished, "Размещен протокол отказа от заключения контракта" },
            { Contract_ReductionCancelContractCanceled, "Отменен протокол отказа от заключения контракта" },
            { Contract_ParticipantWithCreditAvoidedSigning, "Участник, получивший кредит, признан уклонившимся от заключения контракта" },
            { Contract_20DaysToSignContractAreExpired, "Истекли двадцать дней на подписание контракта" },
        };

        /// <summary>A notice of the type about the contract for its participant and customer, dated at the start (an unknown type has the theme "Уведомление по контракту").</summary>
        public static Message Create(global::Order.Common.Contract contract, int notificationType, Participant participant, Customer customer, DateTime startDate, int? versionModification = null)
        {
            string theme;
            if (!Themes.TryGetValue(notificationType, out theme))
            {
                theme = "Уведомление по контракту";
            }

            var message = new Message();
            message.Date = startDate;
            message.Theme = theme;
            message.MessageText = string.Format("{0}: контракт № {1}{2}", theme, contract.ContractNumber,
                versionModification.HasValue ? string.Format(", изменение {0}", versionModification.Value) : string.Empty);
            message.Reduction = contract.Reduction;
            message.Participant = participant;
            message.Customer = customer;
            return message;
        }

        /// <summary>The notices that the contract is terminated on the request: one for the customer, one for the participant.</summary>
        public static List<Message> CreateForTerminatedContract(global::Order.Common.Contract contract, RequestForContractTermination request)
        {
            var now = SessionContext.GetTimestamp();
            return new List<Message>
            {
                Create(contract, Contract_ContractTerminatedForCustomer, null, contract.Customer, now),
                Create(contract, Contract_ContractTerminatedForParticipant, contract.Participant, null, now),
            };
        }
    }
}
