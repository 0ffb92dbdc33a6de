/*
 * Accessory that calls LevelUp on the MiniMapSystem object when applied and LevelDown on Release,
 * so the two calls pair up across wearing and removal.
 */
using UnityEngine;

public class Tool02 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("マーカーセンサー", "ミニマップの情報が増える", 9500);
        this.name = "Tool02";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        GameObject.Find("MiniMapSystem").GetComponent<MiniMapSystem>().LevelUp();
    }

    public void Release() {
        GameObject.Find("MiniMapSystem").GetComponent<MiniMapSystem>().LevelDown();
    }
}
