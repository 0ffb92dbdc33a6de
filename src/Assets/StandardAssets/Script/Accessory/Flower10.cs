/*
 * Accessory that raises the player's MaxHp by 20 while worn. After each change it calls
 * ReflectionPlayerHp on the MainCanvasManager attached to the MainCanvas object.
 */
using UnityEngine;

public class Flower10 : AcceSystem {
    private Player player;
    private int add = 20;

    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<Player>();

        format("彼岸花", "体力の最大値が少しUP", 6300);
        this.name = "Flower10";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        player.MaxHp += add;
        // Runs after MaxHp is changed, both here and in Release.
        GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>().ReflectionPlayerHp();
    }

    public void Release() {
        player.MaxHp -= add;
        GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>().ReflectionPlayerHp();
    }
}
