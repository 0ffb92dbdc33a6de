/*
 * Accessory that adds 15 Defense and removes 5 Attack while worn. Neither change is clamped.
 */
using UnityEngine;

public class Flower09 : AcceSystem {
    private Player player;
    private int add = 15;
    private int sub = 5;

    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Player>();

        format("すずらん(真)", "防御力UP.攻撃力DOWN", 10000);
        this.name = "Flower09";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    /// <summary>
    /// Release undoes both changes in the opposite direction, using the same fixed amounts.
    /// </summary>
    public void FristEffect() {
        player.Defense += add;
        player.Attack -= sub;
    }

    public void Release() {
        player.Defense -= add;
        player.Attack += sub;
    }
}
