/*
 * Gathers MarkerClusterer settings and renders them as a JSON object for the client. Each value is
 * flagged by whether it differs from its unset or default state. Constructors chain, so each
 * longer overload builds on the settings of a shorter one.
 */
using System.Collections.Generic;

namespace Subgurim.Controles
{
    /// <summary>
    /// Options for the MarkerClusterer.
    /// </summary>
    [System.Serializable]
    public class MarkerClustererOptions
    {
        /// <summary>
        /// Starts as an empty list, so styles are left out unless items are added or a list is
        /// assigned.
        /// </summary>
        private List<MarkerClustererStyleOptions> _markerClustererStylesOptions = new List<MarkerClustererStyleOptions>();
        public List<MarkerClustererStyleOptions> markerClustererStylesOptions
        {
            get { return _markerClustererStylesOptions; }
            set { _markerClustererStylesOptions = value; }
        }

        private int _gridSize;
        /// <summary>
        /// The grid size of a cluster in pixels.
        /// </summary>
        public int gridSize
        {
            get { return _gridSize; }
            set { _gridSize = value; }
        }

        private int _maxZoom;
        /// <summary>
        /// The maximum zoom level that a marker can be part of a cluster.
        /// </summary>
        public int maxZoom
        {
            get { return _maxZoom; }
            set { _maxZoom = value; }
        }

        private bool _zoomOnClick = true;
        /// <summary>
        /// Whether the default behaviour of clicking on a cluster is to zoom into it.
        /// </summary>
        public bool zoomOnClick
        {
            get { return _zoomOnClick; }
            set { _zoomOnClick = value; }
        }

        private string _calculator;
        /// <summary>
        /// Function used to determine which cluster marker is displayed when more than one exist.
        /// </summary>
        public string calculator
        {
            get { return _calculator; }
            set { _calculator = value; }
        }

        public MarkerClustererOptions()
        {
        }

        public MarkerClustererOptions(List<MarkerClustererStyleOptions> markerClustererStylesOptions)
            : this()
        {
            this.markerClustererStylesOptions = markerClustererStylesOptions;
        }

        public MarkerClustererOptions(int gridSize, int maxZoom)
            : this()
        {
            this.gridSize = gridSize;
            this.maxZoom = maxZoom;
        }

        public MarkerClustererOptions(int gridSize, int maxZoom, bool zoomOnClick)
            : this(gridSize, maxZoom)
        {
            this.zoomOnClick = zoomOnClick;
        }

        /// <summary>
        /// Chains through the three-argument overload, then replaces the style list with the one
        /// given.
        /// </summary>
        public MarkerClustererOptions(int gridSize, int maxZoom, bool zoomOnClick, List<MarkerClustererStyleOptions> markerClustererStylesOptions)
            : this(gridSize, maxZoom, zoomOnClick)
        {
            this.markerClustererStylesOptions = markerClustererStylesOptions;
        }

        public override string ToString()
        {
            Helpers.JSONCollection jsonCollection = new Subgurim.Helpers.JSONCollection(true);

            // gridSize and maxZoom are flagged only when positive, so 0 (the field default) or a
            // negative value counts as unset.
            jsonCollection.Add("gridSize", gridSize, gridSize > 0);
            jsonCollection.Add("maxZoom", maxZoom, maxZoom > 0);
            // zoomOnClick defaults to true, so its flag is true only when it has been turned off.
            // For example, new MarkerClustererOptions(60, 0, false) gives a true flag for gridSize
            // 60 and for zoomOnClick false, and a false flag for maxZoom 0.
            jsonCollection.Add("zoomOnClick", zoomOnClick, !zoomOnClick, typeof(bool));
            // calculator is passed as a string and flagged only when non-empty.
            jsonCollection.Add("calculator", calculator, !string.IsNullOrEmpty(calculator));

            // Styles become an array literal of each style's own text, in list order. They are
            // added under the key styles only when at least one style exists.
            if (markerClustererStylesOptions.Count > 0)
            {
                Helpers.AdvancedCollection styles = new Subgurim.Helpers.AdvancedCollection();
                styles.StartOfCollection = "[";
                styles.EndOfCollection = "]";
                styles.NameValuesSeparator = ",";

                foreach (MarkerClustererStyleOptions markerClustererStyleOptions in markerClustererStylesOptions)
                {
                    styles.Add(markerClustererStyleOptions);
                }

                jsonCollection.Add("styles", styles);
            }

            return jsonCollection.ToString();
        }
    }
}
