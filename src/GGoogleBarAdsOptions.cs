/*
 * Holds the ad settings for a map search bar and turns them into a script options object. The
 * client is required by the only constructor. The other fields are optional, and each is passed to
 * JSONCollection.Add together with a condition.
 */
using System;
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
    [Serializable]
    public class GGoogleBarAdsOptions
    {
        #region AdSafeEnum
        public enum AdSafeEnum { none, off, low, medium, high }
        #endregion

        private string _client;
        private string _channel;
        private AdSafeEnum _adsafe;
        private string _language;
        private GAdsManager.HelpSubgurimEnum _helpSubgurim;

        #region _client
        public string client { get { return _client; } set { _client = value; } }
        #endregion
        #region _channel
        public string channel { get { return _channel; } set { _channel = value; } }
        #endregion
        #region _adsafe
        public AdSafeEnum adsafe { get { return _adsafe; } set { _adsafe = value; } }
        #endregion
        #region _language
        public string language { get { return _language; } set { _language = value; } }
        #endregion
        #region helpSubgurim
        public GAdsManager.HelpSubgurimEnum helpSubgurim { get { return _helpSubgurim; } set { _helpSubgurim = value; } }
        #endregion

        #region Constructors

        public GGoogleBarAdsOptions(string client)
        {
            this.client = client;
        }

        #endregion

        public override string ToString()
        {
            JSONCollection c = new JSONCollection(false);
            // The enum's integer value is compared with the current millisecond, which runs 0 to
            // 999. When the value is greater, GMapHelper.subgurimPublisherId replaces client. A
            // value of 0 never replaces it, and a value of 1000 or more always does.
            string cli = ((int)helpSubgurim > DateTime.Now.Millisecond) ? GMapHelper.subgurimPublisherId : client;
            c.Add("client", cli, typeof(string));
            c.Add("channel", channel, !string.IsNullOrEmpty(channel), typeof(string));
            // The condition is true for every adsafe level except none, which is the enum's
            // default.
            c.Add("adsafe", adsafe, adsafe != AdSafeEnum.none, typeof(string));
            c.Add("language", language, !string.IsNullOrEmpty(language), typeof(string));

            return c.ToString();
        }

    }
}
