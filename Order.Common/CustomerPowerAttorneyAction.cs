/*
 * Holds one entry in a CustomerPowerAttorney's History, with every field stored by name through
 * GetValue and SetValue. CustomerPowerAttorney.AddAction fills the date, type, comment, owner,
 * state and current user, and saves the entry before attaching it to History or saving the owner.
 */
using System;

namespace Order.Common
{
    [Serializable]
    public class CustomerPowerAttorneyAction : ORM.Engine.BaseObject
    {
        public static new ORM.Engine.PathsCollection AllBaseAttributes { get { return GetAllBaseAttributes(typeof(CustomerPowerAttorneyAction)); } }
        public int ID { get { return GetValue<int>("ID"); } set { SetValue("ID", value); } }
        public CustomerPowerAttorney CustomerPowerAttorney { get { return GetValue<CustomerPowerAttorney>("CustomerPowerAttorney"); } set { SetValue("CustomerPowerAttorney", value); } }
        public string ActionType { get { return GetValue<string>("ActionType"); } set { SetValue("ActionType", value); } }
        public DateTime ActionDate { get { return GetValue<DateTime>("ActionDate"); } set { SetValue("ActionDate", value); } }
        public string Comment { get { return GetValue<string>("Comment"); } set { SetValue("Comment", value); } }
        /// <summary>
        /// Set from the owner's State when AddAction creates the entry, recording which state the
        /// step was taken in.
        /// </summary>
        public CommonState State { get { return GetValue<CommonState>("State"); } set { SetValue("State", value); } }
        public User User { get { return GetValue<User>("User"); } set { SetValue("User", value); } }
        /// <summary>
        /// AddAction leaves Customer, Participant and Signature unset.
        /// </summary>
        public Customer Customer { get { return GetValue<Customer>("Customer"); } set { SetValue("Customer", value); } }
        public Participant Participant { get { return GetValue<Participant>("Participant"); } set { SetValue("Participant", value); } }
        public byte[] Signature { get { return GetValue<byte[]>("Signature"); } set { SetValue("Signature", value); } }
    }
}
