/*
 * Central registry for the 21 item kinds named Item01 to Item21. It turns a random or given index
 * into a prefab from Resources, drops items at the player's position, moves picked-up items into
 * the player's inventory list, and throws items. It also reads each item's display name,
 * description and price, or calls its Use, by matching the GameObject's name to a component type
 * of the same name. FristFormat must run first, because the other methods rely on the player,
 * canvas or game manager references it looks up. PickUp acts on whatever object Copy last stored
 * in copyItem, so Copy must be called on the target item before PickUp. Each item kind is listed
 * again in eight separate switches, so adding a kind means extending all of them and the range in
 * GetRandomResourceNum.
 */
using UnityEngine;

/// <summary>
/// The class has no Start or Awake, so its owner must call FristFormat. copyItem is public and can
/// be set in the Inspector, but FristFormat replaces that value with a fresh placeholder object.
/// </summary>
public class ItemManager : MonoBehaviour
{
    //プレイヤー
    protected Player player;

    //アイテムのコピー
    public GameObject copyItem;

    //MainCanvasを取得
    private MainCanvasManager mainCanvas;

    //ゲームシステム取得用
    private GameManager gameManager;

    /// <summary>
    /// 起動したときに一度だけ行われる
    /// </summary>
    public void FristFormat()
    {
        // A new empty GameObject named TempItem is created in the active scene, so copyItem refers
        // to a live object before the first Copy. Its name is not one of the item names, so none
        // of the name switches match it.
        copyItem = new GameObject("TempItem");
        // The player is found by tag here, while ItemSystem.format finds it by the object name
        // Player. Both lookups succeed only if the player object has that tag and that name.
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        // MainCanvas and GameManager are found by exact object name, and each must carry the
        // matching component for these fields to be usable later.
        mainCanvas = GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// ランダムでアイテムを返す
    /// </summary>
    public int GetRandomResourceNum()
    {
        // Below floor 10 the pool is limited to seven indices. From floor 10 on, any index from 0
        // to 20 can come up.
        if (gameManager.FloorCount < 10)
        {
            // The integer overload of Random.Range excludes its upper bound, so r runs from 0 to
            // 6, each value with a one in seven chance.
            int r = Random.Range(0, 7);
            switch (r)
            {
                // Each r maps to a GetResource index. For example, r = 3 returns 9, which
                // GetResource loads as Item10. The whole low-floor set is Item01, Item02, Item06,
                // Item10, Item11, Item18 and Item19.
                case 0:
                    return 0;
                case 1:
                    return 1;
                case 2:
                    return 5;
                case 3:
                    return 9;
                case 4:
                    return 10;
                case 5:
                    return 17;
                case 6:
                    return 18;
            }
        }

        // Reached only from floor 10 on, because every r from 0 to 6 returns above. The range 0 to
        // 20 matches the 21 cases in GetResource.
        return Random.Range(0, 21);
    }

    //アイテムを拾う
    public void PickUp()
    {
        // The inventory keeps only the item's name string, not the object, which is why the object
        // can be destroyed at the end of PickUp.
        player.Item.Add(copyItem.name);
        // The index passed is the slot just filled. With two names already held, Count becomes 3
        // after Add and index 2 is shown.
        mainCanvas.ReflectionItem(copyItem, player.Item.Count - 1);

        //マップ上のアイテムの表示を消す
        GameObject.Find("MiniMapSystem").GetComponent<MiniMapSystem>().RemoveItem(copyItem.transform.position);

        // Destruction comes last because the minimap removal above still reads copyItem's
        // position. Unity's Object.Destroy removes the object only at the end of the current
        // frame.
        Destroy();
    }

    //アイテムを削除する
    private void Destroy()
    {
        // The Object prefix sends the call to Unity's static Destroy rather than this class's own
        // parameterless Destroy. copyItem is not reassigned, so until Copy runs again it refers to
        // a destroyed object, which Unity's overloaded equality treats as null.
        Object.Destroy(copyItem);
    }

    //アイテムを投げる(投げるアイテムのボタンを押した時に実行される)
    public void Throw(Sprite sprite, string itemName)
    {
        // The ThrowItem prefab is placed at the player's x and y with z forced to 0.
        // Resources.Load returns a plain Object, hence the cast to GameObject.
        GameObject thrownItem = Instantiate(Resources.Load("GUI/ThrowItem"), new Vector3(player.Pos.x, player.Pos.y, 0f), Quaternion.identity) as GameObject;

        // The name is set before AddComponent reads it back. This way the component choice, and
        // later name-based lookups such as Use and the getters, see the item's name rather than
        // the clone name Unity gives instantiated objects.
        thrownItem.name = itemName;
        // A name outside Item01 to Item21 attaches no component, yet the sprite below is still
        // applied.
        AddComponent(thrownItem, thrownItem.name);
        // The ThrowItem prefab must carry a SpriteRenderer for this lookup to find one.
        thrownItem.GetComponent<SpriteRenderer>().sprite = sprite;
    }

    //アイテムを一回使う
    public void Use(int itemNumber)
    {
        // The object is taken from the canvas's item array, so itemNumber is a slot index into
        // that array.
        GameObject itemObj = mainCanvas.item[itemNumber];

        // Dispatch relies on the object's name being exactly one of Item01 to Item21 and on the
        // matching component being attached. Any other name makes the call do nothing.
        switch (itemObj.name)
        {
            // Each case calls Use on the component type named like the object. For example, an
            // object named Item07 has its Item07 component used.
            case "Item01":
                itemObj.GetComponent<Item01>().Use();
                break;
            case "Item02":
                itemObj.GetComponent<Item02>().Use();
                break;
            case "Item03":
                itemObj.GetComponent<Item03>().Use();
                break;
            case "Item04":
                itemObj.GetComponent<Item04>().Use();
                break;
            case "Item05":
                itemObj.GetComponent<Item05>().Use();
                break;
            case "Item06":
                itemObj.GetComponent<Item06>().Use();
                break;
            case "Item07":
                itemObj.GetComponent<Item07>().Use();
                break;
            case "Item08":
                itemObj.GetComponent<Item08>().Use();
                break;
            case "Item09":
                itemObj.GetComponent<Item09>().Use();
                break;
            case "Item10":
                itemObj.GetComponent<Item10>().Use();
                break;
            case "Item11":
                itemObj.GetComponent<Item11>().Use();
                break;
            case "Item12":
                itemObj.GetComponent<Item12>().Use();
                break;
            case "Item13":
                itemObj.GetComponent<Item13>().Use();
                break;
			case "Item14":
				itemObj.GetComponent<Item14>().Use();
				break;
			case "Item15":
				itemObj.GetComponent<Item15>().Use();
				break;
			case "Item16":
				itemObj.GetComponent<Item16>().Use();
				break;
			case "Item17":
				itemObj.GetComponent<Item17>().Use();
				break;
			case "Item18":
				itemObj.GetComponent<Item18>().Use();
				break;
			case "Item19":
				itemObj.GetComponent<Item19>().Use();
				break;
			case "Item20":
				itemObj.GetComponent<Item20>().Use();
				break;
			case "Item21":
				itemObj.GetComponent<Item21>().Use();
				break;
        }
    }

    //アイテムをリスト化してコピーする
    public void Copy(GameObject itemObject)
    {
        // The switch only filters names. Any of the 21 known names stores the given object itself,
        // with no duplicate made, and any other name leaves copyItem unchanged.
        switch (itemObject.name)
        {
            case "Item01":
            case "Item02":
            case "Item03":
            case "Item04":
            case "Item05":
            case "Item06":
            case "Item07":
            case "Item08":
            case "Item09":
            case "Item10":
            case "Item11":
            case "Item12":
            case "Item13":
            case "Item14":
            case "Item15":
            case "Item16":
            case "Item17":
            case "Item18":
            case "Item19":
            case "Item20":
            case "Item21":
                // copyItem now points at this scene object, so a following PickUp records its name
                // and destroys this very object.
                copyItem = itemObject;
                break;
        }
    }

    //アイテムに名前に基づいてコンポーネントを入れる
    public void AddComponent(GameObject target, string itemName)
    {
        // Turns a name into a component type. It is the counterpart to Use and the getters, which
        // later fetch that component by the same name. Unknown names attach nothing.
        switch (itemName)
        {
            case "Item01":
                target.AddComponent<Item01>();
                break;
            case "Item02":
                target.AddComponent<Item02>();
                break;
            case "Item03":
                target.AddComponent<Item03>();
                break;
            case "Item04":
                target.AddComponent<Item04>();
                break;
            case "Item05":
                target.AddComponent<Item05>();
                break;
            case "Item06":
                target.AddComponent<Item06>();
                break;
            case "Item07":
                target.AddComponent<Item07>();
                break;
            case "Item08":
                target.AddComponent<Item08>();
                break;
            case "Item09":
                target.AddComponent<Item09>();
                break;
            case "Item10":
                target.AddComponent<Item10>();
                break;
            case "Item11":
                target.AddComponent<Item11>();
                break;
            case "Item12":
                target.AddComponent<Item12>();
                break;
            case "Item13":
                target.AddComponent<Item13>();
                break;
            case "Item14":
                target.AddComponent<Item14>();
                break;
            case "Item15":
                target.AddComponent<Item15>();
                break;
            case "Item16":
                target.AddComponent<Item16>();
                break;
            case "Item17":
                target.AddComponent<Item17>();
                break;
            case "Item18":
                target.AddComponent<Item18>();
                break;
            case "Item19":
                target.AddComponent<Item19>();
                break;
            case "Item20":
                target.AddComponent<Item20>();
                break;
            case "Item21":
                target.AddComponent<Item21>();
                break;
        }
    }

    //アイテムをマップ上に置く
    public void PutItem(string itemName)
    {
        // Stays null unless itemName matches a case, so the name must be one of Item01 to Item21
        // by the time Instantiate is reached.
        GameObject itemObject = null;

        switch (itemName)
        {
            case "Item01":
                // Each prefab is loaded from a Resources folder under Item with the same name, for
                // example Item05 loads Item/Item05.
                itemObject = Resources.Load("Item/Item01") as GameObject;
                break;
            case "Item02":
                itemObject = Resources.Load("Item/Item02") as GameObject;
                break;
            case "Item03":
                itemObject = Resources.Load("Item/Item03") as GameObject;
                break;
            case "Item04":
                itemObject = Resources.Load("Item/Item04") as GameObject;
                break;
            case "Item05":
                itemObject = Resources.Load("Item/Item05") as GameObject;
                break;
            case "Item06":
                itemObject = Resources.Load("Item/Item06") as GameObject;
                break;
            case "Item07":
                itemObject = Resources.Load("Item/Item07") as GameObject;
                break;
            case "Item08":
                itemObject = Resources.Load("Item/Item08") as GameObject;
                break;
            case "Item09":
                itemObject = Resources.Load("Item/Item09") as GameObject;
                break;
            case "Item10":
                itemObject = Resources.Load("Item/Item10") as GameObject;
                break;
            case "Item11":
                itemObject = Resources.Load("Item/Item11") as GameObject;
                break;
            case "Item12":
                itemObject = Resources.Load("Item/Item12") as GameObject;
                break;
            case "Item13":
                itemObject = Resources.Load("Item/Item13") as GameObject;
                break;
            case "Item14":
                itemObject = Resources.Load("Item/Item14") as GameObject;
                break;
            case "Item15":
                itemObject = Resources.Load("Item/Item15") as GameObject;
                break;
            case "Item16":
                itemObject = Resources.Load("Item/Item16") as GameObject;
                break;
            case "Item17":
                itemObject = Resources.Load("Item/Item17") as GameObject;
                break;
            case "Item18":
                itemObject = Resources.Load("Item/Item18") as GameObject;
                break;
            case "Item19":
                itemObject = Resources.Load("Item/Item19") as GameObject;
                break;
            case "Item20":
                itemObject = Resources.Load("Item/Item20") as GameObject;
                break;
            case "Item21":
                itemObject = Resources.Load("Item/Item21") as GameObject;
                break;
        }

        // The dropped item appears at the player's position, the same position the minimap is told
        // about below.
        GameObject droppedItem = Instantiate(itemObject, player.Pos, Quaternion.identity) as GameObject;
        // Dropped items are grouped under the scene object named Items. SetParent with its default
        // argument keeps the world position given above.
        droppedItem.transform.SetParent(GameObject.Find("Items").transform);

        //マップ上にアイテムの表示する
        GameObject.Find("MiniMapSystem").GetComponent<MiniMapSystem>().PutItem(player.Pos);
    }

    //アイテムから見えている名前を取得
    public string GetItemName(GameObject itemObject)
    {
        // Stays null for any object whose name is not one of the 21 item names, and that null is
        // what the method returns.
        string name = null;

        switch (itemObject.name)
        {
            case "Item01":
                // ItemName is read from the component matching the object's name, so the object
                // must carry that component.
                name = itemObject.GetComponent<Item01>().ItemName;
                break;
            case "Item02":
                name = itemObject.GetComponent<Item02>().ItemName;
                break;
            case "Item03":
                name = itemObject.GetComponent<Item03>().ItemName;
                break;
            case "Item04":
                name = itemObject.GetComponent<Item04>().ItemName;
                break;
            case "Item05":
                name = itemObject.GetComponent<Item05>().ItemName;
                break;
            case "Item06":
                name = itemObject.GetComponent<Item06>().ItemName;
                break;
            case "Item07":
                name = itemObject.GetComponent<Item07>().ItemName;
                break;
            case "Item08":
                name = itemObject.GetComponent<Item08>().ItemName;
                break;
            case "Item09":
                name = itemObject.GetComponent<Item09>().ItemName;
                break;
            case "Item10":
                name = itemObject.GetComponent<Item10>().ItemName;
                break;
            case "Item11":
                name = itemObject.GetComponent<Item11>().ItemName;
                break;
            case "Item12":
                name = itemObject.GetComponent<Item12>().ItemName;
                break;
            case "Item13":
                name = itemObject.GetComponent<Item13>().ItemName;
                break;
            case "Item14":
                name = itemObject.GetComponent<Item14>().ItemName;
                break;
            case "Item15":
                name = itemObject.GetComponent<Item15>().ItemName;
                break;
            case "Item16":
                name = itemObject.GetComponent<Item16>().ItemName;
                break;
            case "Item17":
                name = itemObject.GetComponent<Item17>().ItemName;
                break;
            case "Item18":
                name = itemObject.GetComponent<Item18>().ItemName;
                break;
            case "Item19":
                name = itemObject.GetComponent<Item19>().ItemName;
                break;
            case "Item20":
                name = itemObject.GetComponent<Item20>().ItemName;
                break;
            case "Item21":
                name = itemObject.GetComponent<Item21>().ItemName;
                break;
        }

        return name;
    }

    //アイテムから説明を取得
    public string GetDescription(GameObject itemObject)
    {
        // Uses the same name dispatch as GetItemName but reads Explanation. An unknown name
        // returns null.
        string explanation = null;

        switch (itemObject.name)
        {
            case "Item01":
                explanation = itemObject.GetComponent<Item01>().Explanation;
                break;
            case "Item02":
                explanation = itemObject.GetComponent<Item02>().Explanation;
                break;
            case "Item03":
                explanation = itemObject.GetComponent<Item03>().Explanation;
                break;
            case "Item04":
                explanation = itemObject.GetComponent<Item04>().Explanation;
                break;
            case "Item05":
                explanation = itemObject.GetComponent<Item05>().Explanation;
                break;
            case "Item06":
                explanation = itemObject.GetComponent<Item06>().Explanation;
                break;
            case "Item07":
                explanation = itemObject.GetComponent<Item07>().Explanation;
                break;
            case "Item08":
                explanation = itemObject.GetComponent<Item08>().Explanation;
                break;
            case "Item09":
                explanation = itemObject.GetComponent<Item09>().Explanation;
                break;
            case "Item10":
                explanation = itemObject.GetComponent<Item10>().Explanation;
                break;
            case "Item11":
                explanation = itemObject.GetComponent<Item11>().Explanation;
                break;
            case "Item12":
                explanation = itemObject.GetComponent<Item12>().Explanation;
                break;
            case "Item13":
                explanation = itemObject.GetComponent<Item13>().Explanation;
                break;
            case "Item14":
                explanation = itemObject.GetComponent<Item14>().Explanation;
                break;
            case "Item15":
                explanation = itemObject.GetComponent<Item15>().Explanation;
                break;
            case "Item16":
                explanation = itemObject.GetComponent<Item16>().Explanation;
                break;
            case "Item17":
                explanation = itemObject.GetComponent<Item17>().Explanation;
                break;
            case "Item18":
                explanation = itemObject.GetComponent<Item18>().Explanation;
                break;
            case "Item19":
                explanation = itemObject.GetComponent<Item19>().Explanation;
                break;
            case "Item20":
                explanation = itemObject.GetComponent<Item20>().Explanation;
                break;
            case "Item21":
                explanation = itemObject.GetComponent<Item21>().Explanation;
                break;
        }

        return explanation;
    }

    //アイテムから交換金額を取得
    public int GetPrice(GameObject itemObject)
    {
        // Unlike the two getters above, each case returns at once instead of storing the value in
        // a local.
        switch (itemObject.name)
        {
            case "Item01":
                return itemObject.GetComponent<Item01>().Price;
            case "Item02":
                return itemObject.GetComponent<Item02>().Price;
            case "Item03":
                return itemObject.GetComponent<Item03>().Price;
            case "Item04":
                return itemObject.GetComponent<Item04>().Price;
            case "Item05":
                return itemObject.GetComponent<Item05>().Price;
            case "Item06":
                return itemObject.GetComponent<Item06>().Price;
            case "Item07":
                return itemObject.GetComponent<Item07>().Price;
            case "Item08":
                return itemObject.GetComponent<Item08>().Price;
            case "Item09":
                return itemObject.GetComponent<Item09>().Price;
            case "Item10":
                return itemObject.GetComponent<Item10>().Price;
            case "Item11":
                return itemObject.GetComponent<Item11>().Price;
            case "Item12":
                return itemObject.GetComponent<Item12>().Price;
            case "Item13":
                return itemObject.GetComponent<Item13>().Price;
            case "Item14":
                return itemObject.GetComponent<Item14>().Price;
            case "Item15":
                return itemObject.GetComponent<Item15>().Price;
            case "Item16":
                return itemObject.GetComponent<Item16>().Price;
            case "Item17":
                return itemObject.GetComponent<Item17>().Price;
            case "Item18":
                return itemObject.GetComponent<Item18>().Price;
            case "Item19":
                return itemObject.GetComponent<Item19>().Price;
            case "Item20":
                return itemObject.GetComponent<Item20>().Price;
            case "Item21":
                return itemObject.GetComponent<Item21>().Price;
        }

        // An object whose name matches none of the 21 cases yields a price of 0.
        return 0;
    }

    //各アイテムの実態を取得
    public GameObject GetResource(int itemNumber)
    {
        // Indices are zero-based while prefab names start at 01. Index n loads the prefab numbered
        // n + 1 in two digits, so 0 gives Item01, 9 gives Item10 and 20 gives Item21.
        GameObject itemObject = null;

        switch (itemNumber)
        {
            case 0:
                itemObject = Resources.Load("Item/Item01") as GameObject;
                break;
            case 1:
                itemObject = Resources.Load("Item/Item02") as GameObject;
                break;
            case 2:
                itemObject = Resources.Load("Item/Item03") as GameObject;
                break;
            case 3:
                itemObject = Resources.Load("Item/Item04") as GameObject;
                break;
            case 4:
                itemObject = Resources.Load("Item/Item05") as GameObject;
                break;
            case 5:
                itemObject = Resources.Load("Item/Item06") as GameObject;
                break;
            case 6:
                itemObject = Resources.Load("Item/Item07") as GameObject;
                break;
            case 7:
                itemObject = Resources.Load("Item/Item08") as GameObject;
                break;
            case 8:
                itemObject = Resources.Load("Item/Item09") as GameObject;
                break;
            case 9:
                itemObject = Resources.Load("Item/Item10") as GameObject;
                break;
            case 10:
                itemObject = Resources.Load("Item/Item11") as GameObject;
                break;
            case 11:
                itemObject = Resources.Load("Item/Item12") as GameObject;
                break;
            case 12:
                itemObject = Resources.Load("Item/Item13") as GameObject;
                break;
            case 13:
                itemObject = Resources.Load("Item/Item14") as GameObject;
                break;
            case 14:
                itemObject = Resources.Load("Item/Item15") as GameObject;
                break;
            case 15:
                itemObject = Resources.Load("Item/Item16") as GameObject;
                break;
            case 16:
                itemObject = Resources.Load("Item/Item17") as GameObject;
                break;
            case 17:
                itemObject = Resources.Load("Item/Item18") as GameObject;
                break;
            case 18:
                itemObject = Resources.Load("Item/Item19") as GameObject;
                break;
            case 19:
                itemObject = Resources.Load("Item/Item20") as GameObject;
                break;
            case 20:
                itemObject = Resources.Load("Item/Item21") as GameObject;
                break;
        }

        // Null for any index outside 0 to 20, and also when Resources has no prefab at the loaded
        // path.
        return itemObject;
    }
}
