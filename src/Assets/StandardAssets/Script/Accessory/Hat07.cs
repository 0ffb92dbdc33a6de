/*
 * Accessory whose FristEffect clears one named abnormal state through Player.RemoveAbnormalState.
 * Start does not call it, and Release is empty.
 */
using UnityEngine;

public class Hat07 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("貧弱無効", "貧弱にならない", 6400);
        this.name = "Hat07";
    }

    public void FristEffect() {
        GameObject.Find("Player").GetComponent<Player>().RemoveAbnormalState("貧弱");
    }

    public void Release() {
    }
}
