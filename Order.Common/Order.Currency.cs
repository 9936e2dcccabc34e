/*
 * Currency entity with two static accessors that return rows by fixed key, plain auto-properties
 * for codes and names, and one flag kept through the base class's keyed Get and Set.
 */
using ORM.Engine;
using System;
using Services.Common;

namespace Order.Common
{
	[Serializable]
	public partial class Currency : BaseObject
	{
			

		/// <summary>
		/// The stored currency rows (IDs chosen, see ReferenceRows.txt).
		/// </summary>
		public static Currency RussianRouble
		{
			get
			{            
                // Looks up the row by the fixed key 1.
                return GetPregeneratedObject<Currency>(1);
			}
		}

        public static Currency USD
        {
            get
            {
                // Same lookup, with key 2.
                return GetPregeneratedObject<Currency>(2);
            }
        }

        public static PathsCollection AllBaseAttributes
        {
            get
            {
                return null;
            }
        }

		public string Code
		{
			get;set;
		}

		public string CharCode
		{
			get;set;
		}

        public string Name
        {
            get;set;
        }

		public string Countries
		{
			get;set;
		}

		public  bool ContractCurrencyCBRFActual
		{
			// Unlike the auto-properties, this value is kept by the base class under a string key,
			// which the getter and setter must spell identically.
			get { return Get<bool>("ContractCurrencyCBRFActual"); }
            set { Set("ContractCurrencyCBRFActual", value); }
		}

	}
}
