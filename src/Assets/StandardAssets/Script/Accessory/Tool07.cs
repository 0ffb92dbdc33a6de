/*
 * Skill accessory that sends whatever is directly in front of the player to a random spot in a
 * random room. Effect point-tests the faced tile for a layer 13 collider. If it finds one, it
 * samples RoomInfo until a tile has a layer 18 collider, no layer 13 collider and is not the
 * player's position. It then moves the target, passes the new position to EnemyManager, records
 * the minimap locus and ends the action. Skill slot 3 on MainCanvasManager is set when equipped
 * under MainCanvas and cleared on Release unless two or more Tool07 entries remain.
 */
using UnityEngine;

public class Tool07 : AcceSystem {
    private Player player;
    private int useCount;
    private FloorGenerator floorGenerator;

    // Use this for initialization
    void Start() {
        floorGenerator = GameObject.Find("GameManager").GetComponent<FloorGenerator>();
        player = GameObject.Find("Player").GetComponent<Player>();

        format("トランスポート", "スキル.目の前の敵をどこかに飛ばす", 23200);
        this.name = "Tool07";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        useCount = 0;
        GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>().HasSkill[3] = true;
    }

    public void Release() {
        if (GameObject.Find("Manager").GetComponent<AcceManager>().HasAccessoryNumber("Tool07") >= 2) {
            return;
        }
        GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>().HasSkill[3] = false;
    }

    public void Effect(int number) {
        useCount++;

        Vector2 pos;
        Vector2 playerPos = player.Pos;

        // 向きに合わせた座標位置の変更
        switch (player.Direct) {
            // 左方向
            case MD.Direction.LEFT:
                playerPos.x--;
                break;
            // 右方向
            case MD.Direction.RIGHT:
                playerPos.x++;
                break;
            // 上方向
            case MD.Direction.UP:
                playerPos.y++;
                break;
            // 下方向
            case MD.Direction.DOWN:
                playerPos.y--;
                break;
        }

        pos = new Vector2(0, 0);
        RaycastHit2D hit2d = Physics2D.Raycast(playerPos, pos, 1, 1 << 13);
        if (hit2d.collider) {
            int layerMask = 1 << 18;
            // 対象の敵を取得
            GameObject enemy = hit2d.collider.gameObject;
            Vector2 enemyPos = new Vector2(0, 0);
            while (true) {
                // A room index is drawn anew on each try, so a rejected tile may be followed by
                // one in a different room.
                int roomNumber = Random.Range(0, floorGenerator.RoomInfo.Count);
                enemyPos.x = Random.Range(floorGenerator.RoomInfo[roomNumber].room.left, floorGenerator.RoomInfo[roomNumber].room.right);
                enemyPos.y = Random.Range(floorGenerator.RoomInfo[roomNumber].room.top, floorGenerator.RoomInfo[roomNumber].room.bottom);

                hit2d = Physics2D.Raycast(enemyPos, pos, 1, layerMask);
                // The second raycast rejects tiles that already hold a layer 13 collider, so the
                // target never lands on one.
                if (hit2d.collider && !Physics2D.Raycast(enemyPos, pos, 1, 1 << 13).collider && (Vector3)enemyPos != player.Pos) {
                    break;
                }
            }
            // 対象の敵を飛ばす
            enemy.transform.position = enemyPos;
            // EnemyManagerに送り座標情報を更新する
            GameObject.Find("Manager").GetComponent<EnemyManager>().SetPos(enemy, enemyPos);
            GameObject.Find("MiniMapSystem").GetComponent<MiniMapSystem>().RecordLocus();

            player.Mode = 1;
            player.TrueIsAction();
        }

        // Durability is spent even when nothing was in front, because useCount rises before the
        // check. The break odds are 1 in (8 - useCount), and the seventh use always breaks.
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
