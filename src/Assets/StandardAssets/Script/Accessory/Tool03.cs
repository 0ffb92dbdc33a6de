/*
 * Accessory that adds one item slot. FristEffect instantiates the GUI/Item prefab, raises
 * player.MaxItem, appends the slot to mainCanvas.item and parents it under MainCanvas/ItemSet.
 * Release hands the removal to DestroyLastItem.
 */
using UnityEngine;

public class Tool03 : AcceSystem {
    private Player player;
    private MainCanvasManager mainCanvas;

    // Use this for initialization
    void Start() {
        player = GameObject.Find("Player").GetComponent<Player>();
        mainCanvas = GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>();

        format("ポーチ", "所持アイテムを1枠追加", 15600);
        this.name = "Tool03";
        if (this.transform.root.gameObject.name == "MainCanvas") {
            FristEffect();
        }
    }

    public void FristEffect() {
        GameObject prefab = (GameObject)Resources.Load("GUI/Item");
        GameObject image = (GameObject)Instantiate(prefab, new Vector3(0, -(mainCanvas.item.Count * 60), 0), Quaternion.identity);
        image.name = "Item(Not)";
        player.MaxItem++;
        mainCanvas.item.Add(image);
        // SetParent keeps the world position by default, which is why the local position and scale
        // are reset afterwards.
        image.transform.SetParent(GameObject.Find("MainCanvas/ItemSet").transform);

        // The new slot's index is Count - 1, and slots are spaced 60 units down: with four slots
        // already present, the new one sits at local y -240.
        mainCanvas.item[mainCanvas.item.Count - 1].transform.localPosition = new Vector3(0, -((mainCanvas.item.Count - 1) * 60), 0);
        mainCanvas.item[mainCanvas.item.Count - 1].transform.localScale = new Vector3(1, 1, 1);
    }


    public void Release() {
        mainCanvas.DestroyLastItem();
    }
}
