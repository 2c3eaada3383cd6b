/*
 * Holds settings for a geocoding search box on the map: button, info and error texts, how a result
 * is shown, and whether it opens on load. It also holds optional geocoder biasing by country code
 * and viewport. GetOptions turns those two biasing settings into JavaScript setter calls on a
 * geocoder variable whose name the caller supplies.
 */
#region Using directives

using System;
using System.Text;
using Subgurim.Web;

#endregion

namespace Subgurim.Controles
{
    #region GeoCoding
    [Serializable]
    public class GeoCoding
    {
        /// <summary>
        /// Choices for how a found address is presented; infowindow is the default set on _show.
        /// </summary>
        public enum ShowEnum{
            icon,
            infowindow,
            mapBlowUp,
            centermap
        }

        #region Properties
        private bool _showErrorCode;
		private string _baseCountryCode;
		private GLatLngBounds _viewport;
        private string _jsCallback;

		private string _buttonText="OK";
		public string buttonText {
			get {return _buttonText;}
			set {_buttonText=value;}
		}

		private string _errorText=":(";
		public string errorText {
			get {return _errorText;}
			set {_errorText=value;}
		}

        /// <summary>
        /// Generated on first read as "geoCoder" plus GMapHelper.GUniqueID and then cached, so
        /// later reads return the same name until it is set. Assigning null or empty makes the next
        /// read generate a new one.
        /// </summary>
        public string ID
        {
            get
            {
                if(string.IsNullOrEmpty(_ID)){
                    _ID="geoCoder" + GMapHelper.GUniqueID;
                }
                return _ID;
            }
            set { _ID=value; }
        }
        private string _ID = string.Empty;

		/// <summary>
		/// Not cached: the text is rebuilt from GMapHelper.GUniqueID on every read.
		/// </summary>
		public string ID_Button {
			get {return "q_"+GMapHelper.GUniqueID;}
		}

		public bool showErrorCode {
			get {return _showErrorCode;}
			set {_showErrorCode=value;}
		}

		private string _infoText="GeoCode";
		public string infoText {
			get {return _infoText;}
			set {_infoText=value;}
		}

		public GeoCoding.ShowEnum show {
			get {return _show;}
			set {_show=value;}
		}
		private GeoCoding.ShowEnum _show=GeoCoding.ShowEnum.infowindow;

		private bool _openedOnLoad=true;
		public bool openedOnLoad {
			get {return _openedOnLoad;}
			set {_openedOnLoad=value;}
		}
		

        public string baseCountryCode
        {
            get { return _baseCountryCode; }
            set { _baseCountryCode = value; }
        }

        public GLatLngBounds viewport
        {
            get { return _viewport; }
            set { _viewport = value; }
        }

        public string jsCallback
        {
            get { return _jsCallback; }
            set { _jsCallback = value; }
        }
        #endregion

        public GeoCoding()
		{
		}
		public GeoCoding(GeoCoding.ShowEnum show){
			this.show=show;
		}
		public GeoCoding(GeoCoding.ShowEnum show, bool openedOnLoad){
			this.show=show;
			this.openedOnLoad=openedOnLoad;
		}
		public GeoCoding(GeoCoding.ShowEnum show, string errorText){
			this.show=show;
			this.errorText=errorText;
		}
		public GeoCoding(GeoCoding.ShowEnum show, string infoText, string buttonText){
			this.show=show;
			this.infoText=infoText;
			this.buttonText=buttonText;
		}
		/// <summary>
		/// Chains to the three-text form for show, infoText and buttonText, then sets errorText.
		/// </summary>
		public GeoCoding(GeoCoding.ShowEnum show, string errorText, string infoText, string buttonText)
			:this(show, infoText, buttonText){
			this.errorText=errorText;
		}
		public GeoCoding(GeoCoding.ShowEnum show, string errorText, string infoText, string buttonText, bool openedOnLoad)
			: this(show, errorText, infoText, buttonText)
		{
			this.errorText=errorText;
			this.openedOnLoad=openedOnLoad;
		}


		/*
		 * http://code.google.com/intl/es-ES/apis/maps/documentation/services.html
		 */ 
        internal string GetOptions(string source)
        {
			// Each setter call is written only when its setting is present. With source "gc" and
			// baseCountryCode "es", the output is gc.setBaseCountryCode('es');. With neither
			// setting present, the result is empty.
			StringBuilder sb=new StringBuilder();

            /*
             * directive()
             *  - setBaseCountryCode("option1")
             *      
             *  - setViewport(new GLatLngBounds(new GLatLng(27.94, -15.33), new GLatLng(29.19, -16.35)))
             * 
             */ 

			if(!string.IsNullOrEmpty(baseCountryCode)){
				// The country code is placed inside single quotes exactly as given.
				sb.AppendFormat("{0}.setBaseCountryCode('{1}');", source,baseCountryCode);
			}

            if(null!=viewport){
                // The viewport's own ToString supplies the setViewport argument.
                sb.AppendFormat("{0}.setViewport({1});", source, viewport);
            }

			return sb.ToString();
        }
    }
    #endregion
}
