/*
 * Holds a Street View panorama's starting position and optional point of view. ToString renders
 * them through a MethodAttributesCollection, adding the position unconditionally and the view
 * together with a not-null test.
 */
#region Using directives

using System;
using Subgurim.Helpers;

#endregion

namespace Subgurim.Controles
{	
	#region GStreetviewPanoramaOptions
	[Serializable]
	public class GStreetviewPanoramaOptions
	{
        #region constructor
        public GStreetviewPanoramaOptions()
		{

		}
		
		public GStreetviewPanoramaOptions(GLatLng latlng) : this()
		{
			this.latlng=latlng;
		}
		
		public GStreetviewPanoramaOptions(GPov pov) : this()
		{
			this.pov=pov;
		}
		
		public GStreetviewPanoramaOptions(GLatLng latlng, GPov pov) : this(latlng)
		{
			this.pov=pov;
		}
		#endregion
        /// <summary>
        /// Default position used when no GLatLng constructor is called. Constructor bodies run
        /// after this initializer, so their assignment replaces it.
        /// </summary>
        private GLatLng _latlng = new GLatLng(45.511889,-122.675578);

        #region properties
        public GLatLng latlng {
            get { return _latlng; }
            set { _latlng = value; }
        }

        private GPov _pov;
		public GPov pov {
			get {return _pov;}
			set {_pov=value;}
		}
        #endregion

        #region public methods
		public override string ToString() {
			
			MethodAttributesCollection col=new MethodAttributesCollection();
			// A null latlng throws here, because its ToString is called directly.
			col.Add(latlng.ToString("new"));
			col.Add(pov,(pov!=null));

			return col.ToString();
		}
        #endregion
    }
	#endregion
}
