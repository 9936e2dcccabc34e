/*
 * Holds one logged action from an account transaction's history, with each property kept in a
 * named slot of the BaseObject indexer. AccountTransaction.AddAction creates these objects, fills
 * Account, AccountTransaction, Type, Comment, Date and User, and appends them to the transaction's
 * History list. Signature is left unset on that path.
 */
using System;

using TELSAVEL.Professional.ORM.Engine;
using TELSAVEL.Professional.ORM.Engine.Attributes;
using ORM.Engine;

namespace Order.Common
{
    [Serializable]
    public class AccountTransactionAction : BaseObject
    {
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // Recomputed by TypeHelper on every access.
                return TELSAVEL.Professional.ORM.Engine.Utils.TypeHelper.GetAllAttributesByType(typeof(AccountTransactionAction));
            }
        }



		public int ID
		{
			get
			{
				// Unboxing throws if the slot is null, so read ID only after it has been set or
				// loaded.
				return (int)this["ID"];
			}
			set
			{
				this["ID"] = value;
			}
		}

		public Account Account
		{
			get
			{
				return ((Account) this["Account"]);
			}
			set
			{
				this["Account"] = value;
			}
		}

		public AccountTransaction AccountTransaction
		{
			get
			{
				return ((AccountTransaction) this["AccountTransaction"]);
			}
			set
			{
				this["AccountTransaction"] = value;
			}
		}

        /// <summary>
        /// Объект ВидДействияСоСчетом (не совпадает с именем, т.к. в костыль завязан на имена свойств - это поле 157,
        /// выделить Тип в отдельный класс нельзя)
        /// </summary>
		public string Type
		{
			get
			{
				// A free string passed in through AddAction rather than an enum, so callers must
				// use matching values.
				return ((String) this["Type"]);
			}
			set
			{
				this["Type"] = value;
			}
		}

		public DateTime Date
		{
			get
			{
				return ((DateTime) this["Date"]);
			}
			set
			{
				this["Date"] = value;
			}
		}

		public User User
		{
			get
			{
				return ((User) this["User"]);
			}
			set
			{
				this["User"] = value;
			}
		}

		public String Comment
		{
			get
			{
				return ((String) this["Comment"]);
			}
			set
			{
				this["Comment"] = value;
			}
		}

		public byte[] Signature
		{
			get
			{
				// Returns null when no signature has been assigned.
				return ((byte[]) this["Signature"]);
			}
			set
			{
				this["Signature"] = value;
			}
		}
    }
}
