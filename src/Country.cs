/*
 * Pairs a country code with its name, both set once by the constructor and readable only through
 * the two getters.
 */
using System;

namespace Subgurim.Controles
{
    public class Country
    {
        private string code;
        private string name;

        public Country(string code, string name)
        {
            this.code = code;
            this.name = name;
        }

        public String getCode()
        {
            return code;
        }

        public String getName()
        {
            return name;
        }
    }
}
