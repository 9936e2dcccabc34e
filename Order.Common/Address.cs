/*
 * Holds one postal address as flat string fields (country, region, city, locality and street, each
 * paired with a code field, plus OKATO, house, office and post index) and derives from the country
 * fields whether the address lies in Russia.
 */
using System;
using System.Text.RegularExpressions;

using ORM.Engine;

namespace Order.Common
{
    [Serializable()]
    public partial class Address : BaseObject
    {
        /// <summary>
        /// Набор атрибутов для загрузки / сохранения объекта
        /// </summary>
        public new static global::ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
                // Returns null rather than a paths collection; the new modifier hides the base
                // class's static member of this name, so code reaching it through Address gets
                // null.
                return null;
            }
        }

        public int ID { get; set; }
        public string FullAddress { get; set; }
        public string FullPostAddress { get; set; }
        public string OKATO { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string RegionRF { get; set; }
        public string KladrCodeRegionRF { get; set; }
        public string City { get; set; }
        public string KladrCodeCity { get; set; }
        public string PopulatedLocality { get; set; }
        public string KladrCodePopulatedLocality { get; set; }
        public string Street { get; set; }
        public string KladrCodeStreet { get; set; }
        public string Home { get; set; }
        public string Office { get; set; }
        public string PostIndex { get; set; }

        /// <summary>
        /// The address is in Russia: its country code is Russia's (643 by ОКСМ), or, without a
        /// code, no other country is named.
        /// </summary>
        public bool IsРоссия { get { return string.IsNullOrEmpty(CountryCode) ? string.IsNullOrEmpty(Country) || Country.StartsWith("Росси") : CountryCode == "643"; } }

        /// <summary>
        /// Matches a bracketed run of digits plus at most one following whitespace character, e.g.
        /// in "Town (123) Street" it matches "(123) "; built once for the type and compiled.
        /// </summary>
        private static Regex _okatoRegex = new Regex(@"[(][0-9]+[)]\s?", RegexOptions.Compiled | RegexOptions.IgnoreCase);
    }
}
