/*
 * Builds one XML document for a customer: an organization element with its identifiers, contacts,
 * type, roles, address, accounts and budgets, and nested inside it a users element with one user
 * per certificate. Values go through AppendIfNotEmpty or the ExportExtensions helpers, so absent
 * values leave out their elements. Every OpenTag is paired with a CloseCurrentTag, innermost
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;
using ZENTANO.Common;
using Rts.Common;
using Rts.Common.Models;

namespace Order.Common.Export
{
    public class CustomerAndUsersExporter
    {

        /// <summary>
        /// The customer's organization and its users (the certificates given) as an XML document.
        /// </summary>
        public string Export(Customer customer, IEnumerable<CustomerDigitCertificate> customerDigitCertificates)
        {
            // Only the customer is required; a null certificate list is treated as empty and
            // yields no user elements.
            if (customer == null)
                throw new ArgumentNullException("customer");
            var xmlBuilder = new XmlTools().AppendXmlDeclaration();
            // Left open until the end of Export, so the users element is written inside
            // organization.
            xmlBuilder.OpenTag("organization")
                .AppendIfNotEmpty("regNumber", customer.RegNum)
                .AppendFullNameIfHasValue("fullName", customer.FullName)
                .AppendFullNameIfHasValue("shortName", customer.Name)
                .AppendIfNotEmpty("INN", customer.INN)
                .AppendIfNotEmpty("KPP", customer.KPP)
                .AppendIfNotEmpty("OGRN", customer.OGRN)
                .AppendIfNotEmpty("OKPO", customer.OKPO)
                .AppendIfNotEmpty("OKOPF", customer.OKOPF)
                .AppendIfNotEmpty("OKTMO", customer.OKTMO)
                .AppendOrganizationTypeIfExists(customer.CustomerType)
                .AppendOrganizationRoles(customer.CustomerOrganizationRoles.Cast<CustomerOrganizationRole>(), customer.CustomerRole)
                .AppendOrganizationRefIfHasValue("headAgency", customer.HeadAgencyRegNum, customer.HeadAgencyFullName)
                .AppendAddress("address", customer.Address)
                .AppendIfNotEmpty("email", customer.EMail)
                .AppendIfNotEmpty("phone", customer.Phone)
                .AppendIfNotEmpty("fax", customer.FAX)
                .AppendAccountsIfExist(customer.CustomerPaymentRequisites.Cast<CustomerPaymentRequisite>())
                .AppendBudgetsIfExist(customer.CustomerBudgets.Cast<CustomerBudgets>());

            // Opened whether or not any certificate is given.
            xmlBuilder.OpenTag("users");
            foreach (var certificate in customerDigitCertificates ?? Enumerable.Empty<CustomerDigitCertificate>())
            {
                // A deleted user is exported as blocked.
                var status = certificate.GetValue<DateTime?>("DeleteDate") == null ? UserStatus.A : UserStatus.B;
                // The role's ID serves as its code; with no role both arguments are null, so
                // AppendCodeAndNameIfHasValue writes no role element. Each user element is closed
                // before the next opens.
                xmlBuilder.OpenTag("user")
                    .AppendUserFullNameIfHasValue(certificate.FIO)
                    .AppendIfNotEmpty("login", certificate.LoginName)
                    .AppendIfNotEmpty("position", certificate.Post)
                    .AppendIfNotEmpty("email", certificate.EMail)
                    .AppendIfNotEmpty("phone", certificate.Phone)
                    .AppendCodeAndNameIfHasValue("role", certificate.CustomerRole == null ? null : certificate.CustomerRole.ID.ToString(),
                        certificate.CustomerRole == null ? null : certificate.CustomerRole.Name)
                    .AppendIfNotEmpty("certificateThumbprint", certificate.Thumbprint)
                    .AppendIfNotEmpty("status", status)
                    .CloseCurrentTag();
            }
            // The first close ends users, the second ends organization, and only then is the text
            // returned.
            return xmlBuilder.CloseCurrentTag().CloseCurrentTag().ToString();
        }

    }
}
