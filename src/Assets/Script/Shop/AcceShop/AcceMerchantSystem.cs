/*
 * Runs a shop that offers randomly chosen accessories while the player stands on a tile
 * orthogonally next to it. Start sets the stock size and price multiplier, picks distinct
 * accessory indices and makes one instance per slot as a child of the shop. Update opens the
 * shared ShopCanvas when the player is adjacent and routes key presses to moving the cursor,
 * buying or closing. A purchase either fills a free or "Accessory(Not)" slot directly, or enters
 * an exchange mode tracked by canChangeAcce, where the main canvas cursor picks the equipped
 * accessory to replace. Each purchase restocks the slot with a fresh instance of the same
 * accessory, and Reflect keeps the panel and acceManager's copied object in step with the
 * selection.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AcceMerchantSystem : MonoBehaviour {

	private MainCanvasManager mainCanvas;
	private AcceManager acceManager;

	private LogSystem logSystem;
	private KeyControllor key;
	private Canvas canvas;
	private GameObject acceSprite;
	private Text acceName;
	private Text explanation;
	private Text page;
	private Text price;

	/// <summary>
	/// Number of slots, 4 or 8 after Start; also the wrap point for the cursor and the total in the
	/// page label.
	/// </summary>
	private int maxNum;
	private List<GameObject> acceObj;
	/// <summary>
	/// Accessory index for each slot, all distinct; Stock reuses them to re-create a slot's object
	/// after a sale.
	/// </summary>
	private List<int> acceNum;
	private int currentAccesory;

	private Player player;
	private Vector3 myPos;

	/// <summary>
	/// True while the player is choosing which equipped accessory to replace; Update then sends
	/// a/d/enter/back to the main canvas instead of the shop cursor.
	/// </summary>
	private bool canChangeAcce;

	/// <summary>
	/// Applied to every shown and charged price, truncated to int: a price of 150 at 0.8 gives 120.
	/// </summary>
	private float priceRate;
	

	void Start () {
		int trade = 4;

		mainCanvas = GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>();
		acceManager = GameObject.Find("Manager").GetComponent<AcceManager>();
		
		
		logSystem = GameObject.Find("MainCanvas/LogSystem").GetComponent<LogSystem>();
		key = GameObject.Find("KeyControllor").GetComponent<KeyControllor>();
		canvas = GameObject.Find("ShopCanvas").GetComponent<Canvas>();
		acceSprite = GameObject.Find("ShopCanvas/Panel/Image");
		acceName = GameObject.Find("ShopCanvas/Panel/GoodsName").GetComponent<Text>();
		explanation = GameObject.Find("ShopCanvas/Panel/Explanation").GetComponent<Text>();
		page = GameObject.Find("ShopCanvas/Panel/Page").GetComponent<Text>();
		price = GameObject.Find("ShopCanvas/Panel/Price").GetComponent<Text>();
		
		player = GameObject.Find("Player").GetComponent<Player>();
		myPos = this.transform.position;

		canChangeAcce = false;

		currentAccesory = 0;

		priceRate = 1.0f;
		// A 1-in-10 roll doubles the stock to 8. The rate rolls are chained with else, so a
		// discount and a surcharge never both apply.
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
		acceObj = new List<GameObject>();

		acceNum = new List<int>();
		int index = 0;
		bool Exist = false;
		// Rejection sampling over 0..35: a repeated value is discarded and Exist reset, so the
		// loop ends once maxNum distinct indices are drawn, which needs maxNum to be at most 36.
		while(index < maxNum) {
			int r = Random.Range(0, 36);
			for (int i = 0; i < acceNum.Count; i++){
				if(acceNum[i] == r) {
					Exist = true;
					break;	
				}
			}
			if(Exist == false) {
				acceNum.Add(r);
				index++;
			} else {
				Exist = false;
			}
		}

		for (int i = 0; i < maxNum; i++) {
			Vector3 vector = new Vector3(100.0f, 100.0f, 0.0f);

			GameObject instanceAcce = (GameObject)Instantiate(acceManager.GetResource(acceNum[i]), vector, Quaternion.identity);
			instanceAcce.gameObject.transform.parent = this.transform;

			acceObj.Add(instanceAcce);

		}

	
	}
	// Update is called once per frame
	void Update () {

		// While closed, the panel opens as soon as the player is adjacent, and Reflect fills it
		// for the current slot.
		if(IsShow() == false) {
			if(CanSell() == true) {
				player.Mode = 0;
				ShowGoods();
				Reflect();
			}
		} else {
			if(canChangeAcce == false) {
				if( key.back() == true ) {
					soundSE( (AudioClip)Resources.Load("Sound/SE/cancel") );
					player.Mode = 1;
					HideGoods();
					// From any of the four adjacent tiles, one unit up lands on a tile CanSell
					// rejects (from below it is the shop's own tile), so the panel does not reopen
					// next frame.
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
					Buy();
					// Returning here stops the exchange block below from running in the frame
					// where Buy sets canChangeAcce, so one enter press cannot also confirm an
					// exchange.
					return;
				}
			}
			if(canChangeAcce == true) {
				if( key.aDown() ) {
					soundSE( (AudioClip)Resources.Load("Sound/SE/cursor") );
					mainCanvas.LeftCurrentAccessory();
				} else if( key.dDown() ) {
					soundSE( (AudioClip)Resources.Load("Sound/SE/cursor") );
					mainCanvas.RightCurrentAccessory();
				}

				if(key.enter() == true) {
					soundSE((AudioClip)Resources.Load("Sound/SE/decision") );
					SellExchange();
					// Runs after SellExchange has read GetCurrentAccessory; the cancel path also
					// calls it before clearing the flag.
					mainCanvas.ReturnAcessory();
					canChangeAcce = false;
				}

				if(key.back() == true) {
					soundSE( (AudioClip)Resources.Load("Sound/SE/cancel") );
					mainCanvas.ReturnAcessory();
					canChangeAcce = false;
				}
			}
		}
		
		
		
	}

	private void Stock(int num) {
		Vector3 vector = new Vector3(100.0f, 100.0f, 0.0f);
		
		// Replaces the slot with a new instance of the same accessory index, so the shop's stock
		// never runs out.
		GameObject instanceAcce = (GameObject)Instantiate(acceManager.GetResource(acceNum[num]), vector, Quaternion.identity);
		instanceAcce.gameObject.transform.parent = this.transform;
		
		acceObj[num] = instanceAcce;
	}

	private bool CanSell() {
		Vector3 vector = player.transform.position;
	
		// Exact float equality on the four orthogonal neighbours, so grid-aligned positions are
		// needed; diagonal tiles and the shop's own tile return false.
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
		// Uses the same truncated price that is charged: money 100 and price 125 at 0.8 gives 100
		// - 100 = 0, which is allowed.
		if(player.Money - (int)(acceManager.GetPrice(acceObj[currentAccesory]) * priceRate) < 0) {
			logSystem.Enqueue("お金が足りない", "Log");
			return;
		}

		if(player.Accessory.Count < player.MaxAccessory) {
			Sell();
			return;
		}

		for (int i = 0; i < player.Accessory.Count; i++) {
			// The first slot holding this placeholder name is filled directly. Only when no such
			// slot exists does exchange mode start.
			if(player.Accessory[i] == "Accessory(Not)") {
				Sell(i);
				return;
			}
		}

		logSystem.Enqueue("どこに着けますか?", "Log" );
		canChangeAcce = true;
		mainCanvas.SetFristChoiesAccessory();
	}


	private void Sell() {
		soundSE((AudioClip)Resources.Load("Sound/SE/moneyDrop") );
		logSystem.Enqueue(acceName.text + "を購入", "Log");
		player.Money -= (int)(acceManager.GetPrice(acceObj[currentAccesory]) * priceRate);
		acceManager.PickUp();
		
		// Stock runs before Copy so acceManager's copy points at the fresh instance now in the
		// slot, not the one just bought.
		Stock(currentAccesory);
		acceManager.Copy(acceObj[currentAccesory].gameObject);
	}

	private void Sell(int num) {
		logSystem.Enqueue(acceName.text + "を購入", "Log");
		player.Money -= (int)(acceManager.GetPrice(acceObj[currentAccesory]) * priceRate);
		acceManager.PickUp(num);
		
		Stock(currentAccesory);
		acceManager.Copy(acceObj[currentAccesory].gameObject);
	}

	private void SellExchange() {
		logSystem.Enqueue(acceName.text + "を購入", "Log");
		player.Money -= (int)(acceManager.GetPrice(acceObj[currentAccesory]) * priceRate);
		acceManager.Exchange(mainCanvas.GetCurrentAccessory());
		
		Stock(currentAccesory);
		acceManager.Copy(acceObj[currentAccesory].gameObject);
	}

	public void DownCurrentNum() {
		if(currentAccesory == 0) {
			// Wraps from the first slot to the last; UpCurrentNum wraps the other way.
			currentAccesory = maxNum - 1;
		} else {
			currentAccesory--;
		}
		Reflect();
	}

	public void UpCurrentNum() {
		if(currentAccesory == maxNum-1) {
			currentAccesory = 0;
		} else {
			currentAccesory++;
		}
		Reflect();
	}

	private void Reflect() {
		acceSprite.GetComponent<Image>().sprite = acceObj[currentAccesory].GetComponent<SpriteRenderer>().sprite;

		acceName.text = acceManager.GetAcceName(acceObj[currentAccesory]);
		explanation.text = acceManager.GetDescription(acceObj[currentAccesory]);
		// Page is 1-based: slot 0 of 4 shows "1/4".
		page.text = (currentAccesory + 1) + "/" + maxNum;
		price.text = ((int)(acceManager.GetPrice(acceObj[currentAccesory]) * priceRate)).ToString();
		// Called on every display change so acceManager's copy always matches the selected slot.
		acceManager.Copy(acceObj[currentAccesory].gameObject);	
	}

	private void soundSE(AudioClip clip) {
		GameObject obj = GameObject.Find("SE");
		obj.GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
