using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>A country (of a foreign bank, of a non-resident participant, of a customer's place).</summary>
    [Serializable]
    public class Country : BaseObject
    {
        public int ID
        {
            get { return Get<int>("ID"); }
            set { Set("ID", value); }
        }

        public string Code
        {
            get { return Get<string>("Code"); }
            set { Set("Code", value); }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }
    }
}
