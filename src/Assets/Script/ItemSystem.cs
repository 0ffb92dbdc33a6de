/*
 * Stores an item's name, description and price, and looks up the player and log system for
 * subclasses to use. format fills all of these at once and must run before they are read.
 */
using UnityEngine;

public class ItemSystem : MonoBehaviour
{
    //アイテム名
    private string itemName;

    //商品説明
    private string explanation;

    //交換金額
    private int price;

    //プレイヤー
    protected Player player;

    //ログシステム
    protected LogSystem logSystem;

    //情報を設定
    public void format(string itemName, string explanation, int money)
    {
        price = money;
        ItemName = itemName;
        Explanation = explanation;

        player = GameObject.Find("Player").GetComponent<Player>();
        logSystem = GameObject.Find("MainCanvas/LogSystem").GetComponent<LogSystem>();
    }

    //Get, Set
    public string ItemName
    {
        set { itemName = value; }
        get { return itemName; }
    }

    public string Explanation
    {
        set { explanation = value; }
        get { return explanation; }
    }

    public int Price
    {
        // Price has no setter, so format is the only place it changes.
        get { return price; }
    }
}
