/*
 * Carries one bank's reference record as plain strings (BIK, name, city, address, index, region,
 * phone and the RKC, KSNP, NEWKS and OKPO fields) with no logic beyond get and set.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    [Serializable()]
    public class BnkSeek : BaseObject
    {
        /// <summary>
        /// Набор атрибутов для загрузки / сохранения объекта
        /// </summary>
        public new static global::ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
                // Returns null; the new modifier hides the base static member of this name, so
                // access through BnkSeek supplies no attribute set.
                return null;
            }
        }

        public string BIK { get; set; }

        public string Name { get; set; }

        public string City { get; set; }

        public string Address { get; set; }

        public string Index { get; set; }

        public string Region { get; set; }

        public string Phone { get; set; }

        public string RKC { get; set; }

        public string KSNP { get; set; }

        public string NEWKS { get; set; }

        public string OKPO { get; set; }
    }
}
