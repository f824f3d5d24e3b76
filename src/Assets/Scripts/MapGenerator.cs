using UnityEngine;

public class MapGenerator : MonoBehaviour {

	public GameObject[] terrainTypes;
	public GameObject mountainTerrain;

	public Transform maptilesParent;
	public GameObject currentLocation;
	public GameObject previousMapTile;

	public int currentAmountOfMountains;
	public int currentAmountOfFrozenLakes;
	public int totalAmountOfMaptiles = 40;
	
	void Start () {
		GenerateMapTiles();
	}

	/// <summary>
	/// One mountain tile, then totalAmountOfMaptiles more, so 41 by default. This first mountain is
	/// not counted towards the cap.
	/// </summary>
	void GenerateMapTiles () {
		GameObject newTerrain = (GameObject) Instantiate(mountainTerrain);
		newTerrain.transform.parent = maptilesParent;
		previousMapTile = newTerrain;

		for (int i = 0; i < totalAmountOfMaptiles; i++) {
			newTerrain = (GameObject) Instantiate(GenerateNextTile());
			newTerrain.transform.parent = maptilesParent;
			// Each new instance becomes the source for choosing the next tile.
			previousMapTile = newTerrain;
		}
	}

	GameObject GenerateNextTile () {
		var maxAmountOfMountains = 2;
		var maxAmountOfFrozenLakes = 1;
		MapTile previousMapTileComponent = previousMapTile.GetComponent<MapTile>();

		// this needs to figure out if there are too many mountains or ice lakes
		if (currentAmountOfMountains == maxAmountOfMountains) {
			// tell the mapTile that no mountains should be generated
			previousMapTileComponent.RemoveMountains();
		}
		if (currentAmountOfFrozenLakes == maxAmountOfFrozenLakes) {
			// tell the mapTile that no lakes should be generated
			previousMapTileComponent.RemoveLakes();
		}
		// Returns a prefab that the caller instantiates. Terrain types are matched by the exact
		// strings "Mountains" and "Lake".
		GameObject nextMaptile = previousMapTileComponent.getNextTerrain();
		if (nextMaptile.GetComponent<MapTile>().terrainType == "Mountains") {
			currentAmountOfMountains++;
		}
		if (nextMaptile.GetComponent<MapTile>().terrainType == "Lake") {
			currentAmountOfFrozenLakes++;
		}
		return nextMaptile;
	}

	void Update () {
	
	}
}
