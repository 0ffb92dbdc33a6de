/*
 * Pickaxe-style accessory: using it removes the object on the tile the player faces and places a
 * corridor tile there, and it wears out after repeated use. Start looks up the accessory manager,
 * the player and the floor generator, and resets the counter. Effect moves one tile along the
 * facing direction and point-tests that tile against the Wall mask. It then destroys the hit
 * object and spawns the replacement floor under Map.
 */
using UnityEngine;

public class Tool01 : AcceSystem {
    private Player player;
    private int digCount;
    private AcceManager acceManager;
    private FloorGenerator floorGenerator;

    // Use this for initialization
    void Start() {
        acceManager = GameObject.Find("Manager").GetComponent<AcceManager>();
        player = GameObject.Find("Player").GetComponent<Player>();
        floorGenerator = GameObject.Find("GameManager").GetComponent<FloorGenerator>();

        format("ツルハシ", "一定のマスだけ壁を掘れる", 15000);
        this.name = "Tool01";
        // Only an instance whose root object is named MainCanvas resets its dig counter here.
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        digCount = 0;
    }

    public void Release() {
    }

    public void Effect(int number) {
        digCount++;
        // The 101st call is the first to pass this test, and the dig below still runs in that same
        // call.
        if (digCount > 100) {
            logSystem.Enqueue(AcceName + "は壊れた", "Log");
            acceManager.Remove(number);
        }

        Vector2 pos;
        Vector2 playerPos = player.Pos;

        // 向きに合わせて処理する座標の変更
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
        RaycastHit2D hit2d = Physics2D.Raycast(playerPos, pos, 1, Wall);

        Vector3 wallPos = hit2d.collider.gameObject.transform.position;
        // 対象の壁を削除
        Destroy(hit2d.collider.gameObject);

        // 削除した所に床を配置
        GameObject nextFloor = Instantiate(floorGenerator.GetCorridorTile(), wallPos, Quaternion.identity) as GameObject;
        nextFloor.transform.parent = GameObject.Find("Map").transform;
    }

    /// <summary>
    /// Mask with only bit 14 set, used as the raycast layer filter so only colliders on that layer
    /// are found.
    /// </summary>
    private int Wall = 1 << 14;
}
