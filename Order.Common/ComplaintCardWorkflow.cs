/*
 * Moves a complaint card through its review states and creates the child cards of a check
 * notification. Each transition sets the card's state and LastChangeDate and then saves it. Some
 * transitions first set one attribute they carry, and that value is stored in the same save. The
 * three complaint kinds expose the same eight transitions by delegating to one shared set. The
 * check notification instead creates Приказ child cards, links them to itself and saves itself
 * last.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// The transitions of a complaint card: each puts the card into its state, keeps what the transition
    /// brings (the authority, the prescription, the notification), stamps the change date and saves the card.
    /// </summary>
    internal static class ComplaintCardTransitions
    {
        /// <summary>
        /// Sets the state and the change date before the single Save, so both are stored together;
        /// the time is taken from DateTime.Now and no history record is written here.
        /// </summary>
        private static void Перевести(Complaint жалоба, ComplaintState состояние)
        {
            жалоба.State = состояние;
            жалоба.LastChangeDate = DateTime.Now;
            жалоба.Save();
        }

        public static void Отправить_на_рассмотрение(Complaint жалоба)
        {
            // Assigned before the transition so the send date is stored by the same save as the
            // new state.
            жалоба.SendDate = DateTime.Now;
            Перевести(жалоба, ComplaintState.Отправлен);
        }

        public static void Принят_к_рассмотрению_по_существу(Complaint жалоба)
        {
            Перевести(жалоба, ComplaintState.Принят_к_рассмотрению_по_существу);
        }

        public static void Возвращен(Complaint жалоба)
        {
            Перевести(жалоба, ComplaintState.Возвращен);
        }

        public static void Отправлен_в_другой_контролирующий_орган(Complaint жалоба, User орган)
        {
            // Assigned before Перевести so the authority and the state are saved together; a null
            // authority is stored as given.
            жалоба.SupervisoryAuthority = орган;
            Перевести(жалоба, ComplaintState.Отправлен_в_другой_контролирующий_орган);
        }

        public static void Закрыт(Complaint жалоба)
        {
            Перевести(жалоба, ComplaintState.Закрыт);
        }

        public static void Отозвана(Complaint жалоба)
        {
            Перевести(жалоба, ComplaintState.Отозвана);
        }

        public static void Выдано_предписание(Complaint жалоба, ComplaintAction предписание)
        {
            // The prescription action is linked first, so the saved card never shows the
            // prescription-issued state without its action.
            жалоба.IssuingPrescriptionsAction = предписание;
            Перевести(жалоба, ComplaintState.Выдано_предписание);
        }

        public static void Выдано_уведомление_о_проверке(Complaint жалоба, ComplaintAction уведомление)
        {
            // Linked before the save, as with the prescription, so the state and its notification
            // action are stored together.
            жалоба.NotificationOfVerificationAction = уведомление;
            Перевести(жалоба, ComplaintState.Выдано_уведомление_о_проведении_проверки);
        }
    }

    /// <summary>Порядок работы с жалобой на действия оператора.</summary>
    public static class Жалоба_оператора
    {
        /// <summary>
        /// Each method forwards to the shared transition unchanged, so all three complaint kinds
        /// behave the same way. A kind-specific change belongs in that kind's wrapper, not in
        /// ComplaintCardTransitions.
        /// </summary>
        public static void Отправить_на_рассмотрение(Complaint жалоба) { ComplaintCardTransitions.Отправить_на_рассмотрение(жалоба); }
        public static void Принят_к_рассмотрению_по_существу(Complaint жалоба) { ComplaintCardTransitions.Принят_к_рассмотрению_по_существу(жалоба); }
        public static void Возвращен(Complaint жалоба) { ComplaintCardTransitions.Возвращен(жалоба); }
        public static void Отправлен_в_другой_контролирующий_орган(Complaint жалоба, User орган) { ComplaintCardTransitions.Отправлен_в_другой_контролирующий_орган(жалоба, орган); }
        public static void Закрыт(Complaint жалоба) { ComplaintCardTransitions.Закрыт(жалоба); }
        public static void Отозвана(Complaint жалоба) { ComplaintCardTransitions.Отозвана(жалоба); }
        public static void Выдано_предписание(Complaint жалоба, ComplaintAction предписание) { ComplaintCardTransitions.Выдано_предписание(жалоба, предписание); }
        public static void Выдано_уведомление_о_проверке(Complaint жалоба, ComplaintAction уведомление) { ComplaintCardTransitions.Выдано_уведомление_о_проверке(жалоба, уведомление); }
    }

    /// <summary>Порядок работы с жалобой на действия заказчика.</summary>
    public static class Жалоба_заказчика
    {
        public static void Отправить_на_рассмотрение(Complaint жалоба) { ComplaintCardTransitions.Отправить_на_рассмотрение(жалоба); }
        public static void Принят_к_рассмотрению_по_существу(Complaint жалоба) { ComplaintCardTransitions.Принят_к_рассмотрению_по_существу(жалоба); }
        public static void Возвращен(Complaint жалоба) { ComplaintCardTransitions.Возвращен(жалоба); }
        public static void Отправлен_в_другой_контролирующий_орган(Complaint жалоба, User орган) { ComplaintCardTransitions.Отправлен_в_другой_контролирующий_орган(жалоба, орган); }
        public static void Закрыт(Complaint жалоба) { ComplaintCardTransitions.Закрыт(жалоба); }
        public static void Отозвана(Complaint жалоба) { ComplaintCardTransitions.Отозвана(жалоба); }
        public static void Выдано_предписание(Complaint жалоба, ComplaintAction предписание) { ComplaintCardTransitions.Выдано_предписание(жалоба, предписание); }
        public static void Выдано_уведомление_о_проверке(Complaint жалоба, ComplaintAction уведомление) { ComplaintCardTransitions.Выдано_уведомление_о_проверке(жалоба, уведомление); }
    }

    /// <summary>Порядок работы с жалобой на действия комиссии.</summary>
    public static class Жалоба_комиссии
    {
        public static void Отправить_на_рассмотрение(Complaint жалоба) { ComplaintCardTransitions.Отправить_на_рассмотрение(жалоба); }
        public static void Принят_к_рассмотрению_по_существу(Complaint жалоба) { ComplaintCardTransitions.Принят_к_рассмотрению_по_существу(жалоба); }
        public static void Возвращен(Complaint жалоба) { ComplaintCardTransitions.Возвращен(жалоба); }
        public static void Отправлен_в_другой_контролирующий_орган(Complaint жалоба, User орган) { ComplaintCardTransitions.Отправлен_в_другой_контролирующий_орган(жалоба, орган); }
        public static void Закрыт(Complaint жалоба) { ComplaintCardTransitions.Закрыт(жалоба); }
        public static void Отозвана(Complaint жалоба) { ComplaintCardTransitions.Отозвана(жалоба); }
        public static void Выдано_предписание(Complaint жалоба, ComplaintAction предписание) { ComplaintCardTransitions.Выдано_предписание(жалоба, предписание); }
        public static void Выдано_уведомление_о_проверке(Complaint жалоба, ComplaintAction уведомление) { ComplaintCardTransitions.Выдано_уведомление_о_проверке(жалоба, уведомление); }
    }

    /// <summary>Порядок работы с уведомлением о проведении проверки.</summary>
    public static class Уведомление_о_проведении_проверки
    {
        /// <summary>
        /// Creates the chosen child cards (kind Приказ) of the notification: each takes the notification as its parent,
        /// its auction and the names from it, and is linked to the notification, which is saved with the links.
        /// </summary>
        public static void Создать_карточки(Complaint уведомление, bool fl_operator, bool fl_customer, bool fl_commission)
        {
            // The flags are independent. For example, operator true, customer false and commission
            // true creates two cards, leaves ComplaintForCustomer as it was, and saves three
            // times. A set flag replaces any card already linked in that slot.
            if (fl_operator)
                уведомление.ComplaintForOperator = Создать_карточку(уведомление);
            if (fl_customer)
                уведомление.ComplaintForCustomer = Создать_карточку(уведомление);
            if (fl_commission)
                уведомление.ComplaintForCommission = Создать_карточку(уведомление);
            // Runs after every child card has been saved, so the links stored with the
            // notification point at saved cards; it also runs when no flag is set.
            уведомление.Save();
        }

        private static Complaint Создать_карточку(Complaint уведомление)
        {
            // The card's parent, auction and names must be filled before its Save, because the
            // card is saved only once here.
            var карточка = new Complaint();
            карточка.CardType = ComplaintCardType.Приказ;
            карточка.Parent = уведомление;
            карточка.Reduction = уведомление.Reduction;
            карточка.CreateDate = DateTime.Now;
            // Copies only the complainant, subject and authority names; other parent attributes
            // such as the address fields are not copied.
            карточка.FillNamesFromParent(уведомление);
            // Saved before it is returned, so the caller stores a link to a card that already
            // exists.
            карточка.Save();
            return карточка;
        }
    }
}
