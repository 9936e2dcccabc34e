using System;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>Аккредитация пользователя заказчика: what a customer's user may do for it.</summary>
    [Serializable]
    public class CustomerAccreditation : BaseObject
    {
        public int ID { get; set; }

        public User User { get; set; }

        public Customer Customer { get; set; }

        /// <summary>The user signs with the customer's digital signature.</summary>
        public bool IsCustomerEcp { get; set; }

        /// <summary>The user is the customer's contract manager.</summary>
        public bool IsContractManager { get; set; }

        /// <summary>The user works with the customer's contracts.</summary>
        public bool IsContractEmployee { get; set; }
    }

    /// <summary>A user acting for a customer.</summary>
    public class CustomerUser
    {
        public CustomerUser(User user)
        {
            User = user;
        }

        public User User { get; }

        /// <summary>The user's stored accreditation, or null.</summary>
        public CustomerAccreditation GetCustomerAccreditation()
        {
            return BaseObject.LoadObject<CustomerAccreditation>("User", User);
        }
    }

    public partial class User
    {
        /// <summary>The user as a customer's user.</summary>
        public CustomerUser GetCustomerUser()
        {
            return new CustomerUser(this);
        }

        /// <summary>The user has an accreditation with a customer.</summary>
        public bool HasCustomerAccreditation()
        {
            return GetCustomerUser().GetCustomerAccreditation() != null;
        }

        /// <summary>The user works with the customer's contracts.</summary>
        public bool IsCustomerContractEmployee
        {
            get
            {
                var accreditation = GetCustomerUser().GetCustomerAccreditation();
                return accreditation != null && accreditation.IsContractEmployee;
            }
        }
    }
}
