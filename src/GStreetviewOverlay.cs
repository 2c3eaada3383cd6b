using System;
namespace Subgurim.Controles
{
	[Serializable]
	public class GStreetviewOverlay
	{
		public override string ToString()
		{
			// The placeholder stands for the map variable, to be substituted later.
			return GCustomOverlay.MapPlaceholder + ".addOverlay(new GStreetviewOverlay());";
		}
	}
}
