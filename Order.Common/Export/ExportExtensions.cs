/*
 * Extension methods on XmlTools that write parts of an organization export: addresses with
 * kladrCode places, split person names, payment accounts, budgets, organization roles and type,
 * and code/name pairs. Each returns the same builder, so calls chain. Most skip their element
 * entirely when every value they would write is null or empty, while AppendOrganizationType always
 * writes its element. Collection helpers drop entries whose nested object is null before deciding
 * whether to write the wrapper.
 */
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;
using ZENTANO.Common;
using Rts.Common;

namespace Order.Common.Export
{
    public static class ExportExtensions
    {

        public static XmlTools AppendAddress(this XmlTools xmlBuilder, string tagName, Address address)
        {
            // A null address writes nothing; a non-null one always writes its tag, even if every
            // field inside is empty.
            if (address == null)
                return xmlBuilder;
            return xmlBuilder.OpenTag(tagName)
                .AppendCodeAndNameIfHasValue("country", address.CountryCode, address.Country)
                .AppendIfNotEmpty("postIndex", address.PostIndex)
                .AppendKladrType("region", address.KladrCodeRegionRF, address.RegionRF)
                .AppendKladrType("city", address.KladrCodeCity, address.City)
                .AppendKladrType("settlement", address.KladrCodePopulatedLocality, address.PopulatedLocality)
                .AppendKladrType("street", address.KladrCodeStreet, address.Street)
                .AppendIfNotEmpty("house", address.Home)
                .AppendIfNotEmpty("office", address.Office)
                .AppendIfNotEmpty("OKATO", address.OKATO)
                .AppendIfNotEmpty("fullAddress", address.FullAddress)
                .CloseCurrentTag();
        }

        public static XmlTools AppendKladrType(this XmlTools xmlBuilder, string tagName, string kladrCode, string fullName)
        {
            // Skipped only when both code and name are empty; either one alone still produces the
            // element.
            if (string.IsNullOrEmpty(kladrCode) && string.IsNullOrEmpty(fullName))
                return xmlBuilder;
            return xmlBuilder.OpenTag(tagName)
                .AppendIfNotEmpty("kladrCode", kladrCode)
                .AppendIfNotEmpty("fullName", fullName)
                .CloseCurrentTag();
        }

        /// <summary>
        /// Methods whose names end in IfHasValue, IfExist or IfExists take values that may be
        /// absent.
        /// </summary>
        public static XmlTools AppendFullNameIfHasValue(this XmlTools xmlBuilder, string tagName, string fullName)
        {
            // Writes the whole name as one flat element, unlike AppendUserFullNameIfHasValue,
            // which splits it.
            return xmlBuilder.AppendIfNotEmpty(tagName, fullName);
        }

        public static XmlTools AppendUserFullNameIfHasValue(this XmlTools xmlBuilder, string fullName)
        {
            // The person's name as written: last name, first name, then the middle name (the rest).
            if (string.IsNullOrWhiteSpace(fullName))
                return xmlBuilder;
            // At most three parts, so any words after the second go to middleName: "A B C D" gives
            // lastName A, firstName B, middleName "C D". parts[0] always exists because a blank
            // name returned above.
            var parts = fullName.Split(new[] { ' ' }, 3, System.StringSplitOptions.RemoveEmptyEntries);
            return xmlBuilder.OpenTag("fullName")
                .AppendIfNotEmpty("lastName", parts[0])
                .AppendIfNotEmpty("firstName", parts.Length > 1 ? parts[1] : null)
                .AppendIfNotEmpty("middleName", parts.Length > 2 ? parts[2] : null)
                .CloseCurrentTag();
        }

        public static XmlTools AppendAccountsIfExist(this XmlTools xmlBuilder, IEnumerable<CustomerPaymentRequisite> requisites)
        {
            // Requisites without PaymentRequisites are dropped before the count check, so a list
            // holding only such entries writes no accounts element.
            var accounts = (requisites ?? Enumerable.Empty<CustomerPaymentRequisite>())
                .Where(requisite => requisite.PaymentRequisites != null).Select(requisite => requisite.PaymentRequisites).ToList();
            if (accounts.Count == 0)
                return xmlBuilder;
            xmlBuilder.OpenTag("accounts");
            foreach (var account in accounts)
            {
                xmlBuilder.OpenTag("account")
                    .AppendIfNotEmpty("BIK", account.BIK)
                    .AppendIfNotEmpty("settlementAccount", account.SettlementAccount)
                    .AppendIfNotEmpty("correspondentAccount", account.CorrespondentAccount)
                    .AppendIfNotEmpty("personalAccount", account.PersonalAccount)
                    .AppendIfNotEmpty("bankName", account.SettlementBankName)
                    .AppendIfNotEmpty("bankAddress", account.SettlementBankAddress)
                    .CloseCurrentTag();
            }
            // Closes the accounts element opened above; each account closed itself in the loop.
            return xmlBuilder.CloseCurrentTag();
        }

        public static XmlTools AppendBudgetsIfExist(this XmlTools xmlBuilder, IEnumerable<CustomerBudgets> customerBudgets)
        {
            // Same pattern as the accounts: entries with a null Budget are dropped, and no budgets
            // element is written when none remain.
            var budgets = (customerBudgets ?? Enumerable.Empty<CustomerBudgets>())
                .Where(customerBudget => customerBudget.Budget != null).Select(customerBudget => customerBudget.Budget).ToList();
            if (budgets.Count == 0)
                return xmlBuilder;
            xmlBuilder.OpenTag("budgets");
            // A budget whose code and name are both empty adds nothing, which can leave the
            // budgets element empty.
            foreach (var budget in budgets)
                xmlBuilder.AppendCodeAndNameIfHasValue("budget", budget.Code, budget.Name);
            return xmlBuilder.CloseCurrentTag();
        }

        public static XmlTools AppendOrganizationRefIfHasValue(this XmlTools xmlBuilder, string tagName, string regNumber, string fullName)
        {
            // Both empty means no reference at all; the full name goes through
            // AppendFullNameIfHasValue, so an empty one is left out.
            if (string.IsNullOrEmpty(regNumber) && string.IsNullOrEmpty(fullName))
                return xmlBuilder;
            return xmlBuilder.OpenTag(tagName)
                .AppendIfNotEmpty("regNumber", regNumber)
                .AppendFullNameIfHasValue("fullName", fullName)
                .CloseCurrentTag();
        }

        /// <summary>
        /// The default role parameter is optional and is null when omitted.
        /// </summary>
        public static XmlTools AppendOrganizationRoles(this XmlTools xmlBuilder, IEnumerable<CustomerOrganizationRole> roles, CustomerRole defaultRole = null)
        {
            // Without organization roles the default role is written in their place.
            var customerRoles = (roles ?? Enumerable.Empty<CustomerOrganizationRole>())
                .Where(role => role.CustomerRole != null).Select(role => role.CustomerRole).ToList();
            // The default is used only when no role has a CustomerRole: two roles, one with a null
            // CustomerRole, write one organizationRole and ignore the default.
            if (customerRoles.Count == 0 && defaultRole != null)
                customerRoles.Add(defaultRole);
            if (customerRoles.Count == 0)
                return xmlBuilder;
            xmlBuilder.OpenTag("organizationRoles");
            foreach (var customerRole in customerRoles)
                xmlBuilder.AppendCodeAndNameIfHasValue("organizationRole", customerRole.ID.ToString(), customerRole.Name);
            return xmlBuilder.CloseCurrentTag();
        }

        public static XmlTools AppendOrganizationTypeIfExists(this XmlTools xmlBuilder, CustomerType customerType)
        {
            // Guards the null case, since AppendOrganizationType writes an organizationType
            // element even when both types are null; on this path its default is never used.
            return customerType == null ? xmlBuilder : xmlBuilder.AppendOrganizationType(customerType);
        }

        /// <summary>
        /// The default customer type parameter is optional and is null when omitted.
        /// </summary>
        public static XmlTools AppendOrganizationType(this XmlTools xmlBuilder, CustomerType customerType, CustomerType defaultCustomerType = null)
        {
            var type = customerType ?? defaultCustomerType;
            xmlBuilder.OpenTag("organizationType");
            // With neither type given, the element is written empty.
            if (type != null)
                xmlBuilder.AppendIfNotEmpty("code", type.ID.ToString()).AppendIfNotEmpty("name", type.Name);
            return xmlBuilder.CloseCurrentTag();
        }

        /// <summary>
        /// This method receives a user's password as a plain string.
        /// </summary>
        public static XmlTools AppendUserPassword(this XmlTools xmlBuilder, string password)
        {
            // Nothing is written when the password is null or empty.
            return xmlBuilder.AppendIfNotEmpty("password", password);
        }

        /// <summary>
        /// Takes a tag name plus a separate code and name.
        /// </summary>
        public static XmlTools AppendCodeAndNameIfHasValue(this XmlTools xmlBuilder, string tagName, string code, string name)
        {
            // Both empty skips the element; otherwise only the non-empty parts are written, e.g. a
            // code with an empty name gives just a code child.
            if (string.IsNullOrEmpty(code) && string.IsNullOrEmpty(name))
                return xmlBuilder;
            return xmlBuilder.OpenTag(tagName)
                .AppendIfNotEmpty("code", code)
                .AppendIfNotEmpty("name", name)
                .CloseCurrentTag();
        }

    }
}
