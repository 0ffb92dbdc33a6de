/*
 * Accessory whose FristEffect clears one named abnormal state through Player.RemoveAbnormalState.
 * Start does not call it, and Release is empty.
 */
using UnityEngine;

public class Hat05 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("恐怖無効", "恐怖にならない", 6400);
        this.name = "Hat05";
    }

    public void FristEffect() {
        GameObject.Find("Player").GetComponent<Player>().RemoveAbnormalState("恐怖");
    }

    public void Release() {
    }
}
