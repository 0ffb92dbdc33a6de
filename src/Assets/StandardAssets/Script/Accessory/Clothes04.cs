/*
 * Accessory that only registers its name, description and price; both hooks are empty.
 */
using UnityEngine;

public class Clothes04 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("呪いの服", "次フロア以降、敵が強くなる", 2000);
        this.name = "Clothes04";
    }

    public void FristEffect() {
    }

    public void Release() {
    }
}
