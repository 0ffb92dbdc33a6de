/*
 * Accessory whose FristEffect clears one named abnormal state from the player. Start does not call
 * it, and Release is empty.
 */
using UnityEngine;

public class Hat02 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("睡眠無効", "眠らない", 2700);
        this.name = "Hat02";
    }

    public void FristEffect() {
        GameObject.Find("Player").GetComponent<Player>().RemoveAbnormalState("睡眠");
    }

    public void Release() {
    }
}
