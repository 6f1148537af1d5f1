using System.Collections;
using ArtSharedDll;

/// <summary>
/// Orders PVESceneData by buildingTag. Both arguments must be PVESceneData, since non-matching
/// objects become null.
/// </summary>
public class StationTypeComparable : IComparer {
	#region IComparer Members

	public int Compare(object x, object y) {
		PVESceneData buildingX = x as PVESceneData;
		PVESceneData buildingY = y as PVESceneData;

		return buildingX.buildingTag.CompareTo(buildingY.buildingTag);
	}

	#endregion
}
