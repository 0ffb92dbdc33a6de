/*
 * Teleport skill accessory that moves the player to a random tile and may break after each use.
 * When equipped under MainCanvas it sets skill slot 0 on MainCanvasManager. Release clears that
 * slot unless AcceManager still reports two or more Tool04 entries. Effect samples tiles until one
 * has a collider on layer 18 or 19 and differs from the player's tile, then moves the player,
 * records the minimap locus and ends the action.
 */
using UnityEngine;

public class Tool04 : AcceSystem {
    private Player player;
    private int useCount;
    private FloorGenerator floorGenerator;

    // Use this for initialization
    void Start() {
        floorGenerator = GameObject.Find("GameManager").GetComponent<FloorGenerator>();
        player = GameObject.Find("Player").GetComponent<Player>();

        format("空間転送", "スキル.自分がランダムでフロア転送", 4200);
        this.name = "Tool04";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        useCount = 0;
        GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>().HasSkill[0] = true;
    }

    public void Release() {
        if (GameObject.Find("Manager").GetComponent<AcceManager>().HasAccessoryNumber("Tool04") >= 2) {
            return;
        }
        GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>().HasSkill[0] = false;
    }

    public void Effect(int number) {
        useCount++;

        Vector2 pos;
        RaycastHit2D hit2d;
        int layerMask = (1 << 18) | (1 << 19);

        int x = 0;
        int y = 0;
        while (true) {
            // Random.Range with ints excludes the upper bound, so x runs from 1 to Width-1 and y
            // from 1 to Height-1.
            x = Random.Range(1, floorGenerator.Width);
            y = Random.Range(1, floorGenerator.Height);
            pos = new Vector2(x, y);
            hit2d = Physics2D.Raycast(pos, new Vector2(0, 0), 1, layerMask);
            if (hit2d.collider) {
                if ((int)player.Pos.x != x || (int)player.Pos.y != y) {
                    break;
                }
            }
        }
        player.transform.position = new Vector3(x, y);
        player.Pos = new Vector3(x, y);
        GameObject.Find("MiniMapSystem").GetComponent<MiniMapSystem>().RecordLocus();

        player.Mode = 1;
        player.TrueIsAction();

        if (useCount == 7) {
            logSystem.Enqueue(AcceName + "は壊れた", "Log");
            GameObject.Find("Manager").GetComponent<AcceManager>().Remove(number);
        } else {
            // The break chance is 1 in (8 - useCount): the first use breaks with odds of 1 in 7
            // and the sixth with 1 in 2, and the seventh use always breaks in the branch above.
            int random = Random.Range(0, 8 - useCount);
            if (random == 0) {
                logSystem.Enqueue(AcceName + "は壊れた", "Log");
                GameObject.Find("Manager").GetComponent<AcceManager>().Remove(number);
            }
        }
    }

}
