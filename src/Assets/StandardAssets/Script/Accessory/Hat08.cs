/*
 * Accessory whose FristEffect clears one named abnormal state through Player.RemoveAbnormalState.
 * Start does not call it, and Release is empty.
 */
using UnityEngine;

public class Hat08 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("遺失無効", "アイテムを失わない", 7400);
        this.name = "Hat08";
    }

    public void FristEffect() {
        GameObject.Find("Player").GetComponent<Player>().RemoveAbnormalState("遺失");
    }

    public void Release() {
    }
}
