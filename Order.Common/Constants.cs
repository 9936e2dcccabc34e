using ORM.Engine;

namespace Order.Common
{
    /// <summary>Constants of the contract logic: attribute sets, table IDs, register events and access sections.</summary>
    public static class Constants
    {
        /// <summary>The event code of an agreement request in the register (it has no own RegistratorEventTypes member).</summary>
        public const int ЗапросСогласования = (int)RegistratorEventTypes.None;

        /// <summary>The access section of the contracts of legal persons.</summary>
        public const string ContractSectionFl = "ContractSectionFl";

        /// <summary>The attributes of the expiry data kept with an object.</summary>
        public static class ExpireInfo
        {
            public static PathsCollection AllAttributes
            {
                get { return new PathsCollection("ExpireDate", "IsExpired"); }
            }
        }

        /// <summary>The table of agreement-request actions.</summary>
        public static class ContractAgreementRequestAction
        {
            public const int TableID = 1;
        }
    }
}
