/*
 * Runs a shop that sells randomly chosen items while the player stands orthogonally next to it.
 * Start picks 4 or 8 distinct item indices from 0..20, never 5, and applies a random price
 * multiplier. Update opens the shared ShopCanvas when the player is adjacent and handles the
 * cursor, buying and closing. Buy refuses when money would go negative or the inventory is full.
 * Otherwise it charges the truncated price, calls itemManager.PickUp and restocks the slot with a
 * new instance. There is no exchange mode, so enter always ends in either a refusal message or a
 * purchase.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ItemMerchantSystem : MonoBehaviour {

	private ItemManager itemManager;

	private LogSystem logSystem;
	private KeyControllor key;
	private Canvas canvas;
	private GameObject itemSprite;
	private Text itemName;
	private Text explanation;
	private Text page;
	private Text price;

	private int maxNum;
	private List<GameObject> itemObj;
	private List<int> itemNum;
	private int currentItem;

	private Player player;
	private Vector3 myPos;

	private float priceRate;
	
	// Use this for initialization
	void Start () {

		int trade = 4;

		itemManager = GameObject.Find("Manager").GetComponent<ItemManager>();
		
		
		logSystem = GameObject.Find("MainCanvas/LogSystem").GetComponent<LogSystem>();
		key = GameObject.Find("KeyControllor").GetComponent<KeyControllor>();
		canvas = GameObject.Find("ShopCanvas").GetComponent<Canvas>();
		itemSprite = GameObject.Find("ShopCanvas/Panel/Image");
		itemName = GameObject.Find("ShopCanvas/Panel/GoodsName").GetComponent<Text>();
		explanation = GameObject.Find("ShopCanvas/Panel/Explanation").GetComponent<Text>();
		page = GameObject.Find("ShopCanvas/Panel/Page").GetComponent<Text>();
		price = GameObject.Find("ShopCanvas/Panel/Price").GetComponent<Text>();
		
		player = GameObject.Find("Player").GetComponent<Player>();
		myPos = this.transform.position;

		currentItem = 0;
		
		priceRate = 1.0f;
		// Same rolls as the accessory shop: 1-in-10 doubles the stock, and the chained discount or
		// surcharge never both apply.
		if(Random.Range(0, 10) == 3) {
			trade *= 2;
			logSystem.Enqueue("<color=aqua>ビッグセール実施中!</color>", "Log");
		}
		if( Random.Range(0, 15) == 3 ) {
			priceRate = 0.8f;
			logSystem.Enqueue("<color=aqua>20%引き実施中!</color>", "Log");
		} else if(Random.Range(0, 20) == 3) {
			priceRate = 1.2f;
			logSystem.Enqueue("<color=aqua>20%増し実施中!</color>", "Log");
		}
		
		
		maxNum = trade;
		itemObj = new List<GameObject>();
		
		itemNum = new List<int>();
		int index = 0;
		bool Exist = false;
		// Rejection sampling over 0..20 with 5 excluded, leaving 20 eligible values, so 8 slots
		// always fit.
		while(index < maxNum) {
			int r = Random.Range(0, 21);
			for (int i = 0; i < itemNum.Count; i++){
				// This check runs only once itemNum has entries; the r != 5 test below also
				// rejects 5 on the first draw.
				if(itemNum[i] == r || r == 5) {
					Exist = true;
					break;	
				}
			}
			if(Exist == false && r != 5) {
				itemNum.Add(r);
				index++;
			} else {
				Exist = false;
			}
		}
		
		for (int i = 0; i < maxNum; i++) {
			Vector3 vector = new Vector3(100.0f, 100.0f, 0.0f);
			
			GameObject instanceItem = (GameObject)Instantiate(itemManager.GetResource(itemNum[i]), vector, Quaternion.identity);
			instanceItem.gameObject.transform.parent = this.transform;
			
			itemObj.Add(instanceItem);
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(IsShow() == false) {
			if(CanSell() == true) {
				Debug.Log("sell OK");
				player.Mode = 0;
				ShowGoods();
				Reflect();
			}
		} else {
			
			if( key.back() == true ) {
				soundSE( (AudioClip)Resources.Load("Sound/SE/cancel") );
				player.Mode = 1;
				HideGoods();
				// One unit up from any adjacent tile leaves the four tiles CanSell accepts, so the
				// panel stays closed next frame.
				player.transform.Translate(0, 1.0f, 0);
				player.Pos= player.transform.position;
			} 
			
			if( key.dDown() == true ) {
				soundSE( (AudioClip)Resources.Load("Sound/SE/cursor") );
				UpCurrentNum();
			}
			if( key.aDown() ) {
				soundSE( (AudioClip)Resources.Load("Sound/SE/cursor") );
				DownCurrentNum();
			}
			
			if(key.enter() == true) {
				soundSE((AudioClip)Resources.Load("Sound/SE/decision") );
				// With no mode switch there is nothing to guard, so no return follows Buy.
				Buy();
			}
			
		}
		
		
		
	}
	
	
	private void Stock(int num) {
		Vector3 vector = new Vector3(100.0f, 100.0f, 0.0f);
		
		// Instantiate names the clone with a "(Clone)" suffix, which the next line replaces with
		// the resource's own name.
		GameObject instanceItem = (GameObject)Instantiate(itemManager.GetResource(itemNum[num]), vector, Quaternion.identity);
		instanceItem.gameObject.transform.parent = this.transform;
		// 続けて買えるように、すぐにCopyできる名前にする
		instanceItem.name = itemManager.GetResource(itemNum[num]).name;
		
		itemObj[num] = instanceItem;
	}
	
	private bool CanSell() {
		Vector3 vector = player.transform.position;
		
		if(vector.x == myPos.x + 1.0f && vector.y == myPos.y)
			return true;
		else if(vector.x == myPos.x && vector.y == myPos.y + 1.0f)
			return true;
		else if(vector.x == myPos.x && vector.y == myPos.y - 1.0f)
			return true;
		else if(vector.x == myPos.x - 1.0f && vector.y == myPos.y)
			return true;
		return false;
	}
	
	public bool IsShow() {
		return canvas.enabled;
	}
	
	public void ShowGoods() {
		canvas.enabled = true;
	}
	
	public void HideGoods() {
		canvas.enabled = false;
	}
	
	public void Buy() {
		// Compares against the same truncated price that Sell deducts.
		if(player.Money - (int)(itemManager.GetPrice(itemObj[currentItem]) * priceRate) < 0) {
			logSystem.Enqueue("お金が足りない", "Log");
			return;
		}
		
		// Only an exactly full inventory blocks the purchase.
		if(player.Item.Count == player.MaxItem) {
			logSystem.Enqueue("持ち物が一杯だ", "Log");
			return;
		}
		
		Sell();
	}
	
	
	private void Sell() {
		soundSE((AudioClip)Resources.Load("Sound/SE/moneyDrop") );
		logSystem.Enqueue(itemName.text + "を購入", "Log");
		player.Money -= (int)(itemManager.GetPrice(itemObj[currentItem]) * priceRate);
		itemManager.PickUp();
		
		// Stock runs before Copy so itemManager's copy refers to the new instance in the slot.
		Stock(currentItem);
		itemManager.Copy(itemObj[currentItem].gameObject);
	}
	
	public void DownCurrentNum() {
		if(currentItem == 0) {
			currentItem = maxNum - 1;
		} else {
			currentItem--;
		}
		Reflect();
	}
	
	public void UpCurrentNum() {
		if(currentItem == maxNum-1) {
			currentItem = 0;
		} else {
			currentItem++;
		}
		Reflect();
	}
	
	private void Reflect() {
		itemSprite.GetComponent<Image>().sprite = itemObj[currentItem].GetComponent<SpriteRenderer>().sprite;
		
		itemName.text = itemManager.GetItemName(itemObj[currentItem]);
		explanation.text = itemManager.GetDescription(itemObj[currentItem]);
		// Page is 1-based: slot 0 of 8 shows "1/8".
		page.text = (currentItem + 1) + "/" + maxNum;
		price.text = ((int)(itemManager.GetPrice(itemObj[currentItem]) * priceRate)).ToString();
		// Run on every selection change so itemManager's copy matches the shown item.
		itemManager.Copy(itemObj[currentItem].gameObject);	
	}
	
	private void soundSE(AudioClip clip) {
		GameObject obj = GameObject.Find("SE");
		obj.GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
