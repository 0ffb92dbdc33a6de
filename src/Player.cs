/*
 * Runs the player character as a per-frame state machine keyed on the integer Mode. The modes
 * cover walking, facing and attacking; the pick-up prompts for items and accessories; and the
 * nested menus for skills, items, status and accessory swaps. IsAction is the entry point: it
 * ticks sleep and paralysis, runs the handler for the current Mode, and returns true once for each
 * turn spent. On that turn it also clears isAction and applies poison. FristFormat must run before
 * IsAction, because every handler uses the manager references it looks up by object name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : HeroSystem
{
	// 主人公画像
	protected Sprite[] staySprite;
	private KeyControllor key;
	private GameManager gameManager;
	private MainCanvasManager mainCanvas;
	private ItemManager itemManager;
	private MiniMapSystem miniMapSystem;
	/// <summary>
	/// Seconds gathered toward the next one-second status tick; Sleep and Paralysis both add to
	/// this single counter.
	/// </summary>
	private float time;
	/// <summary>
	/// Cursor of the yes/no prompt, shared by both pick-up prompts; declining resets it to true, so
	/// the next prompt opens on yes.
	/// </summary>
	private bool isYes = true;

	//アクション可能
	public void TrueIsAction()
	{
		// Marks a turn as spent, so the next IsAction call returns true and clears the flag;
		// ThrowItem calls this when a thrown item ends.
		isAction = true;
	}

	// 主人公初期化
	public void FristFormat()
	{
		// Mode 1 makes the player controllable at once; each lookup below needs a GameObject of
		// exactly that name in the scene.
		Mode = 1;
		isAction = false;
		key = GameObject.Find ("KeyControllor").GetComponent<KeyControllor> ();
		gameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		mainCanvas = GameObject.Find ("MainCanvas").GetComponent<MainCanvasManager> ();
		itemManager = GameObject.Find ("Manager").GetComponent<ItemManager> ();
		miniMapSystem = GameObject.Find ("MiniMapSystem").GetComponent<MiniMapSystem> ();
		staySprite = new Sprite[4];
		// 待機画像をロード
		staySprite = Resources.LoadAll<Sprite> ("Image/Player/chara01_Stay");
		// ステータス初期化
		this.format ("少女", 100, 100, 5, 0, 0.95f, 0.05f, 0.01f,5);
	}

	//アクションフラグ
	public bool IsAction()
	{
		//状態異常
		if (isSleep) 
		{
			// Sleep and paralysis tick on every frame, whatever the Mode, and each one-second tick
			// spends a turn through TrueIsAction.
			Sleep ();
		}

		if (isParalysis) 
		{
			Paralysis ();
		}
			
		// Mode values: 0 frozen, 1 play, 2 item prompt, 3 menu, 4 item list, 5 item actions, 6
		// accessory prompt, 7 accessory swap, 8 status, 9 skills; any other value does nothing
		// here.
		switch (Mode)
		{
			
		case 0: 				// 停止
			StopMove ();
			break;

		case 1: 				// プレイ中
			Move ();	
			Assult ();
	        if (key.p ()) 
			{
				soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
				Mode = 3;
				mainCanvas.ShowMenu ();
			}
			break;

		case 2: 				// アイテム確認中
			// IsPickUpItem returns -1 while waiting, 0 for no and 1 for yes; either answer ends
			// the prompt and spends the turn that Check withheld when the player stepped onto the
			// item.
			int itemAnswer = IsPickUpItem ();
			if (itemAnswer == 0)
            {
				mainCanvas.FinishQuestion ();
				Mode = 1;
				isYes = true;
				isAction = true;
			}
			if (itemAnswer == 1)
			{
				mainCanvas.FinishQuestion ();
				itemManager.PickUp ();
				Mode = 1;
				isAction = true;
			}
			break;

		case 3: 				// メニュー表示中
			ChoiseMune ();
			break;
		case 4: 				// アイテム一覧表示中
			ChoiseItemMenu ();
			break;
		case 5: 				// アイテム選択中
			ChoiseItem ();
			break;
		case 6: 				// アクセサリ確認中
			int accessoryAnswer = IsPickUpAccessory ();
			if (accessoryAnswer == 0)
            {
				mainCanvas.FinishQuestion ();
				Mode = 1;
				isYes = true;
				isAction = true;
			}
			if (accessoryAnswer == 1)
			{
				// With a free slot the accessory is added. When the set is full, the first slot
				// holding the "Accessory(Not)" name is replaced instead. Only if no such slot
				// exists does Mode 7 open the swap chooser.
				if (Accessory.Count < MaxAccessory)
				{
					acceManager.PickUp ();
					Mode = 1;
					isAction = true;
				} 
				else 
				{
					for (int i = 0; i < Accessory.Count; i++)
					{
						if (Accessory [i] == "Accessory(Not)") {
							acceManager.PickUp (i);
							Mode = 1;
							isAction = true;
							break;
						}
					}

					// isAction is still false here only when the loop found no placeholder slot,
					// since the loop sets it on success.
					if (!isAction) {
						Mode = 7;
						mainCanvas.SetFristChoiesAccessory ();
					}
				}
				mainCanvas.FinishQuestion ();
			}
			break;

		case 7: 				// アクセサリ変更
			ChoiseAccessory ();
			break;
		case 8: 				// ステータス表示中
			ShowStatus ();
			break;
		case 9: 				// スキル使用中
			ChoiseSkill ();
			break;
		}

		// Poison is applied once per spent turn rather than per frame, and clearing isAction makes
		// the next call wait for a new action.
		if (isAction) 
		{
			if (isPoison) 
			{
				Poison ();
			}

			isAction = false;
			return true;
		} 
		else
		{
			return isAction;
		}
	}

	//行動
	private void Move()
	{
		bool move = false;

		//向きのみ変更入力
		if (key.shift () && key.aDown ()) {
			Direct = MD.Direction.LEFT;
			if (isConfusion) {
				Direct = Random.Range (0, 4);
			}
			GetComponent<Animator> ().SetInteger ("StayDirect", Direct);
		} else if (key.shift () && key.dDown ()) {
			Direct = MD.Direction.RIGHT;
			if (isConfusion) {
				Direct = Random.Range (0, 4);
			}
			GetComponent<Animator> ().SetInteger ("StayDirect", Direct);
		} else if (key.shift () && key.wDown ()) {
			Direct = MD.Direction.UP;
			if (isConfusion) {
				Direct = Random.Range (0, 4);
			}
			GetComponent<Animator> ().SetInteger ("StayDirect", Direct);
		} else if (key.shift () && key.sDown ()) {
			Direct = MD.Direction.DOWN;
			if (isConfusion) {
				Direct = Random.Range (0, 4);
			}
			GetComponent<Animator> ().SetInteger ("StayDirect", Direct);
		}

		//方向と移動入力
		if (!key.shift () && key.a () && canWalk) {
			Direct = MD.Direction.LEFT;
			if (isConfusion) {
				ConfusionDirect ();
			}
			if (Check (Direct)) {
				move = true;
			}
		} else if (!key.shift () && key.d () && canWalk) {
			Direct = MD.Direction.RIGHT;
			if (isConfusion) {
				ConfusionDirect ();
			}
			if (Check (Direct)) {
				move = true;
			}
		} else if (!key.shift () && key.w () && canWalk) {
			Direct = MD.Direction.UP;
			if (isConfusion) {
				ConfusionDirect ();
			}
			if (Check (Direct)) {
				move = true;
			}
		} else if (!key.shift () && key.s () && canWalk) {
			Direct = MD.Direction.DOWN;
			if (isConfusion) {
				ConfusionDirect ();
			}
			if (Check (Direct)) {
				move = true;
			}
		}

		//移動
		if (move) 
		{
			// Check has already moved Pos, so the logical position leads the sprite; the three
			// accessory effects run on every accepted step.
			StartCoroutine (SmoothMovement (Pos));
			GetComponent<Animator> ().SetInteger ("WalkDirect", Direct);
			acceManager.Effect ("Shoes02");
			acceManager.Effect ("Shoes05");
			acceManager.Effect ("Clothes01");
		}

		//入力なし
		if (key.aUp () || key.dUp () || key.wUp () || key.sUp ()) {
			// Releasing any direction key returns the animator to the idle pose facing Direct.
			StopMove ();
		}
	}

	//攻撃
	private void Assult()
	{
		if (key.o ()) 
		{
			// The weapon spawns at the player's cell and takes the prefab's name without Unity's
			// "(Clone)" suffix. Mode 0 then leaves only StopMove running until other code sets
			// Mode back.
			GameObject obj = Instantiate 
				(Weapon, new Vector3 (Pos.x, Pos.y, 0), Quaternion.identity) as GameObject;
			obj.name = Weapon.name;
			GameObject.Find ("Manager").GetComponent<WeaponManager> ().SetAttackValue (obj, Attack);
			Mode = 0;
			soundSE (Resources.Load ("Sound/SE/weapon") as AudioClip);
		}
	}

	//壁判定
	public bool Check(int direct) 
	{
		Vector2 vec = new Vector2 (0, 0);
		// Works on a copy of Pos, and the real position changes only after the target passes the
		// checks; example: Pos (4,7) moving UP tests (4,8).
		Vector2 pos = Pos;

		switch (direct) 
		{
		case MD.Direction.LEFT:
			{
				pos.x -= 1;
			}
			break;

		case MD.Direction.RIGHT:
			{
				pos.x += 1;
			}
			break;

		case MD.Direction.UP:
			{
				pos.y += 1;
			}
			break;

		case MD.Direction.DOWN:
			{
				pos.y -= 1;
			}
			break;
		}

		//Ray発射
		RaycastHit2D hit;
		// The ray starts at the target cell with a zero direction and only sees layers 13, 14 and
		// 15. Any hit blocks the move, and a hit tagged Wall also fires the Tool01 accessory
		// effect.
		int layerMask = 1 << 13 | 1 << 14 | 1 << 15;
		hit = Physics2D.Raycast (pos, vec, 1f, layerMask);

		if (hit.collider && hit.collider.tag != "Wall") 
		{

			return false;
		} 
		else if (hit.collider && hit.collider.tag == "Wall") 
		{
			acceManager.Effect ("Tool01");
			return false;
		}

		//移動フラグ
		if (!floorGenerator.IsItemOrAccessory (pos)) 
		{
			// A step onto an item or accessory cell does not spend the turn here; that is left to
			// the pick-up prompt's answer.
			isAction = true;
		}
		Pos = pos;
		// The new cell is recorded on the minimap as soon as the move is accepted.
		miniMapSystem.RecordLocus ();
		return true;
	}

	//アイテム処理
	private int IsPickUpItem()
	{
		// With a full bag no question is shown: Mode returns to play and -1 means no answer, so
		// the step onto the item spends no turn.
		if (Item.Count == MaxItem) 
		{
			Mode = 1;
			return -1;
		}

		// The question is shown again every frame while waiting; a and d move the cursor only when
		// the canvas accepts the change.
		mainCanvas.ShowQuestion ("アイテム拾う?");
		//YESを選択
		if (key.aDown () && mainCanvas.ClaimYes ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			isYes = true;
		}

		if (key.dDown () && mainCanvas.ClaimNo ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			isYes = false;
		}

		// Enter confirms whichever answer the cursor holds, while back always declines.
		if (key.enter () && isYes) 
		{
			soundSE (Resources.Load ("Sound/SE/decision") as AudioClip);
			return 1;
		} 

		if (key.enter () && !isYes) 
		{
			soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
			return 0;
		}

		if (key.back ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
			return 0;
		}

		//中断
		return -1;
	}

	//メニュー選択
	private void ChoiseMune()
	{
		if (key.wDown ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.UpCurrentMenu ();
		} 
		else if (key.sDown ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.DownCurrentMenu ();
		}

		if (key.enter ()) 
		{
			// Menu rows: 0 skills, which closes the menu if the canvas reports none; 1 items,
			// which closes it when the bag is empty; 2 status.
			switch (mainCanvas.GetCurrentContent ()) 
			{
			case 0://スキル

				if (mainCanvas.HasSkillMenu ()) 
				{
					Mode = 9;
					mainCanvas.ShowSkill ();
					soundSE (Resources.Load ("Sound/SE/decision") as AudioClip);
				} 
				else 
				{
					soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
					Mode = 1;
					mainCanvas.HideMenu ();
				}

				break;

			case 1://アイテム
				if (Item.Count == 0) 
				{
					soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
					Mode = 1;
					mainCanvas.HideMenu ();
				} 
				else 
				{
					soundSE (Resources.Load ("Sound/SE/decision") as AudioClip);
					mainCanvas.ShowItemMenu ();
					Mode = 4;
				}
				break;

			case 2://ステータス
				soundSE (Resources.Load ("Sound/SE/decision") as AudioClip);
				Mode = 8;
				mainCanvas.ShowStatus ();
				break;

			}
		}

		// Back closes the whole menu and returns to play.
		if (key.back ())
		{
			soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
			Mode = 1;
			mainCanvas.HideMenu ();
		}
	}

	//アイテムメニュー選択
	private void ChoiseItemMenu()
	{
		if (key.wDown ())
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.UpCurrentItemMenu ();
		} 
		else if (key.sDown ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.DownCurrentItemMenu ();
		}

		if (key.enter ())
		{
			soundSE (Resources.Load ("Sound/SE/decision") as AudioClip);
			// Enter opens the action chooser (Mode 5) for the highlighted item, and back returns
			// to the main menu (Mode 3).
			Mode = 5;
			mainCanvas.SetFristChoiesItem ();
		}

		if (key.back ())
        {
			soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
			Mode = 3;
			mainCanvas.HideItemMenu ();
		}
	}

	//所持品確認
	private void ChoiseItem()
	{
		if (key.wDown ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.UpCurrentItem ();
		} 
		else if (key.sDown ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.DownCurrentItem ();
		}

		if (key.enter ())
		{
			// Each branch reads Item and the canvas at the current index, so RemoveAt must stay
			// after the switch. Use, Put and Throw all remove the item and close both menus,
			// returning to play.
			Mode = 1;
			switch (mainCanvas.GetCurrentItemContent ()) 
			{
			case 0://Use
				soundSE (Resources.Load ("Sound/SE/decision") as AudioClip);
				logSystem.Enqueue (mainCanvas.GetCurrentItemName () + "をUse", "Log");
				itemManager.Use (mainCanvas.GetCurrentItem ());
				break;

			case 1://Put
				soundSE (Resources.Load ("Sound/SE/decision") as AudioClip);
				logSystem.Enqueue (mainCanvas.GetCurrentItemName () + "をPut", "Log");
				itemManager.PutItem (Item[mainCanvas.GetCurrentItem()]);
				break;

			case 2://Throwing
				soundSE (Resources.Load ("Sound/SE/player_throw") as AudioClip);
				logSystem.Enqueue (mainCanvas.GetCurrentItemName () + "をThrow", "Log");
				itemManager.Throw 
				(mainCanvas.GetItemSprite(mainCanvas.GetCurrentItem()), Item[mainCanvas.GetCurrentItem()]);
				break;
			}
			Item.RemoveAt(mainCanvas.GetCurrentItem());
			mainCanvas.RemoveItem ();
			mainCanvas.HideItemMenu ();
			mainCanvas.HideMenu ();
		}

		if (key.back ())
		{
			soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
			// Back returns to the item list without acting.
			Mode = 4;
			mainCanvas.ReturnItem ();
		}
	}

	//アクセサリ確認
	private int IsPickUpAccessory()
	{
		// Same answer codes as IsPickUpItem, but with no capacity check here; a full accessory set
		// is handled by the caller in Mode 6.
		mainCanvas.ShowQuestion ("アクセサリ拾う?");

		//YESを選択
		if (key.aDown () && mainCanvas.ClaimYes ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			isYes = true;
		} 
		else if (key.dDown () && mainCanvas.ClaimNo ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			isYes = false;
		}

		if (key.enter () && isYes) {
			soundSE (Resources.Load ("Sound/SE/decision") as AudioClip);
			return 1;
		} 

		if (key.enter () && !isYes) 
		{
			soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
			return 0;
		}

		if (key.back ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
			return 0;
		}

		//中断
		return -1;
	}

	//スキル選択
	private void ChoiseSkill ()
	{
		if (key.wDown ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.UpCurrentSkill ();
		} 
		else if (key.sDown ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.DownCurrentSkill ();
		}

		if (key.enter ())
		{
			soundSE (Resources.Load ("Sound/SE/decision") as AudioClip);
			// The highlighted skill takes effect and play resumes; this path does not set isAction
			// itself.
			Mode = 1;
			mainCanvas.EffectSkill ();
			mainCanvas.HideSkill ();
		}

		if (key.back ())
		{
			soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
			Mode = 3;
			mainCanvas.HideSkill ();
		}
	}

	//アクセサリ選択
	private void ChoiseAccessory()
	{
		if (key.aDown ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.LeftCurrentAccessory ();
		} 
		else if (key.dDown ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.RightCurrentAccessory ();
		}

		if (key.enter ()) 
		{
			soundSE (Resources.Load ("Sound/SE/decision") as AudioClip);
			// Enter swaps the new accessory into the highlighted slot, while back discards it via
			// ReturnAcessory; both return to play and spend a turn.
			acceManager.Exchange (mainCanvas.GetCurrentAccessory ());
			Mode = 1;
			isAction = true;
		}

		if (key.back ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
			mainCanvas.ReturnAcessory ();
			Mode = 1;
			isAction = true;
		}
	}

	//ステータス表示
	private void ShowStatus()
	{
		if (key.aDown ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.LeftCurrentStatus ();
		} 
		else if (key.dDown ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cursor") as AudioClip);
			mainCanvas.RightCurrentStatus ();
		}

		// Either key closes the status view back to the main menu, both with the cancel sound.
		if (key.back () || key.enter ()) 
		{
			soundSE (Resources.Load ("Sound/SE/cancel") as AudioClip);
			Mode = 3;
			mainCanvas.HideStatus ();
		}
	}

	//待機
	private void StopMove()
	{
		// A WalkDirect of -1 stops the walk animation, and StayDirect picks the idle facing.
		GetComponent<Animator> ().SetInteger ("WalkDirect", -1);
		GetComponent<Animator> ().SetInteger ("StayDirect", Direct);
	}

	//触れた場合
	private void OnTriggerEnter2D(Collider2D obj)
	{	
		//階段に到着
		switch (obj.tag) 
		{
		case "Finish":
			soundSE (Resources.Load ("Sound/SE/player_upstar") as AudioClip);
			gameManager.arrivalUpstar ();
			StopMove ();
			break;

		//アイテムならアイテム確認状態にする
		case "Item":
			// An item whose position equals the player's own is ignored; otherwise it is copied
			// into the item manager and Mode 2 starts the prompt.
			if (obj.gameObject.transform.position != transform.position) 
			{
				itemManager.Copy (obj.gameObject);
				Mode = 2;
				StopMove ();
			}
			break;

		//アクセサリならアクセサリ確認状態
		case "Shoes":
		case "Tool":
		case "Clothes":
		case "Flower":
		case "Hat":
			Debug.Log ("Accessory");
			// All five accessory tags open the accessory prompt, with no position check.
			acceManager.Copy (obj.gameObject);
			Mode = 6;
			StopMove ();
			break;

		case "Arms":
			break;
		}
	}

	//睡眠
	private void Sleep()
	{
		// Example: with sleepCount 3, three ticks of just over a second each call Recover(1). The
		// third tick clears sleep and sets Mode 1, and every tick spends a turn.
		time += Time.deltaTime;
		//1秒ごと
		if (time > 1) 
		{
			time = 0; 

			sleepCount--;
			Recover (1);

			if (sleepCount == 0)
			{
				logSystem.Enqueue ("眠りから覚めた", "Log");
				isSleep = false;
				Mode = 1;
				mainCanvasManager.RemoveCondition ("睡眠");
			}
			TrueIsAction ();
		}
	}

	//麻痺
	private void Paralysis()
	{
		time += Time.deltaTime;
		//1秒ごと
		if (time > 1) 
		{
			time = 0; 

			// Counts paralysis down once per tick and spends a turn each time; at 0 it lifts the
			// condition and restores Mode 1.
			paralysisCount--;

			if (paralysisCount == 0) 
			{
				logSystem.Enqueue ("感覚が戻った", "Log");
				isParalysis = false;
				Mode = 1;
				mainCanvasManager.RemoveCondition ("麻痺");
			}
			TrueIsAction ();
		}
	}

	//毒
	private void Poison()
	{
		// Example: with poisonCount 3, two turns deal 1–3 damage each (the int Random.Range
		// excludes 4), and the third turn cures without damage.
		poisonCount--;
		if (poisonCount == 0) 
		{
			logSystem.Enqueue ("毒 完治", "Log");
			isPoison = false;
			mainCanvasManager.RemoveCondition ("毒");
			return;
		}

		PeneDamage (Random.Range (1, 4));
	}


	//混乱中は向きがランダム
	private void ConfusionDirect()
	{
		// Each confused walk input uses one count and picks a random direction from 0 to 3.
		confusionCount--;
		Direct = Random.Range (0, 4);

		if (confusionCount == 0) 
		{
			logSystem.Enqueue ("混乱 完治", "Log");
			isConfusion = false;
			mainCanvasManager.RemoveCondition ("混乱");
		}
	}

	//プレイヤーがダメージを受けている間、移動を止める（向きは自由）
	protected void BeforeDamage()
	{
		// Mode 0 leaves only StopMove running in IsAction, so walking, attacking and menus are
		// blocked.
		Mode = 0;
	}

	//ダメージを喰らった後
	protected void AfterDamage()
	{
		//睡眠状態ならと終える
		if (isSleep) 
		{
			// Damage wakes a sleeping player at once, whatever sleepCount remains.
			logSystem.Enqueue ("目が覚めた", "Log");
			isSleep = false;
			Mode = 1;
			mainCanvasManager.RemoveCondition ("睡眠");
			return;
		}

		//麻痺はそのまま
		if (isParalysis) 
		{
			// Paralysis keeps the player frozen; every other case resumes play.
			Mode = 0;
			return;
		}

		//それ以外は行動可能
		Mode = 1;
	}
}
