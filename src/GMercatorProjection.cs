/*
 * Holds a zoom-level count, 18 unless set, and renders it as "new GMercatorProjection(n)".
 * GCustomMapType embeds this expression as its projection argument.
 */
using System;
namespace Subgurim.Controles
{
    [Serializable]
    public class GMercatorProjection
    {
        public int zoomLevels { get { return _zoomLevels; } set { _zoomLevels = value; } } private int _zoomLevels = 18;
        public GMercatorProjection()
        {
        }
        public GMercatorProjection(int zoomLevels)
        {
            this.zoomLevels = zoomLevels;
        }
        public override string ToString()
        {
            return string.Format("new GMercatorProjection({0})", this.zoomLevels);
        }
    }
}
