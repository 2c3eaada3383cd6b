// Stand-in for the map service's geocoder (/maps/geo) and the place-name service (/findNearbyPlaceName,
// /srtm3, /gtopo30), which no machine here reaches. It listens on 127.0.0.1 and answers as a proxy
// does: the library's requests reach it through system.net/defaultProxy. It works on the small
// table of places in places.txt: the geocoder returns every place whose address holds words of the
// query (best first), or the nearest places to a query of coordinates; the place-name service
// returns the places within the radius, nearest first; elevation is that of the nearest place.
// Usage: mono GeoServices.exe PORT
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace GeoServices
{
    class Place
    {
        public string Name, CountryCode, Country, AdministrativeArea, SubAdministrativeArea, Locality, Thoroughfare, PostalCode;
        public double Lat, Lng;
        public int Elevation;

        public string Address
        {
            get
            {
                string town = (PostalCode + " " + Locality).Trim();
                return string.Join(", ", new[] { Thoroughfare, town, Country }.Where(s => s.Length > 0));
            }
        }

        /// <summary>
        /// How precise the place is, as the geocoder's accuracy: 6 street, 5 postal code, 4 town,
        /// 3 sub-region, 2 region, 1 country.
        /// </summary>
        public int Accuracy
        {
            get
            {
                if (Thoroughfare.Length > 0) return 6;
                if (PostalCode.Length > 0) return 5;
                if (Locality.Length > 0) return 4;
                if (SubAdministrativeArea.Length > 0) return 3;
                return AdministrativeArea.Length > 0 ? 2 : 1;
            }
        }

        /// <summary>
        /// Great-circle distance in km.
        /// </summary>
        public double DistanceTo(double lat, double lng)
        {
            double dLat = (Lat - lat) * Math.PI / 180, dLng = (Lng - lng) * Math.PI / 180;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat * Math.PI / 180) * Math.Cos(Lat * Math.PI / 180) * Math.Pow(Math.Sin(dLng / 2), 2);
            return 6371 * 2 * Math.Asin(Math.Sqrt(a));
        }
    }

    class Program
    {
        static readonly CultureInfo Us = CultureInfo.InvariantCulture;
        static List<Place> places;

        static void Main(string[] args)
        {
            places = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "places.txt"))
                .Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split('|'))
                .Select(f => new Place
                {
                    Name = f[0], CountryCode = f[1], Country = f[2], AdministrativeArea = f[3], SubAdministrativeArea = f[4],
                    Locality = f[5], Thoroughfare = f[6], PostalCode = f[7],
                    Lat = double.Parse(f[8], Us), Lng = double.Parse(f[9], Us), Elevation = int.Parse(f[10])
                }).ToList();

            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string requestLine = reader.ReadLine();
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                if (requestLine == null) return;

                // As a proxy, the request names the whole URL: "GET http://host/path?query HTTP/1.1".
                string target = requestLine.Split(' ')[1];
                Uri uri = new Uri(target.StartsWith("/") ? "http://localhost" + target : target);
                NameValueCollection query = HttpUtility.ParseQueryString(uri.Query);

                string contentType = "text/plain";
                string body;
                switch (uri.AbsolutePath)
                {
                    case "/maps/geo": body = Geocode(query, ref contentType); break;
                    case "/findNearbyPlaceName": body = NearbyPlaces(query); contentType = "text/xml"; break;
                    case "/srtm3":
                    // The table has one stored elevation per place, so any two points whose
                    // nearest place is the same get the same value. The GeoNames srtm3 and gtopo30
                    // services give the terrain height at the point itself.
                    case "/gtopo30": body = Nearest(Coordinate(query["lat"]), Coordinate(query["lng"])).First().Elevation.ToString(); break;
                    default:
                        Write(stream, "404 Not Found", contentType, "not found");
                        return;
                }
                Write(stream, "200 OK", contentType, body);
            }
        }

        static void Write(Stream stream, string status, string contentType, string body)
        {
            byte[] content = Encoding.UTF8.GetBytes(body);
            byte[] head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Type: {1}; charset=utf-8\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n", status, contentType, content.Length));
            stream.Write(head, 0, head.Length);
            stream.Write(content, 0, content.Length);
        }

        static double Coordinate(string s)
        {
            return double.Parse(s, NumberStyles.Float, Us);
        }

        static IEnumerable<Place> Nearest(double lat, double lng)
        {
            return places.OrderBy(p => p.DistanceTo(lat, lng));
        }

        /// <summary>
        /// Matches: the nearest places for "lat,lng"; otherwise every place whose address or name
        /// holds a word of the query, the most words first, then those inside the viewport (ll and
        /// spn), then the most accurate.
        /// </summary>
        static List<Place> Find(string q, NameValueCollection query)
        {
            string[] parts = q.Split(',');
            double lat, lng;
            if (parts.Length == 2 && double.TryParse(parts[0], NumberStyles.Float, Us, out lat) && double.TryParse(parts[1], NumberStyles.Float, Us, out lng))
            {
                return Nearest(lat, lng).Take(3).ToList();
            }

            string[] words = q.ToLowerInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            Func<Place, int> score = p => words.Count(w => (p.Address + " " + p.Name + " " + p.SubAdministrativeArea).ToLowerInvariant()
                .Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Contains(w));
            Func<Place, bool> inViewport = p => false;
            if (query["ll"] != null && query["spn"] != null)
            {
                string[] ll = query["ll"].Split(','), spn = query["spn"].Split(',');
                double cLat = Coordinate(ll[0]), cLng = Coordinate(ll[1]), sLat = Coordinate(spn[0]), sLng = Coordinate(spn[1]);
                inViewport = p => Math.Abs(p.Lat - cLat) <= sLat / 2 && Math.Abs(p.Lng - cLng) <= sLng / 2;
            }
            return places.Where(p => score(p) > 0)
                .OrderByDescending(score).ThenByDescending(inViewport).ThenByDescending(p => p.Accuracy).ToList();
        }

        static string Geocode(NameValueCollection query, ref string contentType)
        {
            // Only q, output, ll and spn are read. A key parameter is ignored, so the 610 bad-key
            // status that the Maps geocoder can return never comes back here.
            string q = (query["q"] ?? string.Empty).Trim();
            List<Place> found = q.Length == 0 ? new List<Place>() : Find(q, query);
            int code = q.Length == 0 ? 601 : found.Count == 0 ? 602 : 200;

            switch (query["output"])
            {
                case "csv":
                    Place best = found.FirstOrDefault();
                    return best == null ? code + ",0,0,0" : string.Format(Us, "{0},{1},{2},{3}", code, best.Accuracy, best.Lat, best.Lng);
                case "json":
                    contentType = "application/json";
                    return GeocodeJson(q, code, found);
                default:
                    contentType = "application/vnd.google-earth.kml+xml";
                    return GeocodeXml(q, code, found);
            }
        }

        static string GeocodeXml(string q, int code, List<Place> found)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><kml xmlns=\"http://earth.google.com/kml/2.0\"><Response>");
            sb.AppendFormat("<name>{0}</name><Status><code>{1}</code><request>geocode</request></Status>", HttpUtility.HtmlEncode(q), code);
            for (int i = 0; i < found.Count; i++)
            {
                Place p = found[i];
                sb.AppendFormat("<Placemark id=\"p{0}\"><address>{1}</address>", i + 1, HttpUtility.HtmlEncode(p.Address));
                sb.AppendFormat("<AddressDetails Accuracy=\"{0}\" xmlns=\"urn:oasis:names:tc:ciq:xsdschema:xAL:2.0\"><Country><CountryNameCode>{1}</CountryNameCode>", p.Accuracy, p.CountryCode);
                sb.AppendFormat("<AdministrativeArea><AdministrativeAreaName>{0}</AdministrativeAreaName><SubAdministrativeArea><SubAdministrativeAreaName>{1}</SubAdministrativeAreaName>", p.AdministrativeArea, p.SubAdministrativeArea);
                sb.AppendFormat("<Locality><LocalityName>{0}</LocalityName>", p.Locality);
                if (p.Thoroughfare.Length > 0) sb.AppendFormat("<Thoroughfare><ThoroughfareName>{0}</ThoroughfareName></Thoroughfare>", p.Thoroughfare);
                if (p.PostalCode.Length > 0) sb.AppendFormat("<PostalCode><PostalCodeNumber>{0}</PostalCodeNumber></PostalCode>", p.PostalCode);
                sb.Append("</Locality></SubAdministrativeArea></AdministrativeArea></Country></AddressDetails>");
                // The box is always 0.01 degrees each way around the point, whatever the accuracy,
                // so a whole country gets the same small box as a street. The Maps geocoder sizes
                // the box to the feature it found.
                sb.AppendFormat(Us, "<ExtendedData><LatLonBox north=\"{0}\" south=\"{1}\" east=\"{2}\" west=\"{3}\" /></ExtendedData>", p.Lat + 0.01, p.Lat - 0.01, p.Lng + 0.01, p.Lng - 0.01);
                sb.AppendFormat(Us, "<Point><coordinates>{0},{1},0</coordinates></Point></Placemark>", p.Lng, p.Lat);
            }
            return sb.Append("</Response></kml>").ToString();
        }

        static string GeocodeJson(string q, int code, List<Place> found)
        {
            Func<string, string> str = s => HttpUtility.JavaScriptStringEncode(s, true);
            IEnumerable<string> placemarks = found.Select((p, i) => string.Format(Us,
                "{{\"id\":\"p{0}\",\"address\":{1},\"AddressDetails\":{{\"Accuracy\":{2},\"Country\":{{\"CountryNameCode\":{3},\"AdministrativeArea\":{{\"AdministrativeAreaName\":{4},"
                + "\"SubAdministrativeArea\":{{\"SubAdministrativeAreaName\":{5},\"Locality\":{{\"LocalityName\":{6}}}}}}}}}}},\"Point\":{{\"coordinates\":[{7},{8},0]}}}}",
                i + 1, str(p.Address), p.Accuracy, str(p.CountryCode), str(p.AdministrativeArea), str(p.SubAdministrativeArea), str(p.Locality), p.Lng, p.Lat));
            return string.Format("{{\"name\":{0},\"Status\":{{\"code\":{1},\"request\":\"geocode\"}},\"Placemark\":[{2}]}}", str(q), code, string.Join(",", placemarks));
        }

        /// <summary>
        /// Places within radius km (all when none is given), nearest first, at most maxRows.
        /// </summary>
        static string NearbyPlaces(NameValueCollection query)
        {
            double lat = Coordinate(query["lat"]), lng = Coordinate(query["lng"]);
            double radius = query["radius"] != null ? Coordinate(query["radius"]) : double.MaxValue;
            int maxRows = query["maxRows"] != null ? int.Parse(query["maxRows"]) : int.MaxValue;

            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\"?><geonames>");
            foreach (Place p in Nearest(lat, lng).Where(p => p.DistanceTo(lat, lng) <= radius).Take(maxRows))
            {
                // Each geoname carries only the name, coordinates, country and distance. GeoNames
                // also gives fields such as geonameId, fcl and fcode, which are absent here.
                sb.AppendFormat(Us, "<geoname><name>{0}</name><lat>{1}</lat><lng>{2}</lng><countryCode>{3}</countryCode><countryName>{4}</countryName><distance>{5:0.####}</distance></geoname>",
                    HttpUtility.HtmlEncode(p.Name), p.Lat, p.Lng, p.CountryCode, p.Country, p.DistanceTo(lat, lng));
            }
            return sb.Append("</geonames>").ToString();
        }
    }
}
