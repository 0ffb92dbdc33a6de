/*
 * Accessory whose FristEffect clears one named abnormal state from the player through
 * RemoveAbnormalState. Start never calls it, and Release is empty.
 */
using UnityEngine;

public class Hat01 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("麻痺無効", "麻痺にならない", 2700);
        this.name = "Hat01";
    }

    public void FristEffect() {
        GameObject.Find("Player").GetComponent<Player>().RemoveAbnormalState("麻痺");
    }

    public void Release() {
    }
}
