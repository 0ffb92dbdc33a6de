/*
 * Accessory that grants a skill. FristEffect sets HasSkill[1] and resets useCount. Each Effect
 * call fires a copy of the player's weapon at double Attack and may then break the accessory.
 */
using UnityEngine;

public class Tool05 : AcceSystem {
    private Player player;
    private int useCount;

    // Use this for initialization
    void Start() {
        player = GameObject.Find("Player").GetComponent<Player>();

        format("攻撃玉", "スキル.2倍の攻撃力で攻撃", 19900);
        this.name = "Tool05";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        useCount = 0;
        GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>().HasSkill[1] = true;
    }

    public void Release() {
        // The skill flag is kept while AcceManager reports two or more Tool05 entries.
        if (GameObject.Find("Manager").GetComponent<AcceManager>().HasAccessoryNumber("Tool05") >= 2) {
            return;
        }
        GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>().HasSkill[1] = false;
    }

    public void Effect(int number) {
        useCount++;
        // The clone is placed at the player's position and given the weapon's name, and
        // WeaponManager then sets its attack to player.Attack * 2.
        GameObject weapon = Instantiate(player.Weapon, new Vector3(player.Pos.x, player.Pos.y, 0), Quaternion.identity) as GameObject;
        weapon.name = player.Weapon.name;
        GameObject.Find("Manager").GetComponent<WeaponManager>().SetAttackValue(weapon, player.Attack * 2);
        player.Mode = 0;

        // The seventh use always breaks it. Earlier uses break with a chance of 1 in (8 -
        // useCount), because Random.Range with ints excludes the upper bound: the first use breaks
        // 1 time in 7, the sixth 1 time in 2.
        if (useCount == 7) {
            logSystem.Enqueue(AcceName + "は壊れた", "Log");
            GameObject.Find("Manager").GetComponent<AcceManager>().Remove(number);
        } else {
            int random = Random.Range(0, 8 - useCount);
            if (random == 0) {
                logSystem.Enqueue(AcceName + "は壊れた", "Log");
                GameObject.Find("Manager").GetComponent<AcceManager>().Remove(number);
            }
        }
    }

}
