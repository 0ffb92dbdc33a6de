/*
 * Accessory whose FristEffect clears one named abnormal state through Player.RemoveAbnormalState.
 * Start does not call it, and Release is empty.
 */
using UnityEngine;

public class Hat06 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("無欲無効", "無欲にならない", 6400);
        this.name = "Hat06";
    }

    public void FristEffect() {
        GameObject.Find("Player").GetComponent<Player>().RemoveAbnormalState("無欲");
    }

    public void Release() {
    }
}
