/*
 * Accessory that raises Luck by up to 15, capped at MaxLuck, and lowers Evasion by up to 0.05,
 * floored at 0. Release reverses both stored amounts.
 */
using UnityEngine;

public class Flower05 : AcceSystem {
    private Player player;
    private int add = 15;
    private float sub = 0.05f;

    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Player>();

        format("バラ(真)", "運UP.回避率DOWN", 4500);
        this.name = "Flower05";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        if (player.Luck + add >= player.MaxLuck) {
            add = player.MaxLuck - player.Luck;
        }
        // Example: Evasion 0.02 sets sub to 0.02, so Evasion becomes 0 and Release adds back 0.02.
        if (player.Evasion - sub <= 0f) {
            sub = player.Evasion;
        }
        player.Luck += add;
        player.Evasion -= sub;
    }

    public void Release() {
        player.Luck -= add;
        player.Evasion += sub;
    }
}
