/*
 * Accessory that counts Effect calls and lowers the player's stress by 1 through DownStress once
 * the count passes 60, then resets the count.
 */
using UnityEngine;

public class Shoes05 : AcceSystem {
    private Player player;
    private int walkCount;

    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Player>();

        format("安らぎ靴", "一定歩数でストレス緩和", 25000);
        this.name = "Shoes05";
        walkCount = 0;
    }

    public void FristEffect() {
    }

    public void Release() {
        walkCount = 0;
    }

    public void Effect() {
        walkCount++;
        // Fires on every 61st call, and Release also zeroes the counter.
        if (walkCount > 60) {
            player.DownStress(1);
            walkCount = 0;
        }
    }
}
