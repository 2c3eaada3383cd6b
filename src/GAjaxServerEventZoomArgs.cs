/*
 * Carries a map's old and new zoom levels along with the common event data held by its base class.
 * The integer constructors store the levels directly. The string forms chain to them, and the
 * commonArgs form sets them in its body; both first pass each level through getLevelValue, so bad
 * text never throws here.
 */
#region Using directives

using System;
using Subgurim.Web;

#endregion

namespace Subgurim.Controles
{
    #region GAjaxServerEventZoomArgs
    public class GAjaxServerEventZoomArgs : GAjaxServerEventArgs
    {
        private int _newLevel;
        private int _oldLevel;

        public GAjaxServerEventZoomArgs(string map, GLatLng center, int oldLevel, int newLevel)
            : base(map,center)
        {
            this.oldLevel = oldLevel;
            this.newLevel = newLevel;
        }
        public GAjaxServerEventZoomArgs(string map, string sCenter, int oldLevel, int newLevel)
            : base(map, sCenter)
        {
            this.oldLevel = oldLevel;
            this.newLevel = newLevel;
        }

        public GAjaxServerEventZoomArgs(string map, GLatLng center, string oldLevel, string newLevel)
            : this(map,center,getLevelValue(oldLevel),getLevelValue(newLevel)){
        }

        public GAjaxServerEventZoomArgs(string map, string sCenter, string oldLevel, string newLevel)
            : this(map, sCenter, getLevelValue(oldLevel), getLevelValue(newLevel))
        {
        }

        public GAjaxServerEventZoomArgs(string[] commonArgs, string oldLevel, string newLevel)
            : base(commonArgs)
        {
            this.oldLevel = getLevelValue(oldLevel);
            this.newLevel = getLevelValue(newLevel);
        }

        /// <summary>
        /// Parses a level as a 32-bit integer and falls back to 1 when parsing fails. For example,
        /// "12" gives 12, while null, "", "abc" or out-of-range text such as "99999999999" all give
        /// 1.
        /// </summary>
        private static int getLevelValue(string level){
            int retVal;
            if(!Int32.TryParse(level, out retVal)){
                retVal=1;
            }
            return retVal;
        }

        public int oldLevel
        {
            get { return _oldLevel; }
            set { _oldLevel = value; }
        }
        
        public int newLevel
        {
            get { return _newLevel; }
            set { _newLevel = value; }
        }


    }
    #endregion

}
