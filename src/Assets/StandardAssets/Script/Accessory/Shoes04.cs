/*
 * Accessory that only registers its name, description and price; both hooks are empty.
 */
using UnityEngine;

public class Shoes04 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("稼ぎ靴", "敵を倒すと貰えるお金が少し増える", 22000);
        this.name = "Shoes04";
    }

    public void FristEffect() {
    }

    public void Release() {
    }
}
