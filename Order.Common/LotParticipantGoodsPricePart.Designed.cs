/*
 * Reference entity with two fixed entries keyed by a byte ID. Each static property builds a new
 * ObjectByKeyQueryer on the "ID" key and calls GetObject, so every access constructs its own
 * queryer instead of holding an instance.
 */
using Rts;
using System;
using ORM.Engine;

namespace Order.Common
{
	[Serializable]
	public class LotParticipantGoodsPricePart : BaseObject
	{
        /// <summary>
        /// справочник: Более 50 процентов стоимости всех предложенных товаров
        /// </summary>
        public static LotParticipantGoodsPricePart Более_50_процентов_стоимости_всех_предложенных_товаров
        {
            // The key is cast to byte so its type matches the byte ID property; key 1 selects the
            // more-than-50-percent entry.
            get { return new ObjectByKeyQueryer<LotParticipantGoodsPricePart>("ID", (byte)1).GetObject(); }
        }

        /// <summary>
        /// справочник: Менее 50 процентов стоимости всех предложенных товаров
        /// </summary>
        public static LotParticipantGoodsPricePart Менее_50_процентов_стоимости_всех_предложенных_товаров
        {
            // Key 2 selects the less-than-50-percent entry; both keys must stay in step with the
            // IDs stored for these rows.
            get { return new ObjectByKeyQueryer<LotParticipantGoodsPricePart>("ID", (byte)2).GetObject(); }
        }
				
        public static PathsCollection AllBaseAttributes
        {
            get { return null; }
        }
		#region Чтение и запись
		
		/// <summary>
		/// A byte ID limits keys to 0 through 255, matching the byte keys the two static lookups
		/// pass.
		/// </summary>
		public byte ID { get; set; }
        
		public string Name { get; set; }
    
		#endregion
	}
}
