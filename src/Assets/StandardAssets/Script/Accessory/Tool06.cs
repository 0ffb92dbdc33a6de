/*
 * Skill accessory that attacks and then steps the player one tile back. Effect spawns a copy of
 * the player's weapon on the player's tile and sets its attack through WeaponManager. It then
 * point-tests the tile opposite the facing direction, and if no EnemyWall collider sits there it
 * moves the player smoothly and records the minimap locus. Skill slot 2 on MainCanvasManager is
 * set when equipped under MainCanvas and cleared on Release unless two or more Tool06 entries
 * remain.
 */
using UnityEngine;

public class Tool06 : AcceSystem {
    private Player player;
    private int useCount;

    // Use this for initialization
    void Start() {
        player = GameObject.Find("Player").GetComponent<Player>();

        format("高速玉", "スキル.攻撃後、1マス下がる", 17800);
        this.name = "Tool06";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        useCount = 0;
        GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>().HasSkill[2] = true;
    }

    public void Release() {
        if (GameObject.Find("Manager").GetComponent<AcceManager>().HasAccessoryNumber("Tool06") >= 2) {
            return;
        }
        GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>().HasSkill[2] = false;
    }

    public void Effect(int number) {
        useCount++;
        GameObject weapon = Instantiate(player.Weapon, new Vector3(player.Pos.x, player.Pos.y, 0), Quaternion.identity) as GameObject;
        // Gives the copy the prefab's name without the "(Clone)" suffix Unity adds to instantiated
        // objects.
        weapon.name = player.Weapon.name;
        GameObject.Find("Manager").GetComponent<WeaponManager>().SetAttackValue(weapon, player.Attack);
        player.Mode = 0;

        Vector2 pos;
        Vector2 playerPos = player.Pos;

        // These offsets are the reverse of the facing direction, so a player facing RIGHT at (5,3)
        // checks (4,3).
        switch (player.Direct) {
            // 左方向
            case MD.Direction.LEFT:
                playerPos.x++;
                break;
            // 右方向
            case MD.Direction.RIGHT:
                playerPos.x--;
                break;
            // 上方向
            case MD.Direction.UP:
                playerPos.y--;
                break;
            // 下方向
            case MD.Direction.DOWN:
                playerPos.y++;
                break;
        }

        pos = new Vector2(0, 0);
        RaycastHit2D hit2d = Physics2D.Raycast(playerPos, pos, 1, EnemyWall);
        // If the tile is blocked, the player stays put, but the use still counts toward breaking
        // below.
        if (!hit2d.collider) {
            player.Pos = playerPos;
            player.StartCoroutine(player.SmoothMovement(player.Pos));
            GameObject.Find("MiniMapSystem").GetComponent<MiniMapSystem>().RecordLocus();
        }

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

    /// <summary>
    /// Bits 11 through 15 are set, so a collider on any of those five layers blocks the step back.
    /// </summary>
    private int EnemyWall = (1 << 11) | (1 << 12) | (1 << 13) | (1 << 14) | (1 << 15);
}
