using System;
using System.Linq;
using ORM.Engine;
using Order.Common.Logic;

namespace Order.Common
{
    /// <summary>
    /// What the protocols of a procedure share when they are made, deleted or returned to their forming.
    /// </summary>
    public partial class Reduction
    {
        /// <summary>
        /// A new protocol of the type, forming, over the applications it considers; for the delayed publication a
        /// copy of the procedure's protocol of the type, with its data and the commission's decisions.
        /// </summary>
        private ReductionProtocol CreateProtocol(ProtocolType type, bool isForDelayedPublication)
        {
            var protocol = new ReductionProtocol
            {
                Reduction = this, ProtocolType = type, Version = type.ID, Status = CommonState.Формирование,
                ReductionChangeNumber = ChangeNumber, ChangeDate = DateTime.Now, IsDelayedPublicationCopy = isForDelayedPublication
            };
            if (!isForDelayedPublication)
                protocol.CreateProtocolLotParticipantsForUnconsideredLotParticipants();
            protocol.Save();
            var source = isForDelayedPublication ? Протоколы(type).LastOrDefault() : null;
            if (source != null)
                ReductionProtocolsLogic.SynchronizeDelayedPublicationProtocolCopy(source.ID, protocol.ID);
            return protocol;
        }

        /// <summary>The protocols of the type (only the copies for the delayed publication, if asked) with the decisions in them.</summary>
        private void DeleteProtocols(ProtocolType type, bool onlyDelayedPublicationCopies)
        {
            foreach (var protocol in ProtocolLine_DB.Where(p => p.ProtocolType != null && p.ProtocolType.ID == type.ID
                && (p.IsDelayedPublicationCopy || !onlyDelayedPublicationCopies)).ToList())
            {
                foreach (var participant in protocol.ProtocolLotParticipants.Cast<ProtocolLotParticipant>().ToList())
                {
                    foreach (var commission in participant.Commissions.ToList())
                        commission.Delete();
                    participant.Delete();
                }
                foreach (var link in protocol.ListCommissionsWithoutLot.Cast<BaseObject>().ToList())
                    link.Delete();
                protocol.Delete();
            }
        }

        /// <summary>
        /// The published protocols of the type are forming again, the applications considered by them (in the given
        /// statuses) take the status they had before, the procedure is back in the state, from the new start of the
        /// consideration when one is given; the action notes the comment.
        /// </summary>
        private void ReturnProtocolsInStateFormation(ProtocolType type, LotParticipantStatus previousStatus, ReductionState state,
            DateTime? considerationStartDate, string actionType, string comment, params LotParticipantStatus[] consideredStatuses)
        {
            foreach (var protocol in Протоколы(type).Where(p => p.PublicationDate != null))
            {
                protocol.PublicationDate = null;
                protocol.Status = CommonState.Формирование;
                protocol.Save();
            }
            foreach (var lotParticipant in LotParticipants.Where(lp => В_статусе(lp, consideredStatuses)).ToList())
            {
                lotParticipant.Status = previousStatus;
                lotParticipant.Save();
            }
            if (considerationStartDate != null && ReductionLot != null)
            {
                ReductionLot.SetValue("ConsiderationStartDate", considerationStartDate.Value);
                ReductionLot.Save();
            }
            State = state;
            AddAction(actionType, comment);
            SaveAndSynchProcedure();
        }
    }
}
