/*
 * Drives the display of one world tile on the board. When enabled, it picks art by biome, moves
 * itself to the tile's address and subscribes to the shared collider and clear-board broadcasts;
 * it unsubscribes again when disabled. tile must be assigned before the object is enabled, because
 * OnEnable reads it.
 */
using UnityEngine;

public class TileDisplayControl : MonoBehaviour {
    public WorldTile tile;
    public Renderer display;

    void DeleteTile() {
        // Destroying the object triggers OnDisable first, which removes both broadcast handlers.
        Destroy(this.gameObject);
    }

    void Start() {

    }

    void OnEnable() {
        DebugPaintColor();
        BoardControl.Reposition(this.gameObject, tile.address);
        Common.CollidersBroadcast += ColliderReact;
        Common.ClearBoardBroadcast += DeleteTile;
    }

    /// <summary>
    /// Unsubscribing keeps disabled or destroyed tiles from being called by later broadcasts.
    /// </summary>
    void OnDisable() {
        Common.CollidersBroadcast -= ColliderReact;
        Common.ClearBoardBroadcast -= DeleteTile;
    }

    /// <summary>
    /// Only the tile layer toggles this tile's collider; other layers are ignored.
    /// </summary>
    public void ColliderReact(BasicRules.layerMasks layer, bool offOn) {
        if (layer == BasicRules.layerMasks.tile) {
            this.GetComponent<CircleCollider2D>().enabled = offOn;
        }
    }

    void DebugPaintColor() {
        SpriteRenderer spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        BoardControl bc = Root.staticRoot.gameObject.GetComponent<BoardControl>();

        // tileArt indices used: 0 water, 1 marsh, 2 woodlands, 3 flatlands, 4 desert. Hills and
        // unlisted biomes tint display's material instead of swapping the sprite. Reading
        // Renderer.material gives this renderer its own material instance.
        switch (this.tile.landscape.archetype) {
            case Biome.biomeArchetype.woodlands: {
                    spriteRenderer.sprite = bc.tileArt[2];
                    break;
                }

            case Biome.biomeArchetype.desert: {
                    spriteRenderer.sprite = bc.tileArt[4];
                    break;
                }

            case Biome.biomeArchetype.flatlands: {
                    spriteRenderer.sprite = bc.tileArt[3];
                    break;
                }

            case Biome.biomeArchetype.marsh: {
                    spriteRenderer.sprite = bc.tileArt[1];
                    break;
                }

            case Biome.biomeArchetype.water: {
                    spriteRenderer.sprite = bc.tileArt[0];
                    break;
                }

            case Biome.biomeArchetype.hills: {
                    display.material.color = Color.gray;
                    break;
                }

            default: {
                    display.material.color = Color.white;
                    break;
                }
        }
    }

}
