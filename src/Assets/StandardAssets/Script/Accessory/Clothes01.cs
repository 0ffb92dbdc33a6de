/*
 * Accessory that raises the player's Evasion while worn, capped so Evasion ends at no more than
 * 1.0. It breaks after enough Effect calls and then removes itself through AcceManager.
 */
using UnityEngine;

public class Clothes01 : AcceSystem {
    private Player player;
    private int walkCount;
    private AcceManager acceManager;
    private float addEvasion = 0.2f;

    // Use this for initialization
    void Start() {
        acceManager = GameObject.Find("Manager").GetComponent<AcceManager>();
        player = GameObject.Find("Player").GetComponent<Player>();

        format("透明赤ずきん", "一定の間回避率が上がる", 2000);
        this.name = "Clothes01";
        walkCount = 0;
        // The bonus is applied from Start only when this object's root is named MainCanvas.
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    private void FristEffect() {
        // Clamp example: Evasion 0.9 plus 0.2 reaches 1.0, so addEvasion becomes 0.1, and Release
        // later subtracts exactly that amount.
        if (player.Evasion + addEvasion >= 1.0f) {
            addEvasion = 1.0f - player.Evasion;
            player.Evasion += addEvasion;
        } else {
            player.Evasion += addEvasion;
        }
    }

    public void Release() {
        player.Evasion -= addEvasion;
        walkCount = 0;
    }

    public void Effect(int number) {
        walkCount++;
        // Breaks on the 101st call after the count was last zero, and number is passed on to
        // AcceManager.Remove.
        if (walkCount > 100) {
            logSystem.Enqueue(AcceName + "は壊れた", "Log");
            acceManager.Remove(number);
        }
    }
}
