using System.Collections.Generic;
using ORM.Engine;
using ZENTANO.Common;
using Rts.Common;

namespace Order.Common.Export
{
    public static class ExportExtensions
    {

        public static XmlTools AppendAddress(this XmlTools xmlBuilder, string tagName, Address address) { return null; }

        public static XmlTools AppendKladrType(this XmlTools xmlBuilder, string tagName, string kladrCode, string fullName) { return null; }

        /// <summary>
        /// Methods whose names end in IfHasValue, IfExist or IfExists take values that may be
        /// absent.
        /// </summary>
        public static XmlTools AppendFullNameIfHasValue(this XmlTools xmlBuilder, string tagName, string fullName) { return null; }

        public static XmlTools AppendUserFullNameIfHasValue(this XmlTools xmlBuilder, string fullName) { return null; }

        public static XmlTools AppendAccountsIfExist(this XmlTools xmlBuilder, IEnumerable<CustomerPaymentRequisite> requisites) { return null; }

        public static XmlTools AppendBudgetsIfExist(this XmlTools xmlBuilder, IEnumerable<CustomerBudgets> customerBudgets) { return null; }

        public static XmlTools AppendOrganizationRefIfHasValue(this XmlTools xmlBuilder, string tagName, string regNumber, string fullName) { return null; }

        /// <summary>
        /// The default role parameter is optional and is null when omitted.
        /// </summary>
        public static XmlTools AppendOrganizationRoles(this XmlTools xmlBuilder, IEnumerable<CustomerOrganizationRole> roles, CustomerRole defaultRole = null) { return null; }

        public static XmlTools AppendOrganizationTypeIfExists(this XmlTools xmlBuilder, CustomerType customerType) { return null; }

        /// <summary>
        /// The default customer type parameter is optional and is null when omitted.
        /// </summary>
        public static XmlTools AppendOrganizationType(this XmlTools xmlBuilder, CustomerType customerType, CustomerType defaultCustomerType = null) { return null; }

        /// <summary>
        /// This method receives a user's password as a plain string.
        /// </summary>
        public static XmlTools AppendUserPassword(this XmlTools xmlBuilder, string password) { return null; }

        /// <summary>
        /// Takes a tag name plus a separate code and name.
        /// </summary>
        public static XmlTools AppendCodeAndNameIfHasValue(this XmlTools xmlBuilder, string tagName, string code, string name) { return null; }

    }
}
