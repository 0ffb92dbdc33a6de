/*
 * Accessory whose Effect heals the player by 10 through Recover on every call. FristEffect and
 * Release are empty.
 */
using UnityEngine;

public class Shoes03 : AcceSystem {
    private Player player;

    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Player>();

        format("血塗られた靴", "敵を倒すごとにHP回復", 18000);
        this.name = "Shoes03";
    }

    public void FristEffect() {
    }

    public void Release() {
    }

    public void Effect() {
        player.Recover(10);
    }
}
