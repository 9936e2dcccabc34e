/*
 * Declares a DocumentFile subtype holding two Customer values, the current Customer and its
 * Changes, each read and written by name through the base GetValue and SetValue.
 */
using System;
using ORM.Engine;
namespace Order.Common
{
    [Serializable]

    public class CustomerFile : DocumentFile
    {
        public static new PathsCollection AllBaseAttributes { get { return GetAllBaseAttributes(typeof(CustomerFile)); } }
        public Customer Customer { get { return GetValue<Customer>("Customer"); } set { SetValue("Customer", value); } }
        public Customer Changes { get { return GetValue<Customer>("Changes"); } set { SetValue("Changes", value); } }

    }
}
