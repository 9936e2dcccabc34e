using System;

namespace Order
{
    /// <summary>
    /// Заготовки документов реестра жалоб (ФАС): the identifiers and the empty XML skeletons into which the messages
    /// of a complaint are written.
    /// </summary>
    public static class NodeGenerateFAS
    {
        /// <summary>
        /// A new message identifier for the public services portal (ЕПГУ): a GUID, in braces when asked.
        /// </summary>
        public static string GenerateMessageEPGUId(bool withBraces)
        {
            return Guid.NewGuid().ToString(withBraces ? "B" : "D");
        }

        /// <summary>The empty block of signatures of a registry document.</summary>
        public static string GenerateFullSignaturesXSLTMessage()
        {
            return "<Signatures />";
        }

        /// <summary>The empty registry message with its document node, where a message is saved.</summary>
        public static string GenerateFullMessageXSLT()
        {
            return "<Message><Document /></Message>";
        }
    }

    /// <summary>
    /// Создание карточек жалоб.
    /// </summary>
    public static class NodeGenerateComplaint
    {
        /// <summary>
        /// A new complaint of a participant against the customer of an auction, in the state "Формирование",
        /// created now by the session's user. It is not saved here.
        /// </summary>
        public static Order.Common.Complaint CreateUserComplaint(Order.Common.Reduction reduction, int participantId, int customerId)
        {
            var complaint = new Order.Common.Complaint();
            complaint.Reduction = reduction;
            complaint.Participant = ORM.Engine.BaseObject.LoadObject<Order.Common.Participant>(participantId);
            complaint.Customer = ORM.Engine.BaseObject.LoadObject<Order.Common.Customer>(customerId);
            complaint.OwnerUser = Order.Common.GlobalProcessor.CurrentUser;
            complaint.State = Order.Common.ComplaintState.Формирование;
            complaint.CreateDate = DateTime.Now;
            complaint.LastChangeDate = complaint.CreateDate;
            return complaint;
        }
    }
}
