/*
 * Accessory that adds 1 to the player's Defense while worn and takes it back in Release, without
 * any clamping.
 */
using UnityEngine;

public class Flower07 : AcceSystem {
    private Player player;
    private int add = 1;

    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Player>();

        format("すずらん", "防御力が少しUP", 3800);
        this.name = "Flower07";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    /// <summary>
    /// Runs from Start only under a root named MainCanvas.
    /// </summary>
    public void FristEffect() {
        player.Defense += add;
    }

    public void Release() {
        player.Defense -= add;
    }
}
