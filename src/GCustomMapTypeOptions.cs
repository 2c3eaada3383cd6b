using System;
using Subgurim.Helpers;

namespace Subgurim.Controles
{
    /// <summary>
    /// Options of a GCustomMapType, written with a leading comma to follow its other arguments.
    /// </summary>
    [Serializable]
    public class GCustomMapTypeOptions
    {
        private string _shortName;
        private string _urlArg;
        private string _errorMessage;

        public string shortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }

        /// <summary>
        /// What the map type is called in the URL and in the server events.
        /// </summary>
        public string urlArg
        {
            get { return _urlArg; }
            set { _urlArg = value; }
        }

        public string errorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public GCustomMapTypeOptions()
        {
        }

        public override string ToString()
        {
            JSONCollection jc = new JSONCollection();
            jc.Add("shortName", shortName, !string.IsNullOrEmpty(shortName), typeof(string));
            jc.Add("urlArg", urlArg, !string.IsNullOrEmpty(urlArg), typeof(string));
            jc.Add("errorMessage", errorMessage, !string.IsNullOrEmpty(errorMessage), typeof(string));
            return jc.ToString();
        }
    }
}
