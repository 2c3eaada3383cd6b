namespace Subgurim.Controles
{
    /// <summary>
    /// ID code of some of the Wiki and other layers
    /// </summary>
    public struct GLayerID
    {
        /// <summary>
        /// Public webcams
        /// </summary>
        public const string
            Public_webcams = "com.google.webcams",

            /// <summary>
            /// All photos from Panoramio.com
            /// </summary>
            All_photos_from_panoramio_com = "com.panoramio.all",

            /// <summary>
            /// Geotagged Wikipedia articles (Arabic)
            /// </summary>
            Geotagged_Wikipedia_articles_Arabic = "org.wikipedia.ar",

            /// <summary>
            /// Geotagged Wikipedia articles (Bulgarian)
            /// </summary>
            Geotagged_Wikipedia_articles_Bulgarian = "org.wikipedia.bg",

            /// <summary>
            /// Geotagged Wikipedia articles (Catalan)
            /// </summary>
            Geotagged_Wikipedia_articles_Catalan = "org.wikipedia.ca",

            /// <summary>
            /// Geotagged Wikipedia articles (Czech)
            /// </summary>
            Geotagged_Wikipedia_articles_Czech = "org.wikipedia.cs",

            /// <summary>
            /// Geotagged Wikipedia articles (Danish)
            /// </summary>
            Geotagged_Wikipedia_articles_Danish = "org.wikipedia.da",

            /// <summary>
            /// Geotagged Wikipedia articles (German)
            /// </summary>
            Geotagged_Wikipedia_articles_German = "org.wikipedia.de",

            /// <summary>
            /// Geotagged Wikipedia articles (Greek)
            /// </summary>
            Geotagged_Wikipedia_articles_Greek = "org.wikipedia.el",

            /// <summary>
            /// Geotagged Wikipedia articles (English)
            /// </summary>
            Geotagged_Wikipedia_articles_English = "org.wikipedia.en",

            /// <summary>
            /// Geotagged Wikipedia articles (Spanish)
            /// </summary>
            Geotagged_Wikipedia_articles_Spanish = "org.wikipedia.es",

            /// <summary>
            /// Geotagged Wikipedia articles (Basque)
            /// </summary>
            Geotagged_Wikipedia_articles_Basque = "org.wikipedia.eu",

            /// <summary>
            /// Geotagged Wikipedia articles (Finnish)
            /// </summary>
            Geotagged_Wikipedia_articles_Finnish = "org.wikipedia.fi",

            /// <summary>
            /// Geotagged Wikipedia articles (French)
            /// </summary>
            Geotagged_Wikipedia_articles_French = "org.wikipedia.fr",

            /// <summary>
            /// Geotagged Wikipedia articles (Galician)
            /// </summary>
            Geotagged_Wikipedia_articles_Galician = "org.wikipedia.gl",

            /// <summary>
            /// Geotagged Wikipedia articles (Hebrew)
            /// </summary>
            Geotagged_Wikipedia_articles_Hebrew = "org.wikipedia.he",

            /// <summary>
            /// Geotagged Wikipedia articles (Croatian)
            /// </summary>
            Geotagged_Wikipedia_articles_Croatian = "org.wikipedia.hr",

            /// <summary>
            /// Geotagged Wikipedia articles (Hungarian)
            /// </summary>
            Geotagged_Wikipedia_articles_Hungarian = "org.wikipedia.hu",

            /// <summary>
            /// Geotagged Wikipedia articles (Indonesian)
            /// </summary>
            Geotagged_Wikipedia_articles_Indonesian = "org.wikipedia.id",

            /// <summary>
            /// Geotagged Wikipedia articles (Italian)
            /// </summary>
            Geotagged_Wikipedia_articles_Italian = "org.wikipedia.it",

            /// <summary>
            /// Geotagged Wikipedia articles (Japanese)
            /// </summary>
            Geotagged_Wikipedia_articles_Japanese = "org.wikipedia.ja",

            /// <summary>
            /// Geotagged Wikipedia articles (Lithuanian)
            /// </summary>
            Geotagged_Wikipedia_articles_Lithuanian = "org.wikipedia.lt",

            /// <summary>
            /// Geotagged Wikipedia articles (Latvian)
            /// </summary>
            Geotagged_Wikipedia_articles_Latvian = "org.wikipedia.lv",

            /// <summary>
            /// Geotagged Wikipedia articles (Dutch)
            /// </summary>
            Geotagged_Wikipedia_articles_Dutch = "org.wikipedia.nl",

            /// <summary>
            /// Geotagged Wikipedia articles (Norwegian (Nynorsk))
            /// </summary>
            Geotagged_Wikipedia_articles_Norwegian_Nynorsk = "org.wikipedia.nn",

            /// <summary>
            /// Geotagged Wikipedia articles (Norwegian (Bokmal))
            /// </summary>
            Geotagged_Wikipedia_articles_Norwegian_Bokmal = "org.wikipedia.no",

            /// <summary>
            /// Geotagged Wikipedia articles (Polish)
            /// </summary>
            Geotagged_Wikipedia_articles_Polish = "org.wikipedia.pl",

            /// <summary>
            /// Geotagged Wikipedia articles (Portuguese)
            /// </summary>
            Geotagged_Wikipedia_articles_Portuguese = "org.wikipedia.pt",

            /// <summary>
            /// Geotagged Wikipedia articles (Russian)
            /// </summary>
            Geotagged_Wikipedia_articles_Russian = "org.wikipedia.ru",

            /// <summary>
            /// Geotagged Wikipedia articles (Slovak)
            /// </summary>
            Geotagged_Wikipedia_articles_Slovak = "org.wikipedia.sk",

            /// <summary>
            /// Geotagged Wikipedia articles (Slovenian)
            /// </summary>
            Geotagged_Wikipedia_articles_Slovenian = "org.wikipedia.sl",

            /// <summary>
            /// Geotagged Wikipedia articles (Swedish)
            /// </summary>
            Geotagged_Wikipedia_articles_Swedish = "org.wikipedia.sv",

            /// <summary>
            /// Geotagged Wikipedia articles (Thai)
            /// </summary>
            Geotagged_Wikipedia_articles_Thai = "org.wikipedia.th",

            /// <summary>
            /// Geotagged Wikipedia articles (Turkish)
            /// </summary>
            Geotagged_Wikipedia_articles_Turkish = "org.wikipedia.tr",

            /// <summary>
            /// Geotagged Wikipedia articles (Ukrainian)
            /// </summary>
            Geotagged_Wikipedia_articles_Ukrainian = "org.wikipedia.uk",

            /// <summary>
            /// Geotagged Wikipedia articles (Vietnamese)
            /// </summary>
            Geotagged_Wikipedia_articles_Vietnamese = "org.wikipedia.vi";
    }
}
