using System;
using UnityEngine;
using UnityEngine.UI;

public class TerrainTileGenerator : MonoBehaviour {
    public Sprite[] image;

    // Use this for initialization
    void Start() {
        // The int Random.Range excludes its upper bound, so any sprite can be picked; an empty
        // array throws.
        Sprite terrainSprite = image[UnityEngine.Random.Range(0, image.Length)];

        Image terrainRenderer = gameObject.GetComponent<Image>();


        terrainRenderer.sprite = terrainSprite;
    }

    // Update is called once per frame
    void Update() {
    }
}
