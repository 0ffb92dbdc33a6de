/*
 * Accessory whose FristEffect clears one named abnormal state through Player.RemoveAbnormalState.
 * Start does not call it, and Release is empty.
 */
using UnityEngine;

public class Hat09 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("修行無効", "修行にならない", 6400);
        this.name = "Hat09";
    }

    public void FristEffect() {
        GameObject.Find("Player").GetComponent<Player>().RemoveAbnormalState("修行");
    }

    public void Release() {
    }
}
