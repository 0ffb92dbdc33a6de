/*
 * Accessory that counts Effect calls and heals the player by 1 through Recover once the count
 * passes 40, then resets the count.
 */
using UnityEngine;

public class Shoes02 : AcceSystem {
    private Player player;
    private int walkCount;

    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Player>();

        format("回復靴", "一定歩数でHP回復", 17500);
        this.name = "Shoes02";
        walkCount = 0;
    }

    public void FristEffect() {
    }

    public void Release() {
        walkCount = 0;
    }

    public void Effect() {
        walkCount++;
        // Healing therefore happens on every 41st call, and Release also resets the count.
        if (walkCount > 40) {
            player.Recover(1);
            walkCount = 0;
        }
    }
}
