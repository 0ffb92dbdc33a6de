/*
 * Accessory that adds 15 Attack and removes 5 Defense while worn. Unlike the float-based flowers,
 * neither change is clamped.
 */
using UnityEngine;

public class Flower08 : AcceSystem {
    private Player player;
    private int add = 15;
    private int sub = 5;

    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Player>();

        format("パンジー(真)", "攻撃力UP.防御力DOWN", 10000);
        this.name = "Flower08";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    /// <summary>
    /// Release undoes both changes in the opposite direction, using the same fixed amounts.
    /// </summary>
    public void FristEffect() {
        player.Attack += add;
        player.Defense -= sub;
    }

    public void Release() {
        player.Attack -= add;
        player.Defense += sub;
    }
}
