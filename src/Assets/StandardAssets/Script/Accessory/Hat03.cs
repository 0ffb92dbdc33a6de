/*
 * Accessory whose FristEffect removes one named abnormal state from the player. Start does not
 * call it, and Release is empty.
 */
using UnityEngine;

public class Hat03 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("毒無効", "毒が効かない", 2700);
        this.name = "Hat03";
    }

    public void FristEffect() {
        GameObject.Find("Player").GetComponent<Player>().RemoveAbnormalState("毒");
    }

    public void Release() {
    }
}
