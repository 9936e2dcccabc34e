using System;

namespace Order.Common
{
    // The request a register entry is about: which table and row raised it, when, and whether a message goes out.
    public partial class RegistratorHistory
    {
        /// <summary>The ID of the table whose row raised the entry.</summary>
        public int RegistratorIdColumn { get { return GetValue<int>("RegistratorIdColumn"); } set { SetValue("RegistratorIdColumn", value); } }

        /// <summary>The ID of the request the entry is about.</summary>
        public int RequestIdColumn { get { return GetValue<int>("RequestIdColumn"); } set { SetValue("RequestIdColumn", value); } }

        /// <summary>The date of the request.</summary>
        public DateTime RequestIdDateColumn { get { return GetValue<DateTime>("RequestIdDateColumn"); } set { SetValue("RequestIdDateColumn", value); } }

        /// <summary>A message is sent for the entry.</summary>
        public bool IsSendMessage { get { return GetValue<bool>("IsSendMessage"); } set { SetValue("IsSendMessage", value); } }
    }
}
