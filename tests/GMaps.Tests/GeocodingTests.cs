/*
 * Calls the library's geocoding, reverse geocoding and elevation methods directly from the test
 * process and checks the parsed results. Only GeocodeOnAPageUsesThePagesKey goes through a page.
 * The class joins the "host" collection so the fixture is running before any request is made. The
 * expected values are those the local services return for each query.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Subgurim.Controles;
using Subgurim.Util.Geocoder;
using Xunit;

namespace GMaps.Tests
{
    /// <summary>
    /// Geocoding, reverse geocoding and elevation through the library's public calls. The
    /// services are the stand-in in stubs/GeoServices, which the host fixture starts and this
    /// process reaches through the proxy in App.config.
    /// </summary>
    [Collection("host")]
    public class GeocodingTests
    {
        private readonly HostFixture host;

        public GeocodingTests(HostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void GeocodeGivesTheBestMatchAndEveryMatch()
        {
            // The second argument is the key; the call returns the parsed response.
            GeoCode found = GMap.geoCodeRequest("Calle Mayor Madrid", "key");

            Assert.True(found.valid);
            // Placemark is the best match, while Placemarks holds every match in the order the
            // service gave them.
            GeoCodePlacemark best = found.Placemark;
            Assert.Equal("Calle Mayor, 28013 Madrid, Spain", best.address);
            Assert.Equal(6, best.AddressDetails.accuracy);
            Assert.Equal(new GLatLng(40.4155, -3.7074), best.coordinates);
            Assert.Equal("ES", best.AddressDetails.Country.CountryNameCode);
            // The details nest country, administrative area, sub-area and locality, and each level
            // must be filled for this chain to reach the locality.
            GeoCodeLocality locality = best.AddressDetails.Country.AdministrativeArea.SubAdministrativeArea.Locality;
            Assert.Equal("Calle Mayor", locality.Thoroughfare.ThoroughfareName);
            Assert.Equal("28013", locality.PostalCode.PostalCodeNumber);
            // Compared to 4 decimal places, so small floating-point differences from parsing do
            // not fail the test.
            Assert.Equal(40.4255, best.ExtendedData.LatLonBox.north, 4);
            Assert.Equal(new[] { "Calle Mayor, 28013 Madrid, Spain", "Puerta del Sol, 28013 Madrid, Spain", "28801 Alcala de Henares, Spain", "Madrid, Spain" },
                found.Placemarks.Select(p => p.address));

            // The query reaches the geocoder as typed, apostrophe included.
            Assert.Equal("08770 Sant Sadurni d'Anoia, Spain", GMap.geoCodeRequest("d'Anoia", "key").Placemark.address);

            // A result can be kept as XML and read back.
            XmlSerializer serializer = new XmlSerializer(typeof(GeoCode));
            // Round-tripping through XmlSerializer needs GeoCode and its members to be public,
            // settable and constructible without arguments.
            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, found);
            GeoCode kept = (GeoCode)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.True(kept.valid);
            Assert.Equal("Calle Mayor, 28013 Madrid, Spain", kept.Placemark.address);
        }

        [Fact]
        public void GeocodeOnAPageUsesThePagesKey()
        {
            // The page prints status, address and coordinates joined by pipes.
            Assert.Contains("200|Calle Mayor, 28013 Madrid, Spain|40.4155,-3.7074", host.Get("Geocode.aspx?q=Calle+Mayor"));
        }

        [Fact]
        public void UnknownAddressIsNotValidAndNoKeyGivesNull()
        {
            GeoCode found = GMap.geoCodeRequest("Atlantis", "key");

            Assert.False(found.valid);
            // An unknown address still yields a GeoCode, with valid false and the status code
            // giving the reason.
            Assert.Equal(GeoCodeStatus.CodeEnum.UnknownAddress, found.Status.codeStatus);
            // Without a key no object is returned at all; the (string) cast selects the overload
            // that takes a string key.
            Assert.Null(GMap.geoCodeRequest("Madrid", (string)null));
        }

        [Fact]
        public void RawOutputComesInEachFormAndTheViewportWeighsTheMatches()
        {
            // Passed as the viewport, this box makes the Valencia inside it win over the other
            // one, as the two csv results show.
            GLatLngBounds venezuela = new GLatLngBounds(new GLatLng(5, -72), new GLatLng(12, -60));

            Assert.Equal("200,4,10.162,-68.0077", GMap.geoCodeRequest("Valencia", "key", GeoCode.outputEnum.csv, venezuela));
            Assert.Equal("200,4,39.4699,-0.3763", GMap.geoCodeRequest("Valencia", "key", GeoCode.outputEnum.csv));
            // Raw output is returned as the service's text, unparsed; json starts with the query
            // name and its status.
            Assert.StartsWith("{\"name\":\"Valencia\",\"Status\":{\"code\":200", GMap.geoCodeRequest("Valencia", "key", GeoCode.outputEnum.json));
            // KML writes coordinates as longitude, latitude, altitude.
            Assert.Contains("<coordinates>-68.0077,10.162,0</coordinates>", GMap.geoCodeRequest("Valencia", "key", GeoCode.outputEnum.kml, venezuela));
        }

        [Fact]
        public void ReverseGeocodeGivesTheNearbyPlacesNearestFirst()
        {
            GLatLng point = new GLatLng(41.39, 2.17);

            // The third argument caps how many places come back: 5 gives two places here, and 1
            // gives one.
            Subgurim.Controles.inverseGeocoding places = new inverseGeocodingManager(point, 10, 5, "es").inverseGeoCodeRequest();

            Assert.Equal(new[] { "Barcelona", "La Rambla" }, places.geonames.Select(g => g.name));
            // Every place keeps a reference to the very point that was asked about, not a copy.
            Assert.All(places.geonames, g => Assert.Same(point, g.initialPoint));
            Assert.Single(new inverseGeocodingManager(point, 10, 1).inverseGeoCodeRequest().geonames);
            // A point with no places nearby gives null geonames, not an empty list.
            Assert.Null(new inverseGeocodingManager(new GLatLng(0, 0), 10).inverseGeoCodeRequest().geonames);
        }

        [Fact]
        public void ElevationIsThatOfTheNearestPlace()
        {
            // getElevation is static on geoName and takes only the point.
            Assert.Equal(479, geoName.getElevation(new GLatLng(10.2, -68)));
        }
    }
}
