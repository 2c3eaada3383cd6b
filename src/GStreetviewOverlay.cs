using System;
namespace Subgurim.Controles
{
	[Serializable]
	public class GStreetviewOverlay
	{
		public override string ToString()
		{
			// [[[MAP]]] is a placeholder for the map variable, to be substituted later.
			return "[[[MAP]]].addOverlay(new GStreetviewOverlay());";
		}
	}
}
