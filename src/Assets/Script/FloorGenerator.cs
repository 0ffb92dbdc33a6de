/*
 * Builds a dungeon floor as an integer grid and then turns it into tile GameObjects, items,
 * accessories, enemies and a player position. GenerateFloor drives the random path: Format resets
 * the grids and containers, one of two area/room/corridor pipelines fills roomInfo and carves
 * corridors into map, and RecordFloor, RecordUpstar and RecordTrap stamp floor, stairs and traps.
 * GenerateMap then creates one prefab per cell, and the Arrange methods place objects, using
 * objectPos to avoid cells already taken. The manual paths take a ready grid from
 * ManualGenerateMap and go straight to GenerateMap. Grid codes are -1 outer edge, 0 wall, 1 floor,
 * 2 corridor, 3 up stairs and 4 trap.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Derives from RoomInfomation and uses its inherited Format(int, int) and Copy(List) to create the
/// entries stored in roomInfo. Its own state is the two grids plus the prefabs and managers that
/// the first Format() call loads.
/// </summary>
public class FloorGenerator : RoomInfomation
{
    /// <summary>
    /// The managers and the ManualGenerateMap component are looked up once, on the first Format()
    /// call. Every method that spawns objects relies on that call having happened.
    /// </summary>
    private ManualGenerateMap manualGenerate;

    private ItemManager itemManager;

    private AcceManager acceManager;

    private EnemyManager enemyManager;

    private TrapManager trapManager;

    /// <summary>
    /// Holds every sprite under Image/Tile/floor, loaded once. floorSpriteNumber indexes into it
    /// for each floor and trap tile that GenerateMap creates.
    /// </summary>
    private Sprite[] floorSprites;

    /// <summary>
    /// Starts at 1, so the SetFloorSpriteNumber(0) call in the first Format() differs from it and
    /// is accepted without a reroll.
    /// </summary>
    private int floorSpriteNumber = 1;

    // 外側の方を埋めるタイルPrefabを格納
    private GameObject outTile;

    // 壁のタイルPrefabを格納
    private GameObject wallTile;

    // 床のタイルPrefabを格納
    private GameObject floorTile;

    // 通路のタイルPrefabを格納
    private GameObject corridorTile;

    // 上り階段タイルPrefabを格納
    private GameObject upstarTile;

    // トラップタイルPrefabを格納
    private GameObject trapTile;

    /// <summary>
    /// Holds one entry per area. Each entry has an area rectangle (the region it may use) and a
    /// room rectangle inside it. Order matters, because MakeLord01 and MakeLord02 link rooms by
    /// list index.
    /// </summary>
    private List<RoomInfomation> roomInfo;

    /// <summary>
    /// Containers that spawned items, accessories and enemies are parented to. Format destroys and
    /// recreates them on every call, so a new floor starts empty.
    /// </summary>
    protected GameObject items;

    protected GameObject accessorys;

    protected GameObject enemys;

    /// <summary>
    /// Working grid size, copied from mapWidth/mapHeight by GenerateFloor. Format, GenerateMap and
    /// the MakeArea/MakeLord steps read these values, not the serialized fields.
    /// </summary>
    private int width;

    private int height;

    /// <summary>
    /// Floor size set in the Inspector. It takes effect only at the next GenerateFloor call.
    /// </summary>
    [SerializeField]
    public int mapWidth;

    [SerializeField]
    public int mapHeight;

    /// <summary>
    /// Tile code for each cell, indexed [x, y]. GenerateMap turns codes -1 to 4 into prefabs; any
    /// other value creates nothing.
    /// </summary>
    private int[,] map;

    /// <summary>
    /// Occupancy for each cell: 0 is free and 1 is taken. It is set for the stairs, items,
    /// accessories and enemies, but not for traps or the player.
    /// </summary>
    private int[,] objectPos;

    /// <summary>
    /// Index of the current room in the MakeLord02 walk. Format resets it to 0, and RecordFloor
    /// later reads whatever value the walk left.
    /// </summary>
    private int loadCount;

    /// <summary>
    /// False until the first Format() has loaded prefabs and found the managers. It is set inside
    /// that block, so the loading runs only once.
    /// </summary>
    private bool canFristFlag;

    /// <summary>
    /// Scene object named Map; every tile becomes its child, so destroying its children clears the
    /// drawn floor. It is null until the first Format(), so the manual Generate methods need an
    /// earlier Format call.
    /// </summary>
    private GameObject parent = null;

    private int rnd;

    /// <summary>
    /// Cut direction for DivideMethod01: true splits along y (a horizontal cut) and false along x.
    /// MakeLord02 has a parameter of the same name that hides this field inside that method.
    /// </summary>
    private bool horizon;

    /// <summary>
    /// Area size in cells for MakeArea01. MakeLord01 divides by these values, so it must run after
    /// MakeArea01 has set them.
    /// </summary>
    private int divide01x;

    private int divide01y;

    /// <summary>
    /// lord1 is the row or column where a corridor leaves the first room, and lord2 is where it
    /// enters the second. Both are shared by the MakeLord methods and overwritten on every link.
    /// </summary>
    private int lord1;

    private int lord2;
     

    /// <summary>
    /// Returns the grid array itself, so writes through it change the floor data directly. Setting
    /// it replaces the array without redrawing any tiles.
    /// </summary>
    public int[,] Map
    {
        get { return map; }
        set { map = value; }
    }

    public int[,] ObjectPos
    {
        get { return objectPos; }
        set { objectPos = value; }
    }

    public List<RoomInfomation> RoomInfo
    {
        get { return roomInfo; }
        set { roomInfo = value; }
    }

    public int Width
    {
        get { return width; }
        set { width = value; }
    }

    public int Height
    {
        get { return height; }
        set { height = value; }
    }

    /// <summary>
    /// 通路のタイルを返す
    /// </summary>
    public GameObject GetCorridorTile()
    {
        return this.corridorTile;
    }
    /// <summary>
    /// 床のテクスチャを返す
    /// </summary>
    public Sprite GetFloorSprites()
    {
        // Returns the current floor sprite, the same one GenerateMap assigns to floor and trap
        // tiles.
        return floorSprites[floorSpriteNumber];
    }
    /// <summary>
    /// 引数に与えられた数値を現在のフロアのテクスチャナンバーにセットする
    /// </summary>
    public void SetFloorSpriteNumber(int value)
    {
        // A value at or beyond the sprite count is stored as value - 1, so passing exactly
        // floorSprites.Length selects the last sprite.
        if (value >= floorSprites.Length)
        {
            floorSpriteNumber = value - 1;
        }
        else
        {
            // A value equal to the current number is redrawn from 0 to 9 until it differs, so a
            // call in this branch always changes the texture. For example, with current 2 and
            // value 2, the value may be redrawn to 7.
            while (floorSpriteNumber == value)
            {
                value = UnityEngine.Random.Range(0, 10);
            }
            floorSpriteNumber = value;
        }
    }

    /// <summary>
    /// アイテムフロア生成
    /// </summary>
    public void GenerateItemFloor()
    {
        // Destroy takes effect at the end of the frame, so the old tiles still exist while
        // GenerateMap adds the new ones. objectPos and the item/enemy containers are not reset
        // here.
        foreach (Transform t in parent.transform)
        {
            Destroy(t.gameObject);
        }
        // GenerateMap walks this.width by this.height, taken from the last GenerateFloor or the
        // Width/Height setters. The returned grid must cover at least that size.
        map = manualGenerate.CreateItemFloor();
        // 生成した情報をもとにマップを作る
        this.GenerateMap();
    }

    /// <summary>
    /// アクセサリフロア生成
    /// </summary>
    public void GenerateAccessoryFloor()
    {
        foreach (Transform t in parent.transform)
        {
            Destroy(t.gameObject);
        }
        map = manualGenerate.CreateAccessoryFloor();
        // 生成した情報をもとにマップを作る
        this.GenerateMap();
    }

    /// <summary>
    /// Replaces the floor with the fixed layout from CreateMap01, using the same
    /// destroy-then-redraw flow as GenerateItemFloor.
    /// </summary>
    public void ManualGenerateFloor()
    {
        foreach (Transform t in parent.transform)
        {
            Destroy(t.gameObject);
        }
        map = manualGenerate.CreateMap01();
        // 生成した情報をもとにマップを作る
        this.GenerateMap();
    }
    
    /// <summary>
    /// フロアを生成する
    /// </summary>
    public void GenerateFloor(int generateType)
    {
        // リフレッシュ
        this.horizon = false;
        // width and height must be set before Format(), which sizes both grids from them.
        this.width = mapWidth;
        this.height = mapHeight;

        //マップの大枠生成
        this.Format();

        // ルートをセットする
        RoomInfomation firstRoomInfo = Format(this.width, this.height);
        // The root entry from the inherited Format(width, height) is the first area. MakeArea01
        // overwrites it, while MakeArea02 shrinks it to the left part.
        roomInfo.Add(firstRoomInfo);

        // Type 1 is a fixed grid of 15-cell areas linked to their neighbours, and type 2 is a
        // random split linked in list order. Any other value skips both, leaving only the root
        // entry for the steps below.
        if (generateType == 1)
        {
            // エリア配置01
            this.MakeArea01();
            // 部屋配置01
            this.MakeRoom01();
            // 通路配置01
            this.MakeLord01();
        }
        if (generateType == 2)
        {
            // エリア配置02
            this.MakeArea02();
            // 部屋配置02
            this.MakeRoom02();
            // 通路配置02
            this.MakeLord02(true);
        }

        //フロアの記録
        this.RecordFloor();
        //上り階段の記録
        this.RecordUpstar();
        //トラップの記録
        for (int i =0; i < roomInfo.Count;i++)
        {
            // Each room gets one or two traps. This runs after RecordUpstar, and RecordTrap uses
            // only cells still coded 1, so a trap never replaces the stairs.
            this.RecordTrap(i);
        }

        //階層内のオブジェクトの削除
        foreach (Transform t in parent.transform)
        {
            // Old tiles are removed only now, after the new grid is complete.
            Destroy(t.gameObject);
        }

        // 生成した情報をもとにマップを作る
        this.GenerateMap();

        //オブジェクト配置
        for(int i = 0;i<roomInfo.Count;i++){
            // Objects are placed after GenerateMap. Items and accessories need a floor cell (code
            // 1) that objectPos shows as free, while enemies check only objectPos.
            this.ArrangeItem(i);
            this.ArrangeAccessoy(i);
            this.ArrangeEnemy(i);
        }

        //プレイヤーを配置する
        this.ArrangePlayer();
    }

    /// <summary>
    /// 生成前にマップの整形を行う
    /// </summary>
    public void Format()
    {
        // First-call setup: finds the Manager object's components and the ManualGenerateMap on
        // this object, then loads the tile prefabs and floor sprites from Resources.
        if (!canFristFlag)
        {
            this.itemManager = GameObject.Find("Manager").GetComponent<ItemManager>();
            this.acceManager = GameObject.Find("Manager").GetComponent<AcceManager>();
            this.enemyManager = GameObject.Find("Manager").GetComponent<EnemyManager>();
            this.trapManager = GameObject.Find("Manager").GetComponent<TrapManager>();
            this.manualGenerate = GetComponent<ManualGenerateMap>();
            this.manualGenerate.FristFormat();

            this.outTile = (GameObject)Resources.Load("MapTile/OutWall01");
            this.upstarTile = (GameObject)Resources.Load("MapTile/Upstar");
            // 床テクスチャ読み込み
            this.floorSprites = Resources.LoadAll<Sprite>("Image/Tile/floor");
            // These containers are looked up by name and replaced further down in this same call.
            this.items = new GameObject("Items");
            this.accessorys = new GameObject("Accessorys");
            this.enemys = new GameObject("Enemys");
            this.canFristFlag = true;
            this.parent = GameObject.Find("Map");
            this.roomInfo = new List<RoomInfomation>();
            this.wallTile = (GameObject)Resources.Load("MapTile/Wall01");
            this.floorTile = (GameObject)Resources.Load("MapTile/Floor01");
            // 通路のタイルのPrefabを読み込む
            this.corridorTile = (GameObject)Resources.Load("MapTile/Corridor01");

            // デフォルトの床テクスチャ指定
            this.SetFloorSpriteNumber(0);
        }

        // Runs on every call: resets the corridor cursor and the room list, then reallocates both
        // grids at the current width and height.
        this.loadCount = 0;
        // アレイ初期化
        this.roomInfo.Clear();
        // マップのサイズを決める
        this.map = new int[width, height];
        this.objectPos = new int[width, height];


        // An object with this name must exist, or the call fails on null. Destroying and
        // recreating it discards the previous floor's items, which are its children.
        Destroy(GameObject.Find("Items").gameObject);
        this.items = new GameObject("Items");

        Destroy(GameObject.Find("Accessorys").gameObject);
        this.accessorys = new GameObject("Accessorys");

        Destroy(GameObject.Find("Enemys").gameObject);
        this.enemys = new GameObject("Enemys");


        
        // マップの初期化
        for (int x = 0; x < this.width; x++)
        {
            for (int y = 0; y < this.height; y++)
            {
                // Every cell starts as outer edge (-1) with no object.
                this.map[x, y] = -1;
                this.objectPos[x, y] = 0;
            }
        }

        // The loop variable names are swapped, but map[first, second] still gets the first index
        // in 1..width-2 and the second in 1..height-2, leaving a one-cell ring of -1. For example,
        // width 45 and height 30 turn x 1..43 and y 1..28 into wall (0).
        for (int y = 1; y < this.width - 1; y++)
        {
            for (int x = 1; x < this.height - 1; x++)
            {
                map[y, x] = 0;
            }
        }
    }


    /// <summary>
    /// 生成エリアを横分割する。
    /// ※必ず幅、高さが5の倍数となる。
    /// </summary>
    public void MakeArea01()
    {
        // Areas are 15 by 15 cells. Cells past the last full multiple of 15 belong to no area.
        this.divide01x = 15;
        this.divide01y = 15;

        // Entries are stored column by column: index = i * (height / 15) + j, which MakeLord01
        // relies on. For example, width 45 and height 30 give 3 columns by 2 rows, and entry 3 (i
        // 1, j 1) covers left 15, right 29, top 15, bottom 29.
        for (int i = 0; i < this.width / divide01x; i++)
        {
            for (int j = 0; j < this.height / divide01y; j++)
            {
                RoomInfomation temp = this.Copy(this.roomInfo);
                temp.area.top = this.divide01x * j;
                temp.area.bottom = this.divide01x * (j + 1) - 1;
                temp.area.left = this.divide01y * i;
                temp.area.right = this.divide01y * (i + 1) - 1;

                // 分割したエリアの左上隅にのみ例外の処理を書く
                if (i == 0 && j == 0)
                {
                    // The first area replaces the root entry instead of being added. Once both
                    // quotients are at least 1, the list holds exactly one entry per area.
                    this.roomInfo[0] = temp;
                }
                else
                {
                    this.roomInfo.Add(temp);
                }
            }
        }
    }

    /// <summary>
    /// Cuts the root vertically at a random column in its middle third, then subdivides the left
    /// part and a new right-hand entry with DivideMethod01. The left-side entries come first in the
    /// list.
    /// </summary>
    public void MakeArea02()
    {
        RoomInfomation tempClone;
        int tempx = this.roomInfo[0].area.right;
        int tempy = this.roomInfo[0].area.bottom;
        tempClone = this.Copy(roomInfo);
        // For example, a root Width of 60 gives divide from 20 to 39, and the root's right edge
        // becomes that column.
        int divide = UnityEngine.Random.Range(roomInfo[0].area.Width / 3, 2 * (roomInfo[0].area.Width / 3));

        roomInfo[0].area.right = divide;
        tempClone.area.right = divide;
        // Subdivides the left part with alternating cuts, starting horizontal. This may append
        // entries and adjusts the last one.
        this.DivideMethod01(tempClone, false);

        // The right part spans from top 1 down to the root's old bottom, and from divide across to
        // the root's old right, so it shares column divide with the left part.
        RoomInfomation temp = Format(divide + 1, tempy + 1);
        temp.area.top = 1;
        temp.area.bottom = tempy;
        temp.area.left = divide;
        temp.area.right = tempx;

        roomInfo.Add(temp);

        RoomInfomation tempClone2 = Copy(roomInfo);
        // Subdivides the right part in the same way.
        DivideMethod01(tempClone2, false);
    }

    /// <summary>
    /// Cuts off pieces recursively: each step splits at div so that the last list entry ends at div
    /// and RmInfo starts there. It then appends RmInfo, flips the direction and continues. Shared
    /// edges are equal numbers, which MakeLord02 tests to find neighbours.
    /// </summary>
    public void DivideMethod01(RoomInfomation RmInfo, bool fromLast)
    {
        if (fromLast)
        {
            // Recursive calls ignore the piece passed in and work on a fresh copy taken from
            // roomInfo.
            RmInfo = Copy(roomInfo);
        }
        else
        {
            // The first call for each part always cuts horizontally.
            this.horizon = true;
        }

        if (this.horizon)
        {
            // 水平
            int div = UnityEngine.Random.Range(RmInfo.area.top + 9, RmInfo.area.top + 9 + (RmInfo.area.Height / 6));


            // For example, top 1 and a Height of 60 give div from 10 to 19. The piece now starts
            // at that row and the last entry ends on it.
            RmInfo.area.top = div;
            this.roomInfo[roomInfo.Count - 1].area.bottom = div;
        }
        else
        {
            // 垂直
            int div = UnityEngine.Random.Range(2 * RmInfo.area.Width / 5, 3 * RmInfo.area.Width / 5);

            // The piece moves its left edge by div, while the last entry ends at its own left plus
            // div. The two meet when both had the same left edge. For example, a Width of 40 gives
            // div from 16 to 23.
            RmInfo.area.left += div;
            roomInfo[roomInfo.Count - 1].area.right = roomInfo[roomInfo.Count - 1].area.left + div;
        }

        // Cutting continues while both the last entry and the remaining piece are at least 9 cells
        // in each direction.
        if (!this.FinishJudge02(RmInfo))
        {
            this.roomInfo.Add(RmInfo);
            this.horizon = !this.horizon;
            this.DivideMethod01(RmInfo, true);
        }
        else
        {
            // When cutting stops, the piece is not added. Instead, the last entry is stretched
            // back to the piece's far edge, so its space is kept.
            if (this.horizon)
            {
                this.roomInfo[this.roomInfo.Count - 1].area.bottom = RmInfo.area.bottom;
            }
            else
            {
                this.roomInfo[this.roomInfo.Count - 1].area.right = RmInfo.area.right;
            }
        }
    }

    /// <summary>
    /// 終了条件判定02
    /// </summary>
    /// <returns>終了ならtrue</returns>
    public Boolean FinishJudge02(RoomInfomation RmInfo)
    {
        // Returns true as soon as either the last list entry or the candidate piece is under 9
        // cells wide or high.
        bool isFinish = false;

        //　部屋が小さすぎたら
        if (this.roomInfo[roomInfo.Count - 1].area.Width < 9 || this.roomInfo[roomInfo.Count - 1].area.Height < 9)
        {
            isFinish = true;
        }
        //　エリアが小さすぎたら
        if (RmInfo.area.Width < 9 || RmInfo.area.Height < 9)
        {
            isFinish = true;
        }

        return isFinish;
    }

    /// <summary>
    /// Picks a room rectangle inside each area: a random size from 5 up to Width - 4, then a start
    /// at least 2 cells in from the area's left and top. The far edge is pulled back when it would
    /// reach the area edge.
    /// </summary>
    public void MakeRoom01()
    {
        for (int i = 0; i < this.roomInfo.Count; i++)
        {
            // エリアからランダムなエリアを抽出　部屋のサイズを決める
            int div_room_x = UnityEngine.Random.Range(5, roomInfo[i].area.Width - 3);
            int div_room_y = UnityEngine.Random.Range(5, roomInfo[i].area.Height - 3);

            // 部屋の初期位置を決める
            int room_div_x = UnityEngine.Random.Range(this.roomInfo[i].area.left + 2, this.roomInfo[i].area.right - div_room_x - 3);
            // For example, with area left 15, right 29 and size 6, the start is drawn from 17 to
            // 19, giving a right edge of 23 to 25.
            int end_room_x = room_div_x + div_room_x;
            int room_div_y = UnityEngine.Random.Range(this.roomInfo[i].area.top + 2, this.roomInfo[i].area.bottom - div_room_y - 3);
            int end_room_y = room_div_y + div_room_y;

            // When the end reaches the area's right edge, the room shrinks to 5 cells wide from
            // its start; the height falls back to 3 in the same way below.
            if (end_room_x >= this.roomInfo[i].area.right)
            {
                // 右端が領域に入り込んでしまったら戻す
                end_room_x = room_div_x + 5;
            }
            if (end_room_y >= this.roomInfo[i].area.bottom)
            {
                // 下端が領域に入り込んでしまったら戻す
                end_room_y = room_div_y + 3;
            }

            // Room bounds are used half-open: RecordFloor fills left..right-1 and top..bottom-1.
            // Corridors start at room.right and room.bottom, the first cells outside the floor.
            this.roomInfo[i].room.left = room_div_x;
            this.roomInfo[i].room.right = end_room_x;
            this.roomInfo[i].room.top = room_div_y;
            this.roomInfo[i].room.bottom = end_room_y;
        }
    }

    /// <summary>
    /// Works like MakeRoom01, but any side over 14 is redrawn from 10 to 13, and the far-side start
    /// margin is 2 instead of 3.
    /// </summary>
    public void MakeRoom02()
    {
        for (int i = 0; i < this.roomInfo.Count; i++)
        {
            // エリアからランダムなエリアを抽出　部屋のサイズを決める
            int div_room_x = UnityEngine.Random.Range(5, roomInfo[i].area.Width - 3);

            if (div_room_x > 14)
            {
                // For example, a drawn width of 20 becomes a value from 10 to 13.
                div_room_x = UnityEngine.Random.Range(10, 14);
            }

            
            // エリアからランダムなエリアを抽出　部屋のサイズを決める
            int div_room_y = UnityEngine.Random.Range(5, roomInfo[i].area.Height - 3);

            if (div_room_y > 14)
            {
                div_room_y = UnityEngine.Random.Range(10, 14);
            }

            // 部屋の初期位置を決める
            int room_div_x = UnityEngine.Random.Range(this.roomInfo[i].area.left + 2, this.roomInfo[i].area.right - div_room_x - 2);
            int end_room_x = room_div_x + div_room_x;
            int room_div_y = UnityEngine.Random.Range(this.roomInfo[i].area.top + 2, this.roomInfo[i].area.bottom - div_room_y - 2);
            int end_room_y = room_div_y + div_room_y;

            if (end_room_x >= this.roomInfo[i].area.right)
            {
                // 右端が領域に入り込んでしまったら戻す
                end_room_x = room_div_x + 5;
            }
            if (end_room_y >= this.roomInfo[i].area.bottom)
            {
                // 下端が領域に入り込んでしまったら戻す
                end_room_y = room_div_y + 3;
            }

            this.roomInfo[i].room.left = room_div_x;
            this.roomInfo[i].room.right = end_room_x;
            this.roomInfo[i].room.top = room_div_y;
            this.roomInfo[i].room.bottom = end_room_y;

        }
    }

    /// <summary>
    /// Links every area to its right-hand and lower neighbour in the grid from MakeArea01. Each
    /// link digs a stub out of each room to the shared area border, plus a straight run along that
    /// border between the two stubs.
    /// </summary>
    public void MakeLord01()
    {
        int columnOffset = 0;

        // 一つ目の列
        for (int i = 0; i < this.height / divide01y; i++)
        {
            // Horizontal links: entry i + columnOffset and the entry areasPerColumn later are in
            // the same row, in adjacent columns. For example, 3 columns by 2 rows link 0-2, 2-4,
            // 1-3 and 3-5.
            for (int j = 0; j < this.width / divide01x - 1; j++)
            {
                int areasPerColumn = this.height / divide01y;

                this.lord1 = UnityEngine.Random.Range(this.roomInfo[i + columnOffset].room.top, this.roomInfo[i + columnOffset].room.bottom);
                for (int k = this.roomInfo[i + columnOffset].room.right; k < this.roomInfo[i + columnOffset].area.right; k++)
                {
                    // Stub from the room's right edge to the last column of its area, at row
                    // lord1.
                    this.map[k, lord1] = 2;
                }
                this.lord2 = UnityEngine.Random.Range(this.roomInfo[i + columnOffset + areasPerColumn].room.top, this.roomInfo[i + columnOffset + areasPerColumn].room.bottom);
                for (int k = this.roomInfo[i + columnOffset + areasPerColumn].area.left; k < this.roomInfo[i + columnOffset + areasPerColumn].room.left; k++)
                {
                    this.map[k, lord2] = 2;
                }
                // The run lies on the left area's last column, next to the right area's first
                // column where the second stub starts, so the two corridors touch.
                for (int k = Mathf.Min(this.lord1, this.lord2); k <= Mathf.Max(this.lord1, this.lord2); k++)
                {
                    this.map[this.roomInfo[i + columnOffset].area.right, k] = 2;
                }

                // Moves to the same row in the next column.
                columnOffset = columnOffset + areasPerColumn;
            }

            columnOffset = 0;
        }

        // 二つ目の列
        columnOffset = 0;

        // Vertical links: consecutive entries in one column, rows i and i+1. For example, 3
        // columns by 2 rows link 0-1, 2-3 and 4-5.
        for (int i = 0; i < this.height / divide01y - 1; i++)
        {
            for (int j = 0; j < this.width / divide01x; j++)
            {
                int areasPerColumn = this.height / divide01y;

                this.lord1 = UnityEngine.Random.Range(this.roomInfo[i + columnOffset].room.left, this.roomInfo[i + columnOffset].room.right);
                for (int k = this.roomInfo[i + columnOffset].room.bottom; k < this.roomInfo[i + columnOffset].area.bottom; k++)
                {
                    this.map[lord1, k] = 2;
                }
                this.lord2 = UnityEngine.Random.Range(this.roomInfo[i + columnOffset + 1].room.left, this.roomInfo[i + columnOffset + 1].room.right);
                for (int k = this.roomInfo[i + columnOffset + 1].area.top; k < this.roomInfo[i + columnOffset + 1].room.top; k++)
                {
                    this.map[lord2, k] = 2;
                }
                for (int k = Mathf.Min(this.lord1, this.lord2); k <= Mathf.Max(this.lord1, this.lord2); k++)
                {
                    // The run lies on the upper area's bottom row, directly above the lower area's
                    // top row where its stub starts.
                    this.map[k, this.roomInfo[i + columnOffset].area.bottom] = 2;
                }

                columnOffset = columnOffset + areasPerColumn;
            }

            columnOffset = 0;
        }
    }

    /// <summary>
    /// Walks roomInfo in order, one pair per call, expecting the shared edge to alternate:
    /// horizontal when horizon is true, vertical otherwise. When the edges match, it digs stubs and
    /// a joining run as MakeLord01 does. randDirect chooses between linking the next room (0), a
    /// further room (1) or both (2). A pair whose edges do not match gets no corridor.
    /// </summary>
    public void MakeLord02(Boolean horizon)
    {
        int randDirect = UnityEngine.Random.Range(0,3);

        if (horizon)
        {
            // The upper area's bottom and the lower area's top must be the same number, which
            // DivideMethod01 sets on a horizontal cut.
            if (this.roomInfo[loadCount].area.bottom == this.roomInfo[loadCount + 1].area.top)
            {
                lord1 = UnityEngine.Random.Range(this.roomInfo[loadCount].room.left, this.roomInfo[loadCount].room.right);
                // Stub down from the upper room to its area's bottom row, at column lord1.
                for (int i = this.roomInfo[loadCount].room.bottom; i < this.roomInfo[loadCount].area.bottom; i++)
                {
                    this.map[lord1, i] = 2;
                }

                // From here on, loadCount - 1 is the upper room and loadCount the lower one.
                loadCount++;

                switch (randDirect)
                {
                    // ランクアップ
                    case 0:
                        this.lord2 = UnityEngine.Random.Range(this.roomInfo[loadCount].room.left, this.roomInfo[loadCount].room.right);
                        for (int i = this.roomInfo[loadCount].area.top; i < this.roomInfo[loadCount].room.top; i++)
                        {
                            this.map[this.lord2, i] = 2;
                        }
                        // Worked case: upper area bottom 20, room bottom 15, lord1 8; lower room
                        // top 24, lord2 12. Cells (8,15)-(8,19) and (12,20)-(12,23) become
                        // corridor, and row 20 from x 8 to 12 joins them.
                        for (int i = Mathf.Min(this.lord1, this.lord2); i <= Mathf.Max(this.lord1, this.lord2); i++)
                        {
                            this.map[i, this.roomInfo[this.loadCount - 1].area.bottom] = 2;
                        }
                        break;
                    // 蛇行
                    case 1:
                        // Links further ahead only when a room exists after the lower one.
                        if (loadCount + 1 != roomInfo.Count)
                        {
                            // When entry loadCount + 1 starts at the upper area's right edge, the
                            // downward stub is turned back into wall (0). The upper room is then
                            // linked sideways to entry loadCount + 2, with the run on the upper
                            // area's right column.
                            if (loadCount + 2 < roomInfo.Count && this.roomInfo[loadCount + 1].area.left == this.roomInfo[loadCount - 1].area.right)
                            {
                                for (int i = this.roomInfo[loadCount - 1].room.bottom; i < this.roomInfo[loadCount - 1].area.bottom; i++)
                                {
                                    // Uses the old lord1 before it is redrawn, so exactly the stub
                                    // dug above is cleared.
                                    this.map[lord1, i] = 0;
                                }
                                this.lord1 = UnityEngine.Random.Range(this.roomInfo[loadCount - 1].room.top, this.roomInfo[loadCount - 1].room.bottom);
                                for (int i = this.roomInfo[loadCount - 1].room.right; i < this.roomInfo[loadCount - 1].area.right; i++)
                                {
                                    this.map[i, this.lord1] = 2;
                                }
                                this.lord2 = UnityEngine.Random.Range(this.roomInfo[loadCount + 2].room.top, this.roomInfo[loadCount + 2].room.bottom);
                                for (int i = this.roomInfo[loadCount + 2].area.left; i < this.roomInfo[loadCount + 2].room.left; i++)
                                {
                                    this.map[i, this.lord2] = 2;
                                }
                                for (int i = Mathf.Min(this.lord1, this.lord2); i <= Mathf.Max(this.lord1, this.lord2); i++)
                                {
                                    this.map[this.roomInfo[this.loadCount - 1].area.right, i] = 2;
                                }
                            }
                            else
                            {
                                // Otherwise the downward stub joins entry loadCount + 1, with the
                                // run along the upper area's bottom row.
                                this.lord2 = UnityEngine.Random.Range(this.roomInfo[loadCount + 1].room.left, this.roomInfo[loadCount + 1].room.right);
                                for (int i = this.roomInfo[loadCount + 1].area.top; i < this.roomInfo[loadCount + 1].room.top; i++)
                                {
                                    this.map[this.lord2, i] = 2;
                                }
                                for (int i = Mathf.Min(this.lord1, this.lord2); i <= Mathf.Max(this.lord1, this.lord2); i++)
                                {
                                    this.map[i, this.roomInfo[this.loadCount - 1].area.bottom] = 2;
                                }
                            }
                        }
                        else
                        {
                            // With no entry after the lower room, this falls back to the case 0
                            // link.
                            this.lord2 = UnityEngine.Random.Range(this.roomInfo[loadCount].room.left, this.roomInfo[loadCount].room.right);
                            for (int i = this.roomInfo[loadCount].area.top; i < this.roomInfo[loadCount].room.top; i++)
                            {
                                this.map[this.lord2, i] = 2;
                            }
                            for (int i = Mathf.Min(this.lord1, this.lord2); i <= Mathf.Max(this.lord1, this.lord2); i++)
                            {
                                this.map[i, this.roomInfo[this.loadCount - 1].area.bottom] = 2;
                            }
                        }
                        break;
                    // Links the lower room as case 0 does, then adds a second corridor from the
                    // upper room by the same rule as case 1.
                    case 2:
                        this.lord2 = UnityEngine.Random.Range(this.roomInfo[loadCount].room.left, this.roomInfo[loadCount].room.right);
                        for (int i = this.roomInfo[loadCount].area.top; i < this.roomInfo[loadCount].room.top; i++)
                        {
                            this.map[this.lord2, i] = 2;
                        }
                        for (int i = Mathf.Min(this.lord1, this.lord2); i <= Mathf.Max(this.lord1, this.lord2); i++)
                        {
                            this.map[i, this.roomInfo[this.loadCount - 1].area.bottom] = 2;
                        }

                        if (loadCount != 0 && loadCount + 1 != roomInfo.Count)
                        {
                            if (loadCount + 2 < roomInfo.Count && this.roomInfo[loadCount + 1].area.left == this.roomInfo[loadCount - 1].area.right)
                            {
                                this.lord1 = UnityEngine.Random.Range(this.roomInfo[loadCount - 1].room.top, this.roomInfo[loadCount - 1].room.bottom);
                                for (int i = this.roomInfo[loadCount - 1].room.right; i < this.roomInfo[loadCount - 1].area.right; i++)
                                {
                                    this.map[i, this.lord1] = 2;
                                }
                                this.lord2 = UnityEngine.Random.Range(this.roomInfo[loadCount + 2].room.top, this.roomInfo[loadCount + 2].room.bottom);
                                for (int i = this.roomInfo[loadCount + 2].area.left; i < this.roomInfo[loadCount + 2].room.left; i++)
                                {
                                    this.map[i, this.lord2] = 2;
                                }
                                for (int i = Mathf.Min(this.lord1, this.lord2); i <= Mathf.Max(this.lord1, this.lord2); i++)
                                {
                                    this.map[this.roomInfo[this.loadCount - 1].area.right, i] = 2;
                                }
                            }
                            else
                            {
                                this.lord2 = UnityEngine.Random.Range(this.roomInfo[loadCount + 1].room.left, this.roomInfo[loadCount + 1].room.right);
                                for (int i = this.roomInfo[loadCount + 1].area.top; i < this.roomInfo[loadCount + 1].room.top; i++)
                                {
                                    this.map[this.lord2, i] = 2;
                                }
                                for (int i = Mathf.Min(this.lord1, this.lord2); i <= Mathf.Max(this.lord1, this.lord2); i++)
                                {
                                    this.map[i, this.roomInfo[this.loadCount - 1].area.bottom] = 2;
                                }
                            }
                        }
                        break;
                }
            }
            else
            {
                Debug.Log("水平(裏):" + loadCount);
                loadCount++;
            }
        }
        else if (this.roomInfo[loadCount].area.right == this.roomInfo[loadCount + 1].area.left)
        {
            // Vertical pair: the left area's right edge equals the right area's left edge, as
            // DivideMethod01's vertical cut sets. The stub runs right from the room at row lord1.
            this.lord1 = UnityEngine.Random.Range(this.roomInfo[loadCount].room.top, this.roomInfo[loadCount].room.bottom);
            for (int i = this.roomInfo[loadCount].room.right; i < this.roomInfo[loadCount].area.right; i++)
            {
                this.map[i, this.lord1] = 2;
            }

            loadCount++;
            // 最後の部屋なら次の部屋はない(loadCount + 1 が範囲外になる)
            if (loadCount + 1 == roomInfo.Count) randDirect = 0;

            // randDirect was forced to 0 just above when the right room is the last entry, because
            // cases 1 and 2 read entry loadCount + 1.
            switch (randDirect)
            {
                // ランクアップ
                case 0:
                    this.lord2 = UnityEngine.Random.Range(this.roomInfo[loadCount].room.top, this.roomInfo[loadCount].room.bottom);
                    for (int i = this.roomInfo[loadCount].area.left; i < this.roomInfo[loadCount].room.left; i++)
                    {
                        this.map[i, this.lord2] = 2;
                    }
                    for (int i = Mathf.Min(this.lord1, this.lord2); i <= Mathf.Max(this.lord1, this.lord2); i++)
                    {
                        this.map[this.roomInfo[this.loadCount - 1].area.right, i] = 2;
                    }
                    break;
                // 蛇行
                case 1:
                    // Skips the right room and joins entry loadCount + 1 through its left side,
                    // with the run on the left area's right column.
                    this.lord2 = UnityEngine.Random.Range(this.roomInfo[loadCount + 1].room.top, this.roomInfo[loadCount + 1].room.bottom);
                    for (int i = this.roomInfo[loadCount + 1].area.left; i < this.roomInfo[loadCount + 1].room.left; i++)
                    {
                        this.map[i, this.lord2] = 2;
                    }
                    for (int i = Mathf.Min(this.lord1, this.lord2); i <= Mathf.Max(this.lord1, this.lord2); i++)
                    {
                        this.map[this.roomInfo[this.loadCount - 1].area.right, i] = 2;
                    }
                    break;
                case 2:
                    this.lord2 = UnityEngine.Random.Range(this.roomInfo[loadCount].room.top, this.roomInfo[loadCount].room.bottom);
                    for (int i = this.roomInfo[loadCount].area.left; i < this.roomInfo[loadCount].room.left; i++)
                    {
                        this.map[i, this.lord2] = 2;
                    }
                    for (int i = Mathf.Min(this.lord1, this.lord2); i <= Mathf.Max(this.lord1, this.lord2); i++)
                    {
                        this.map[this.roomInfo[this.loadCount - 1].area.right, i] = 2;
                    }


                    // Case 2 adds a third stub, into entry loadCount + 1 at row lord3.
                    int lord3 = UnityEngine.Random.Range(this.roomInfo[loadCount + 1].room.top, this.roomInfo[loadCount + 1].room.bottom);
                    for (int i = this.roomInfo[loadCount + 1].area.left; i < this.roomInfo[loadCount + 1].room.left; i++)
                    {
                        this.map[i, lord3] = 2;
                    }

                    int maxLord = this.lord1 > this.lord2 ? this.lord1 : this.lord2;
                    if (maxLord < lord3)
                    {
                        maxLord = lord3;
                    }


                    // The second run goes from row lord2 to the largest of the three rows, on the
                    // same column as the first run.
                    for (int i = this.lord2; i <= maxLord; i++)
                    {
                        this.map[this.roomInfo[this.loadCount - 1].area.right, i] = 2;
                    }

                    break;
            }
        }
        else
        {
            // The edges do not meet, so this pair gets no corridor and the walk moves on.
            loadCount++;

            Debug.Log("垂直(裏):" + loadCount);
        }

        // Stops when loadCount is the last index. The parameter horizon, not the field, is
        // flipped, so each deeper call expects the other axis.
        if (loadCount + 1 < roomInfo.Count)
        {
            horizon = !horizon;
            MakeLord02(horizon);
        }
    }

    /// <summary>
    /// フロアを記録する
    /// </summary>
    private void RecordFloor()
    {
        // Fills each room rectangle with floor (1), overwriting walls and any corridor cells that
        // fall inside rooms.
        foreach(RoomInfomation info in roomInfo)
        {
            for (int x = info.room.left; x < info.room.right; x++)
            {
                for (int y = info.room.top; y < info.room.bottom; y++)
                {
                    // 例外処理
                    if (info.NoRoomJugde(this.roomInfo[loadCount]))
                    {
                        break;
                    }
                    this.map[x, y] = 1;
                }
            }
        }
    }

    /// <summary>
    /// 上りから段をセットする
    /// </summary>
    protected void RecordUpstar()
    {
        bool isPlaced = false;
        // Picks a random room and an inner cell (one in from each edge) until it finds free floor,
        // then marks that cell as stairs (3) and occupied. The loop ends only when a qualifying
        // cell is drawn.
        int rnd = UnityEngine.Random.Range(0, this.roomInfo.Count);

        while (!isPlaced)
        {
            int x = UnityEngine.Random.Range(this.roomInfo[rnd].room.left + 1, this.roomInfo[rnd].room.right - 1);
            int y = UnityEngine.Random.Range(this.roomInfo[rnd].room.top + 1, this.roomInfo[rnd].room.bottom - 1);

            // オブジェクトがなく、かつ、部屋なら
            if (this.objectPos[x,y] == 0 && this.map[x,y] == 1)
            {
                this.map[x, y] = 3;
                this.objectPos[x, y] = 1;
                isPlaced = true;
            }
                //それ以外なら
            else
            {
                //別の部屋を検索
                rnd = UnityEngine.Random.Range(0, this.roomInfo.Count);
            }
        }
    }

    /// <summary>
    /// トラップを記録する。
    /// </summary>
    protected void RecordTrap(int floorNumber)
    {
        // Draws one or two traps, because the int upper bound of Random.Range is exclusive.
        int rnd = UnityEngine.Random.Range(1, 3);

        // 乱数分のトラップをつくる
        for(int i = 0;i<rnd;)
        {
            int x = UnityEngine.Random.Range(this.roomInfo[floorNumber].room.left + 1, this.roomInfo[floorNumber].room.right - 1);
            int y = UnityEngine.Random.Range(this.roomInfo[floorNumber].room.top + 1, this.roomInfo[floorNumber].room.bottom - 1);

            // i advances only on success, so cells that are not plain floor are redrawn. Traps
            // leave objectPos unmarked, so other placement methods must test for code 4
            // themselves.
            if (this.map[x, y] == 1)
            {
                this.map[x, y] = 4;
                i++;
            }
        }
    }

    /// <summary>
    /// 生成したマップ情報をもとにフロアを生成する
    /// </summary>
    public void GenerateMap()
    {
        // Creates one prefab per cell at world position (x, y, 0), parented to the Map object, so
        // a cell's grid index equals its world coordinate.
        for (int x = 0; x < this.width; x++)
        {
            for (int y = 0; y < this.height; y++)
            {
                // 座標
                Vector3 pos = new Vector3(x, y, 0);

                switch (this.map[x, y])
                {
                    // 外側の壁
                    case -1:
                        // 壁のインスタンスを生成
                        GameObject outObj = (GameObject)Instantiate(this.outTile, pos, Quaternion.identity);
                        // 自分の子であると登録する
                        outObj.transform.parent = this.parent.transform;
                        break;
                    // 壁
                    case 0:
                        // 壁のインスタンスを生成
                        GameObject wallObj = (GameObject)Instantiate(this.wallTile, pos, Quaternion.identity);
                        // 自分の子であると登録する
                        wallObj.transform.parent = this.parent.transform;
                        break;
                    // 床
                    case 1:
                        // 床のインスタンスを生成
                        GameObject floorObj = (GameObject)Instantiate(this.floorTile, pos, Quaternion.identity);
                        // 生成した床マスの親を、このオブジェクトにする
                        floorObj.transform.parent = this.parent.transform;
                        // Floor tiles take the current floor sprite instead of the prefab's own.
                        floorObj.GetComponent<SpriteRenderer>().sprite = this.floorSprites[this.floorSpriteNumber];
                        break;
                    // 通路
                    case 2:
                        GameObject corridorObj = (GameObject)Instantiate(this.corridorTile, pos, Quaternion.identity);
                        corridorObj.transform.parent = this.parent.transform;
                        break;
                    // 上階段
                    case 3:
                        GameObject upstarObj = (GameObject)Instantiate(this.upstarTile, pos, Quaternion.identity);
                        upstarObj.transform.parent = this.parent.transform;
                        break;
                    // トラップ
                    case 4:
                        // Each trap cell gets a random trap prefab from TrapManager, and its
                        // sprite is replaced with the current floor sprite.
                        GameObject trapObj = (GameObject)Instantiate(this.trapManager.GetRandomResource(), pos, Quaternion.identity);
                        trapObj.transform.parent = this.parent.transform;
                        trapObj.GetComponent<SpriteRenderer>().sprite = this.floorSprites[this.floorSpriteNumber];
                        break;
                }
            }
        }
    }

    /// <summary>
    /// フロアにアイテムを配置する
    /// </summary>
    protected void ArrangeItem(int floorNumber)
    {
        // Places zero to two items per room, each on a free floor cell anywhere in the room
        // rectangle, including edge cells. A cell that is taken or not floor is redrawn. Placed
        // cells are marked occupied, so later items, accessories, enemies and the player avoid
        // them.
        int count = UnityEngine.Random.Range(0,3);

        for (int k = 0; k < count;)
        {
            int tempx = UnityEngine.Random.Range(this.roomInfo[floorNumber].room.left, this.roomInfo[floorNumber].room.right);
            int tempy = UnityEngine.Random.Range(this.roomInfo[floorNumber].room.top, this.roomInfo[floorNumber].room.bottom);

            if (this.objectPos[tempx, tempy] == 0
                && this.map[tempx, tempy] == 1)
            {

                this.objectPos[tempx, tempy] = 1;

                Vector3 pos = new Vector3(tempx, tempy, 0);

                // The item manager picks the resource index and then returns the prefab for it.
                GameObject item = (GameObject)Instantiate(this.itemManager.GetResource(this.itemManager.GetRandomResourceNum()), pos, Quaternion.identity);

                item.transform.SetParent(this.items.transform);
                              
                k++;
            }
        }
    }

    /// <summary>
    /// フロアにアクセサリを配置する
    /// </summary>
    protected void ArrangeAccessoy(int floorNumber)
    {

        int count;
        // One chance in three allows up to two accessories; otherwise a room gets zero or one.
        if (UnityEngine.Random.Range(0, 3) == 2)
        {
            count = UnityEngine.Random.Range(0, 3);
        }
        else
        {
            count = UnityEngine.Random.Range(0, 2);
        }

        // Uses the same placement rule as ArrangeItem, with results parented under the Accessorys
        // container.
        for (int k = 0; k < count; )
        {
            int tempx = UnityEngine.Random.Range(this.roomInfo[floorNumber].room.left, this.roomInfo[floorNumber].room.right);
            int tempy = UnityEngine.Random.Range(this.roomInfo[floorNumber].room.top, this.roomInfo[floorNumber].room.bottom);

            if (this.objectPos[tempx, tempy] == 0
                && this.map[tempx, tempy] == 1)
            {

                this.objectPos[tempx, tempy] = 1;

                Vector3 pos = new Vector3(tempx, tempy, 0);

                GameObject accessory = (GameObject)Instantiate(this.acceManager.GetRandomResource(), pos, Quaternion.identity);

                accessory.transform.SetParent(this.accessorys.transform);

                k++;
            }
        }
    }

    /// <summary>
    /// プレイヤーを配置する
    /// </summary>
    protected void ArrangePlayer()
    {
        // Needs an object tagged Player that carries a Player component.
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        int rand = UnityEngine.Random.Range(0, this.roomInfo.Count);

        while (true)
        {
            int tempx = UnityEngine.Random.Range(this.roomInfo[rand].room.left + 1, this.roomInfo[rand].room.right - 1);
            int tempy = UnityEngine.Random.Range(this.roomInfo[rand].room.top + 1, this.roomInfo[rand].room.bottom - 1);

            // Accepts any inner cell that has no object and is not a trap, and does not mark
            // objectPos. Because it runs after every other placement, the player avoids the
            // stairs, items, accessories and enemies.
            if (this.objectPos[tempx, tempy] == 0
                && this.map[tempx, tempy] != 4)
            {
                // Sets both the Player.Pos value and the transform to the chosen cell.
                player.GetComponent<Player>().Pos = new Vector3(tempx, tempy, 0);
                player.transform.position = player.GetComponent<Player>().Pos;
                return;
            }

            rand = UnityEngine.Random.Range(0, this.roomInfo.Count);
        }

    }

    /// <summary>
    /// フロアにエネミーを配置する
    /// </summary>
    protected void ArrangeEnemy(int floorNumber)
    {
        // Places one or two enemies per room on inner cells. Only objectPos is checked, so an
        // enemy can stand on a trap cell.
        int count = UnityEngine.Random.Range(1, 3);

        for (int k = 0; k < count; )
        {
            int tempx = UnityEngine.Random.Range(this.roomInfo[floorNumber].room.left + 1, this.roomInfo[floorNumber].room.right - 1);
            int tempy = UnityEngine.Random.Range(this.roomInfo[floorNumber].room.top + 1, this.roomInfo[floorNumber].room.bottom - 1);

            if (this.objectPos[tempx, tempy] == 0)
            {
                this.objectPos[tempx, tempy] = 1;

                Vector3 pos = new Vector3(tempx, tempy, 0);

                GameObject enemy = (GameObject)Instantiate(this.enemyManager.GetResource(), pos, Quaternion.identity);

                enemy.transform.SetParent(this.enemys.transform);

                k++;
            }
        }
    }

    /// <summary>
    /// 盤面情報の変化
    /// </summary>
    public void ChangeTileType(int type, int x, int y)
    {
        // Changes only the stored code. The tile GameObject at that cell is not replaced until
        // GenerateMap runs again.
        map[x, y] = type;
    }

    /// <summary>
    /// A zero-direction raycast of length 1 reports any 2D collider on layer 11 or 12 that contains
    /// pos; the method returns true when one is found.
    /// </summary>
    public bool IsItemOrAccessory(Vector3 pos)
    {
        Vector2 direction = new Vector2(0, 0);
        RaycastHit2D hit2D;
        int layerMask = 1 << 11 | 1 << 12;

        hit2D = Physics2D.Raycast(pos, direction, 1f, layerMask);

        if(hit2D.collider)
        {
            return true;
        }
        return false;
    }
}
