/*
 * Accessory that raises the player's Critical by 0.01 while worn, clamped so Critical does not
 * pass 1.0.
 */
using UnityEngine;

public class Flower01 : AcceSystem {
    private Player player;
    private float add = 0.01f;

    // Use this for initialization
    void Start() {
        player = GameObject.Find("Player").GetComponent<Player>();

        format("たんぽぽ", "クリティカル率が少しUP", 2500);
        this.name = "Flower01";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        // Example: Critical 0.995 gives add 0.005, and Release subtracts that same stored amount.
        if (player.Critical + add >= 1.0f) {
            add = 1.0f - player.Critical;
        }
        player.Critical += add;
    }

    public void Release() {
        player.Critical -= add;
    }
}
