/*
 * Exposes the group's "dataProtection" child section as a typed DataProtectionSection, cast from
 * the group's Sections collection by name.
 */
using System.Configuration;

namespace Order.Common
{
    public sealed class SkrinProtectionSectionGroup : ConfigurationSectionGroup
    {
        [ConfigurationProperty("dataProtection")]
        public DataProtectionSection DataProtection
        {
            get { return ((DataProtectionSection)this.Sections["dataProtection"]); }
        }
    }


}
