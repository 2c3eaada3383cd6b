/*
 * Holds a country code, country name and region in public fields. The getters return those same
 * fields, and the parameterless constructor leaves all three null.
 */
using System;
namespace Subgurim.Controles
{
    public class Region
    {
        public string countryCode;
        public string countryName;
        public string region;
        public Region()
        {
        }
        public Region(string countryCode, string countryName, string region)
        {
            this.countryCode = countryCode;
            this.countryName = countryName;
            this.region = region;
        }
        public String getcountryCode()
        {
            return countryCode;
        }
        public String getcountryName()
        {
            return countryName;
        }
        public String getregion()
        {
            return region;
        }
    }
}
