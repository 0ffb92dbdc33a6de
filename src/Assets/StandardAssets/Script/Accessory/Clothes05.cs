/*
 * Accessory that only registers its name, description and price; FristEffect and Release do
 * nothing.
 */
using UnityEngine;

public class Clothes05 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("鍛錬服", "貰える経験値が増加", 7500);
        this.name = "Clothes05";
    }

    public void FristEffect() {
    }

    public void Release() {
    }
}
