/*
 * Picks the terrain that follows this tile from a list, and can be told to exclude mountains or
 * lakes. Once set, the exclusion flags stay on for this tile.
 */
using UnityEngine;

public class MapTile : MonoBehaviour {
	public string terrainType;
	public GameObject[] possibleNextTerrain;
	public GameObject defaultNextTerrain;
	public bool removeMountains;
	public bool removeLakes;

	void Start () {
	}

	public void RemoveMountains () {
		removeMountains = true;
	}

	public void RemoveLakes () {
		removeLakes = true;
	}

	/// <summary>
	/// Makes up to three random picks and discards any excluded type. If all three fail, it returns
	/// defaultNextTerrain unchecked. Each candidate needs a MapTile component.
	/// </summary>
	public GameObject getNextTerrain () {
		var attemptsLeftToTryGetAnotherTerrainType = 3;
		while (attemptsLeftToTryGetAnotherTerrainType > 0) {
			GameObject nextTerrain = possibleNextTerrain[Random.Range(0, possibleNextTerrain.Length)];
			MapTile nextTerrainComponent = nextTerrain.GetComponent<MapTile>();
			if (removeMountains && nextTerrainComponent.terrainType == "Mountains") {
				nextTerrain = null;
			}
			if (removeLakes && nextTerrainComponent.terrainType == "Lake") {
				nextTerrain = null;
			}
			attemptsLeftToTryGetAnotherTerrainType--;
			if (nextTerrain != null) {
				return nextTerrain;
			}
		}
		return defaultNextTerrain;
	}
}
