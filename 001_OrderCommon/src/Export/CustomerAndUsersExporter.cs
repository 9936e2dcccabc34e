using System.Collections.Generic;
using ORM.Engine;
using ZENTANO.Common;
using Rts.Common;
using Rts.Common.Models;

namespace Order.Common.Export
{
    public class CustomerAndUsersExporter
    {

        public string Export(Customer customer, IEnumerable<CustomerDigitCertificate> customerDigitCertificates) { return null; }

    }
}
