/*
 * Accessory that only registers its name, description and price; both hooks are empty.
 */
using UnityEngine;

public class Shoes01 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("沼靴", "沼地無効", 20000);
        this.name = "Shoes01";
    }

    public void FristEffect() {
    }

    public void Release() {
    }
}
