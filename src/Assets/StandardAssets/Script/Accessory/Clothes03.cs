/*
 * Accessory that only registers its name, description and price; FristEffect and Release do
 * nothing.
 */
using UnityEngine;

public class Clothes03 : AcceSystem {
    // Use this for initialization
    void Start() {
        format("癒しの服", "回復アイテムの効果が少し増加", 4500);
        this.name = "Clothes03";
    }

    public void FristEffect() {
    }

    public void Release() {
    }
}
