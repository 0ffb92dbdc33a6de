/*
 * Accessory whose FristEffect removes one named abnormal state from the player. Start does not
 * call it, and Release is empty.
 */
using UnityEngine;

public class Hat04 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("混乱無効", "混乱しない", 6400);
        this.name = "Hat04";
    }

    public void FristEffect() {
        GameObject.Find("Player").GetComponent<Player>().RemoveAbnormalState("混乱");
    }

    public void Release() {
    }
}
