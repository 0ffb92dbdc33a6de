/*
 * Accessory that adds 0.01 to the player's CriticalDamage while worn and subtracts it in Release,
 * with no cap.
 */
using UnityEngine;

public class Flower03 : AcceSystem {
    private Player player;
    private float add = 0.01f;

    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Player>();

        format("サクラ", "クリティカルダメージ量が少しUP", 3000);
        this.name = "Flower03";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    /// <summary>
    /// Runs from Start only when the root object is named MainCanvas.
    /// </summary>
    public void FristEffect() {
        player.CriticalDamage += add;
    }

    public void Release() {
        player.CriticalDamage -= add;
    }
}
