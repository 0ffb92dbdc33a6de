/*
 * Accessory holding three charges: each Effect call spends one, and the call that brings the count
 * to zero logs a message and removes the accessory through AcceManager.
 */
using UnityEngine;

public class Clothes02 : AcceSystem {
    private int barrierCount;
    private AcceManager acceManager;

    // Use this for initialization
    void Start() {
        acceManager = GameObject.Find("Manager").GetComponent<AcceManager>();

        format("鉄壁バリア", "3回までダメージ無効(重複不可)", 3500);
        this.name = "Clothes02";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    private void FristEffect() {
        barrierCount = 3;
    }

    public void Release() {
    }

    public void Effect(int number) {
        barrierCount--;
        // Starting from 3, the third call reaches 0 and triggers the removal.
        if (barrierCount == 0) {
            logSystem.Enqueue(AcceName + "は壊れた", "Log");
            acceManager.Remove(number);
        }
    }
}
