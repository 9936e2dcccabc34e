// Stand-in for the trading client's data library (ZENTANOTenderWpf4.DataLib.Secondary): the
// selection parameters of an offers query, a set of named values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENTANOTenderWpf4.DataLib.Secondary
{
    [Serializable]
    public class OfferSelectionParameters
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>The value of the named parameter; an unknown name throws.</summary>
        public object this[string name]
        {
            get { return _values[name]; }
            set { _values[name] = value; }
        }

        /// <summary>The names of the parameters that have a value.</summary>
        public IEnumerable<string> GetStoredParamNames()
        {
            return _values.Keys.ToArray();
        }
    }
}
