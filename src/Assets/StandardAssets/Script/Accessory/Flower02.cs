/*
 * Accessory that raises the player's Luck by 10, capped at MaxLuck. The player is found by tag
 * rather than by name.
 */
using UnityEngine;

public class Flower02 : AcceSystem {
    private Player player;
    private int add = 10;

    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Player>();

        format("バラ", "運が少しUP", 2500);
        this.name = "Flower02";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        // Example: Luck 95 with MaxLuck 100 sets add to 5, which Release later subtracts.
        if (player.Luck + add >= player.MaxLuck) {
            add = player.MaxLuck - player.Luck;
        }
        player.Luck += add;
    }

    public void Release() {
        player.Luck -= add;
    }
}
