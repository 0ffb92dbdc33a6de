/*
 * Accessory that trades accuracy for critical chance: Critical rises by up to 0.1, capped at 1.0,
 * and Dexterity falls by up to 0.05, floored at 0.
 */
using UnityEngine;

public class Flower04 : AcceSystem {
    private Player player;
    private float add = 0.1f;
    private float sub = 0.05f;

    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Player>();

        format("たんぽぽ(真)", "クリティカル率UP.命中率DOWN", 5000);
        this.name = "Flower04";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        if (player.Critical + add >= 1.0f) {
            add = 1.0f - player.Critical;
        }
        // Example: Dexterity 0.03 makes sub 0.03, so Dexterity lands on 0. Release restores the
        // clamped amounts, not the defaults.
        if (player.Dexterity - sub <= 0f) {
            sub = player.Dexterity;
        }
        player.Critical += add;
        player.Dexterity -= sub;
    }

    public void Release() {
        player.Critical -= add;
        player.Dexterity += sub;
    }
}
