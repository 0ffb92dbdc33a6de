/*
 * Drives the main game HUD and its pop-up menus: floor, HP, stress, condition, item and accessory
 * slots, plus the command menu, item sub-menu, four-page status screen and skill list. FristFormat
 * must run first, because it caches every UI object, looks up the other managers, and hides the
 * panels that Update and the menu methods toggle later. Outside code calls the Reflection* methods
 * to repaint HUD text from Player and GameManager values. It moves cursors by calling the
 * Up/Down/Left/Right methods, then reads the selection back through the GetCurrent* getters. Each
 * cursor is an index field plus either an orange-highlighted Text or a "Chose" marker object moved
 * onto the selected slot.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainCanvasManager : MonoBehaviour
{
    private GameManager gameManager;
	private ItemManager itemManager;
	private AcceManager acceManager;
    private LogSystem logSystem;
	private KeyControllor key;
	//フロア表示
	private GameObject floorCount;
    //体力表示
    private GameObject playerHp;
    //ストレス表示
    private GameObject stress;
    //アクセ表示
    public GameObject[] accessory;
    //状態異常表示
    private List<string> conditionStr;
    /// <summary>
    /// Label whose text cycles through conditionStr, the list of active condition names (kept free
    /// of duplicates by SetCondition), while conditionCount holds the index of the one on show.
    /// </summary>
    private GameObject condition;
    private int conditionCount;
    //アイテム表示
    public List<GameObject> item;
    //メニューチェンジ
    private int currentItem;
	/// <summary>
	/// Read for HP, stress, inventory size and capacity, and every status line, so it must be found
	/// before any Reflection call.
	/// </summary>
	private Player player;
	/// <summary>
	/// The command menu and item sub-menu each hold three entries, indexed by currentContent and
	/// currentItemContent. The entries are only filled in when the menu is shown.
	/// </summary>
	private GameObject mune;
	private GameObject[] muneContent;
	private GameObject itemMune;
	private GameObject[] itemMuneContent;
	private GameObject skill;
	/// <summary>
	/// One flag per skill slot, in the same order as skillContent and the Tool04–Tool07 mapping in
	/// EffectSkill.
	/// </summary>
	private bool[] hasSkill;
	private GameObject[] skillContent;
	private int currentSkill;
	private int currentContent;
	private int currentItemContent;
    private int currentAccessory;
	private GameObject status;
	/// <summary>
	/// Status page index, from 0 to 3, as laid out in ReflectionStatusPage.
	/// </summary>
	private int currentStatusPage;
	private GameObject MapCamera;
	/// <summary>
	/// Question text saved by ShowQuestion so that ClaimYes and ClaimNo can pass the same sentence
	/// back to the log system.
	/// </summary>
	private string questionText;
	private bool isQuestion;
	private GameObject option;

	/// <summary>
	/// Exposes the array itself, so outside code can switch single skills on by index, and a new
	/// array can replace it.
	/// </summary>
	public	bool[]		HasSkill
	{
		get{ return hasSkill;	}
		set{ hasSkill = value;	}
	}
		//初期化処理
	public void FristFormat()
    {
        // GameObject.Find only finds active objects, so each panel is looked up first and then
        // deactivated. Reversing that order would leave the field null.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        itemManager = GameObject.Find("Manager").GetComponent<ItemManager>();
		acceManager = GameObject.Find("Manager").GetComponent<AcceManager>();
        logSystem = GameObject.Find("MainCanvas/LogSystem").GetComponent<LogSystem>();
		key = GameObject.Find("KeyControllor").GetComponent<KeyControllor>();
		option = GameObject.Find("MainCanvas/Option");
		option.gameObject.SetActive(false);
        floorCount = GameObject.Find("FloorCount");
        playerHp = GameObject.Find("PlayerHp");
        stress = GameObject.Find("Stress");
        player = GameObject.Find("Player").GetComponent<Player>();
        mune = GameObject.Find("MainCanvas/Menu");
        mune.gameObject.SetActive(false);
        itemMune = GameObject.Find("MainCanvas/ItemMenu");
        itemMune.gameObject.SetActive(false);
        condition = GameObject.Find("MainCanvas/Condition");
        conditionCount = 0;
        conditionStr = new List<string>();
		item = new List<GameObject>();
		// The menu entry arrays are only sized here. Their elements stay null until ShowMenu or
		// ShowItemMenu runs, so HideMenu and the Up/Down methods depend on those having run first.
		muneContent = new GameObject[3];
		currentContent = 0;
		itemMuneContent = new GameObject[3];
		currentItemContent = 0;
        accessory = new GameObject[5];
		accessory[0] = GameObject.Find("Accessory01");
        accessory[1] = GameObject.Find("Accessory02");
        accessory[2] = GameObject.Find("Accessory03");
        accessory[3] = GameObject.Find("Accessory04");
        accessory[4] = GameObject.Find("Accessory05");
        // The three starting item slots come from the scene in display order. Later, RemoveItem
        // and DestroyLastItem change this list and its layout.
        item.Add(GameObject.Find("MainCanvas/ItemSet/Item01(Not)"));
        item.Add(GameObject.Find("MainCanvas/ItemSet/Item02(Not)"));
        item.Add(GameObject.Find("MainCanvas/ItemSet/Item03(Not)"));
        status = GameObject.Find("MainCanvas/Status");
        status.gameObject.SetActive(false);
		skillContent = new GameObject[4];
		skillContent[0] = GameObject.Find("MainCanvas/SkillList/Skill01");
		skillContent[1] = GameObject.Find("MainCanvas/SkillList/Skill02");
		skillContent[2] = GameObject.Find("MainCanvas/SkillList/Skill03");
        skillContent[3] = GameObject.Find("MainCanvas/SkillList/Skill04");
        skill = GameObject.Find("MainCanvas/SkillList");
		skill.gameObject.SetActive(false);
		
		// No skills are owned at start, so HasSkillMenu reports false until flags are set through
		// HasSkill.
		hasSkill = new bool[4];
		currentSkill = 0;
		currentStatusPage = 0;
		currentItem = 0;
		currentAccessory = 0;
		isQuestion = false;

		MapCamera = GameObject.Find ("Player/MapCamera");
    }
	// Update is called once per frame
	void Update () {
		//Mapの表示処理
		if (key.zDown())
		{
			// Depends on FristFormat having cached key, MapCamera, option and player before the
			// first frame.
			SwitchMapCameraEnabled ();
		}

		if(key.qDown())
		{
			SwitchOptionEnabled ();
		}
		if (key.EscDown())
		{
			// Escape only writes a mode value on the player. What mode 1 does is decided outside
			// this class.
			player.Mode = 1;
		}
	}

	void	SwitchOptionEnabled()
	{
		// Plays the cancel sound each time, whether the panel opens or closes.
		GameObject.Find ("SE").GetComponent<AudioSource> ().PlayOneShot (Resources.Load ("Sound/SE/cancel") as AudioClip);
		option.gameObject.SetActive	(!option.activeSelf);
	}
	void	SwitchMapCameraEnabled()
	{
		// Reads the current enabled state and writes back its opposite, so the map view flips with
		// each press.
		bool	cameraEnable	=	MapCamera.GetComponent<Camera> ().enabled;

		cameraEnable = !cameraEnable;

		MapCamera.GetComponent<Camera> ().enabled = cameraEnable;
	}

    //リフレクション処理
    //フロア処理
    public void ReflectionFloorCount() {
        // Appends "F" to the floor number, so floor 3 reads "3F".
        floorCount.GetComponent<Text>().text = gameManager.GetFloorCount() + "F";
    }
    //特殊エリア処理
    public void ReflectionSpecialFloor() {
        floorCount.GetComponent<Text>().text = "???";
    }
    //体力表示
    public void ReflectionPlayerHp() {
        //残りHP/最大HP
        playerHp.GetComponent<Text>().text = "HP " + player.Hp +"/" + player.MaxHp;
        // Hpの割合により色が変化
        if (player.Hp >= player.MaxHp * 0.7) {
            // Green at 70% or more of max, red at 30% or less, white in between. With MaxHp 100:
            // Hp 70 is green, Hp 30 is red, Hp 50 is white.
            playerHp.GetComponent<Text>().color = new Color32(9, 255, 0, 255);
        }
        else if (player.Hp <= player.MaxHp * 0.3) {
            playerHp.GetComponent<Text>().color = new Color32(255, 0, 0, 255);
        }
        else {
            playerHp.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
        }
    }
    //ストレス表示
    public void ReflectionStress() {
        stress.GetComponent<Text>().text = player.Stress.ToString();
        // ストレスの値により色が変化
        if (player.Stress >= 70) {
            // Stress of 70 or more turns the number blue. Anything lower is white.
            stress.GetComponent<Text>().color = new Color32(0, 0, 255, 255);
        } else {
            stress.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
        }
    }
    //現在状態異常処理()
    public void ReflectionCondition() {
        // Steps to the next condition and wraps to 0 after the last. With three conditions the
        // index runs 0→1→2→0. With one, it stays at 0. conditionStr needs at least one entry here,
        // since the text is read from it by index.
        if (conditionCount + 1 >= conditionStr.Count) {
            conditionCount = 0;
        } else {
            conditionCount++;
        }
        condition.GetComponent<Text>().text = conditionStr[conditionCount];
    }
    //平常化
    public void SetNormalCondition() {
        // Only changes the label text. It leaves conditionStr and the Animator flag as they are.
        condition.GetComponent<Text>().text = "正常";
    }
    //状態異常を追加
    public void SetCondition(string type) {
        // A name that is already in the list is ignored, so each condition appears once and the
        // Animator flag is set only on a real addition.
        for (int i = 0; i < conditionStr.Count; i++) {
            if (type == conditionStr[i]) {
                return;
            }
        }
        conditionStr.Add(type);
        condition.GetComponent<Animator>().SetBool("IsAbnormal",true);
    }
    //状態異常を治す
    public void RemoveCondition(string type) {
        // Removes only the first match. An unknown name does nothing, apart from the empty check
        // below.
        for (int i = 0; i < conditionStr.Count; i++) {
            if (type == conditionStr[i]) {
                conditionStr.RemoveAt(i);
                Debug.Log(conditionStr.Count);
                break;
            }
        }
        // The abnormal animation stops only when the last condition is gone.
        if (conditionStr.Count == 0) {
            condition.GetComponent<Animator>().SetBool("IsAbnormal", false);
        }
    }
    //質問を表示させる
    public void ShowQuestion(string sentence) {
	// Only one question can be open at a time. Further calls are dropped until FinishQuestion
	// clears the flag.
	if (isQuestion) 
	{
		return;
	}
	isQuestion = true;
	questionText = sentence;
        // Adds the question to the log with "yes" shown in orange and "no" after it, tagged
        // "Question" so that LogSystem handles it as a question.
        logSystem.Enqueue( sentence + " <color=orange>はい</color>" + " いいえ","Question");
    }
    public void FinishQuestion() {
	isQuestion = false;
        logSystem.FinishQuestion();
    }
	//Yes or No
	public bool ClaimYes()
	{
		// Both claim methods send the saved sentence and the chosen answer to LogSystem, and its
		// bool result is returned unchanged.
		return logSystem.ChangeQuestion(questionText,true);
	}
	public bool ClaimNo()
	{
		return logSystem.ChangeQuestion(questionText,false);
	}
    //アイテム表示
    public void ReflectionItem(GameObject itemObject, int ListNumber)
	{
		//アイテムを配置
		item[ListNumber].GetComponent<Image> ().sprite = itemObject.GetComponent<SpriteRenderer> ().sprite;
		//アイテムにコンポーネントを付与
		itemManager.AddComponent (item[ListNumber],itemObject.name);


		//アルファ値を変更
		Color temp = item[ListNumber].GetComponent<Image> ().color;
		// Raises the slot image's alpha so it shows the item's sprite. itemManager has already
		// attached the components matching the item's name.
		temp.a = 255;
		item[ListNumber].GetComponent<Image> ().color = temp;
	}
    //アクセ表示
    public void ReflectionAccessory(GameObject acceObject, int ListNumber) {
        accessory[ListNumber].GetComponent<Image>().sprite = acceObject.GetComponent<SpriteRenderer>().sprite;
        Debug.Log("accessory[ListNumber].name:" + accessory[ListNumber].name);
        // Adds the accessory's components to the slot, named after the source object.
        // EffectAccessory later looks these components up on the same slot.
        acceManager.AddComponent(accessory[ListNumber],acceObject.name);

        //アルファ値を変更
        Color temp = accessory[ListNumber].GetComponent<Image>().color;
        temp.a = 255;
        accessory[ListNumber].GetComponent<Image>().color = temp;
		// Hides the accessory cursor once an accessory has been placed in a slot.
		ReturnAcessory ();


    }
    //メニュー
    public void ShowMenu()
    {
		// The menu is activated before the Find calls because Find skips inactive objects. The
		// entries are looked up again on every open.
		mune.gameObject.SetActive (true);
		muneContent [0] = GameObject.Find ("MainCanvas/Menu/Skill");
		muneContent [1] = GameObject.Find ("MainCanvas/Menu/Item");
		muneContent [2] = GameObject.Find ("MainCanvas/Menu/Status");
    }
    /// <summary>
    /// Puts the orange highlight back on the first entry before hiding, so the next open starts at
    /// the top.
    /// </summary>
    public void HideMenu()
    {
		//アクセスできないようにする
		muneContent[currentContent].GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		currentContent = 0;
		muneContent[currentContent].GetComponent<Text>().color = new Color32(255, 58, 0, 255);
		mune.gameObject.SetActive(false);
    }
    //メニュー選択
    public void UpCurrentMenu()
    {
		// The cursor is clamped to entries 0–2. Each move whitens the old entry before
		// highlighting the new one, so only one entry is orange.
		if(currentContent == 0)return;
		muneContent[currentContent].GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		currentContent--;
		muneContent[currentContent].GetComponent<Text>().color = new Color32(255, 58, 0, 255);
    }
    public void DownCurrentMenu()
    {
		if(currentContent == 2)return;
		muneContent[currentContent].GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		currentContent++;
		muneContent[currentContent].GetComponent<Text>().color = new Color32(255, 58, 0, 255);
    }
	public int GetCurrentContent()
	{
		return currentContent;
	}
	//アイテムメニュー選択
	public void UpCurrentItemMenu()
	{
		// Same clamped 0–2 highlight logic as the main menu, for the item actions in the order
		// ShowItemMenu lists them.
		if(currentItemContent == 0)return;
		itemMuneContent[currentItemContent].GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		currentItemContent--;
		itemMuneContent[currentItemContent].GetComponent<Text>().color = new Color32(255, 58, 0, 255);
	}
	public void DownCurrentItemMenu()
	{
		if(currentItemContent == 2)return;
		itemMuneContent[currentItemContent].GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		currentItemContent++;
		itemMuneContent[currentItemContent].GetComponent<Text>().color = new Color32(255, 58, 0, 255);
	}
    //アイテムメニュー    
    public void ShowItemMenu()
    {
		// As with ShowMenu, it is activated first so that Find can reach the child entries.
		itemMune.gameObject.SetActive(true);
		itemMuneContent[0] = GameObject.Find("MainCanvas/ItemMenu/Use");
		itemMuneContent[1] = GameObject.Find("MainCanvas/ItemMenu/Put");
		itemMuneContent[2] = GameObject.Find("MainCanvas/ItemMenu/Throw");
    }
    public void HideItemMenu()
    {
		// Resets the highlight to the first action before hiding, so each open starts on it.
		itemMuneContent[currentItemContent].GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		currentItemContent = 0;
		itemMuneContent[currentItemContent].GetComponent<Text>().color = new Color32(255, 58, 0, 255);
		itemMune.gameObject.SetActive(false);
    }
	public int GetCurrentItemContent()
	{
		return currentItemContent;
	}
	//アイテム選択時の範囲
	public void SetFristChoiesItem()
	{
		// Places the marker on the first slot by copying that slot's local position. The marker
		// and slots are assumed to share a parent.
		currentItem = 0;
		GameObject.Find ("MainCanvas/ItemSet/Chose").gameObject.SetActive (true);
		GameObject.Find ("MainCanvas/ItemSet/Chose").transform.localPosition = item [currentItem].transform.localPosition;
	}
	public void ReturnItem()
	{
		GameObject.Find ("MainCanvas/ItemSet/Chose").gameObject.SetActive (false);
	}
	public void UpCurrentItem()
	{
		// The item cursor moves by copying the target slot's local position onto the "Chose"
		// marker.
		if (currentItem == 0)return;
		currentItem--;
		GameObject.Find ("MainCanvas/ItemSet/Chose").transform.localPosition = item [currentItem].transform.localPosition;
	}
	public void DownCurrentItem()
	{
		//アイテムの数まで or IE(not)にカーソルを移動しない
		if(currentItem == player.Item.Count -1)return;
		if (item[currentItem + 1].name == "Item(Not)") return;
		currentItem++;
		GameObject.Find ("MainCanvas/ItemSet/Chose").transform.localPosition = item [currentItem].transform.localPosition;

	}
	//カーソルの当たっているアイテム名を取得
	public string GetCurrentItemName()
	{
		// The item name comes from the components that ItemManager attached to the selected slot.
		return itemManager.GetItemName (item [currentItem]);
	}
	//カーソルの当たっているアイテムオブジェクトを取得
	public GameObject GetCurrentItemObj()
	{
            return item [currentItem];
        }

        public int GetCurrentItem() {
            return currentItem;
        }
        public void SetCurrentItem(int num) {
            currentItem = num;
        }

	public void RemoveItem()
	{
		// Moves each slot after the cursor up into its predecessor's position, from the bottom up
		// so that no position is overwritten before it is copied. For example, with three slots
		// and currentItem 0, slot 2 takes slot 1's spot and slot 1 takes slot 0's.
		for (int i = item.Count-1; i > currentItem; i--)
		{
			item [i].transform.localPosition = item [i - 1].transform.localPosition;
		}
		Destroy (item[currentItem]);
		item.RemoveAt (currentItem);
		GameObject loadItem = (GameObject)Resources.Load("GUI/Item");
		// A fresh empty slot is built from the "GUI/Item" prefab so the slot count stays the same
		// after the removal.
		GameObject emptyItem = (GameObject)Instantiate(loadItem, new Vector3(0,-item.Count*60,0),Quaternion.identity);
		emptyItem.name = "Item(Not)";
		item.Add (emptyItem);
		emptyItem.transform.SetParent (GameObject.Find ("MainCanvas/ItemSet").transform);
		Debug.Log ("ItemNum:" + item.Count );
		// Position and scale are set again after SetParent because SetParent keeps world values.
		// With three slots the new one lands at y = -120, the bottom row.
		item [item.Count - 1].transform.localPosition = new Vector3 (0, -(item.Count - 1) * 60, 0);
		item [item.Count - 1].transform.localScale = new Vector3 (1, 1, 1);
		ReturnItem ();

	}
	public void DestroyLastItem()
	{
		// If the cursor is on the slot being removed, it first steps back one so it stays within
		// the list.
		if (currentItem == item.Count - 1)
		{
			currentItem--;
		}

		Destroy (item [item.Count - 1]);
		item.RemoveAt (item.Count - 1);
		// The player's last item is dropped only when the inventory is full, then capacity shrinks
		// by one. This keeps player.MaxItem in step with the slot count.
		if (player.Item.Count == player.MaxItem)
		{
			player.Item.RemoveAt (player.Item.Count - 1);
		}
		player.MaxItem--;
	}

	public Sprite GetItemSprite(int itemNumber)
	{
		// Returns the sprite now shown in the slot at that index.
		return item [itemNumber].GetComponent<Image> ().sprite;
	}
	//アクセサリ選択時の範囲
	public void SetFristChoiesAccessory()
	{
		currentAccessory = 0;
		GameObject.Find ("MainCanvas/AccessorySet/Chose").gameObject.SetActive (true);
		// Starts the accessory cursor on the first of the five slots cached in FristFormat.
		GameObject.Find ("MainCanvas/AccessorySet/Chose").transform.localPosition = accessory [currentAccessory].transform.localPosition;
	}
	public void ReturnAcessory()
	{
		GameObject.Find ("MainCanvas/AccessorySet/Chose").gameObject.SetActive (false);
	}
	public void LeftCurrentAccessory()
	{
		if (currentAccessory == 0)return;
		currentAccessory--;
		GameObject.Find ("MainCanvas/AccessorySet/Chose").transform.localPosition = accessory [currentAccessory].transform.localPosition;
	}
	public void RightCurrentAccessory()
	{
		//アクセサリの数まで
		if(currentAccessory == player.MaxAccessory -1)return;
		currentAccessory++;
		GameObject.Find ("MainCanvas/AccessorySet/Chose").transform.localPosition = accessory [currentAccessory].transform.localPosition;

	}
    public void EffectAccessory(int number,string acceName) {
        // Finds the accessory's effect component by its name. Shoes effects take no argument, the
        // others receive the slot index, and unknown names do nothing.
        switch (acceName) {
        case "Shoes02":
            accessory[number].GetComponent<Shoes02>().Effect();
            break;
        case "Shoes03":
            accessory[number].GetComponent<Shoes03>().Effect();
            break;
        case "Shoes05":
            accessory[number].GetComponent<Shoes05>().Effect();
            break;
        case "Clothes01":
            accessory[number].GetComponent<Clothes01>().Effect(number);
            break;
        case "Clothes02":
            accessory[number].GetComponent<Clothes02>().Effect(number);
            break;
        case "Tool01":
            accessory[number].GetComponent<Tool01>().Effect(number);
            break;

        case "Tool04":
            accessory[number].GetComponent<Tool04>().Effect(number);
            break;
        case "Tool05":
            accessory[number].GetComponent<Tool05>().Effect(number);
            break;
        case "Tool06":
            accessory[number].GetComponent<Tool06>().Effect(number);
            break;
        case "Tool07":
            accessory[number].GetComponent<Tool07>().Effect(number);
            break;
        default:
            break;

        }
    }

	public int GetCurrentAccessory()
	{
		return currentAccessory;
	}
	//ステータスの表示
	public void ShowStatus()
	{
		// Every page's text is rebuilt each time the screen opens, while the page shown follows
		// currentStatusPage, which HideStatus resets to 0.
		status.gameObject.SetActive (true);
		ReflectionStatus ();
	}
	public void HideStatus()
	{
		currentStatusPage = 0;
		ReflectionStatusPage ();
		status.gameObject.SetActive (false);
	}
	private void ReflectionStatus()
	{
		Text statusSentence01 = status.transform.FindChild ("StatusSentence01").GetComponent<Text>();
		Text statusSentence02 = status.transform.FindChild ("StatusSentence02").GetComponent<Text>();
		Text itemSentence		= status.transform.FindChild ("ItemSentence").GetComponent<Text>();
		Text acceSentence		= status.transform.FindChild ("AcceSentence").GetComponent<Text>();
		Text pageName		= status.transform.FindChild ("PageName").GetComponent<Text>();
		Text pageNum		= status.transform.FindChild ("PageNum").GetComponent<Text>();
		Text expSentence		= status.transform.FindChild ("ExpSentence").GetComponent<Text>();
        Text conditionSentence = status.transform.FindChild("ConditionSentence").GetComponent<Text>();

        pageName.text = "ステータス";
		pageNum.text = "1/4";
        // Experience to the next level is the PlayerExperienceSystem target minus current
        // experience.
        expSentence.text = "現在の経験値:" + player.Experience +"\n次のLevelUpまで:" + (GameObject.Find("System").GetComponent<PlayerExperienceSystem>().GetNextExp() - player.Experience);
        // Rates are stored as fractions and shown as whole percentages, truncated: a Dexterity of
        // 0.855 shows as 85%.
        statusSentence01.text = "名前:" + player.MyName + "\n体力:" + player.Hp + "/"+ player.MaxHp + "\n攻撃力:" + player.Attack + "\n防御力:" + player.Defense + "\n命中率:" +(int)(player.Dexterity*100)+"%" +"\n回避率:" + (int)(player.Evasion*100) + "%" +"\nクリティカル率:" + (int)(player.Critical*100) + "%" + "\nクリティカル量:"+ player.CriticalDamage +"倍";
		statusSentence02.text = "Level:"+player.Level +"\n投擲距離:" + player.ThrowPower+ "\n運:" + player.Luck + "\n所持金:" + player.Money + "\nストレス:" + player.Stress +"/100" ;
		itemSentence.text = "";
        // One line per item slot, empty slots included, using ItemManager's name and description.
        for (int i = 0; i < item.Count; i++)
        {
            itemSentence.text += itemManager.GetItemName(item[i]) + ":" + itemManager.GetDescription(item[i]) + "\n";
        }
        acceSentence.text = "";
        for (int i = 0; i < accessory.Length; i++) {
            acceSentence.text += acceManager.GetAcceName(accessory[i]) + ":" + acceManager.GetDescription(accessory[i]) + "\n";
        }
        conditionSentence.text = "" ;
        //状態異常を追記

        if (conditionStr.Count == 0) {
            conditionSentence.text = "良好";
        } else {
            for (int i = 0; i < conditionStr.Count; i++) {
                conditionSentence.text = conditionSentence.text + conditionStr[i] + " : ";
                switch (conditionStr[i]) {

                    case "睡眠":
                    conditionSentence.text += "数ターン眠る\n";
                    break;
                    
                    case "麻痺":
                    conditionSentence.text += "数ターン痺れて動けない\n";
                    break;
                    
                    case "毒":
                    conditionSentence.text += "数ターンダメージを受ける\n";
                    break;
                    
                    case "混乱":
                    conditionSentence.text += "数ターン意図した方向に進めない\n";
                    break;
                    
                    case "恐怖":
                    conditionSentence.text += "ストレスが通常の2倍たまる\n";
                    break;
                    
                    case "無欲":
                    conditionSentence.text += "貰えるお金が半減\n";
                    break;
                    
                    case "遺失":
                    conditionSentence.text += "フロア間でアイテムを落とす\n";
                    break;
                    
                    case "貧弱":
                    conditionSentence.text += "攻撃が弱くなる\n";
                    break;
                    
                    case "修行":
                    conditionSentence.text += "貰える経験値が半減\n";
                    break;
                }
            }
        }
		// Shows the stats text and hides the other pages' text, so the first page is visible.
		statusSentence01.enabled = true;
		statusSentence02.enabled = true;
		itemSentence.enabled = false;
        acceSentence.enabled = false;
        conditionSentence.enabled = false;
	}
	//ステータスページの処理
	public void LeftCurrentStatus()
	{
		// Pages run from 0 to 3. Changing page only toggles which prebuilt Text components are
		// enabled.
		if (currentStatusPage == 0)return;
		currentStatusPage--;
		ReflectionStatusPage ();
	}
	public void RightCurrentStatus()
	{
		if (currentStatusPage == 3)return;
		currentStatusPage++;
		ReflectionStatusPage ();
	}
	private void ReflectionStatusPage()
	{
		Text statusSentence01 = status.transform.FindChild ("StatusSentence01").GetComponent<Text>();
		Text statusSentence02 = status.transform.FindChild ("StatusSentence02").GetComponent<Text>();
		Text itemSentence = status.transform.FindChild ("ItemSentence").GetComponent<Text>();
        Text acceSentence = status.transform.FindChild("AcceSentence").GetComponent<Text>();
        Text pageName = status.transform.FindChild ("PageName").GetComponent<Text>();
        Text pageNum = status.transform.FindChild ("PageNum").GetComponent<Text>();
        Text conditionSentence = status.transform.FindChild("ConditionSentence").GetComponent<Text>();
        // Each case enables exactly one page's text (two for the stats page) and sets the title
        // and "n/4" counter.
        switch (currentStatusPage) {

		case 0:
			pageName.text = "ステータス";
			pageNum.text = "1/4";
			statusSentence01.enabled = true;
			statusSentence02.enabled = true;
			itemSentence.enabled = false;
            acceSentence.enabled = false;
            conditionSentence.enabled = false;
            break;
		case 1:
			pageName.text = "アイテム";
			pageNum.text = "2/4";
			statusSentence01.enabled = false;
			statusSentence02.enabled = false;
			itemSentence.enabled =true;
            acceSentence.enabled = false;
            conditionSentence.enabled = false;
            break;
        case 2:
            pageName.text = "アクセサリ";
            pageNum.text = "3/4";
            statusSentence01.enabled = false;
            statusSentence02.enabled = false;
            itemSentence.enabled = false;
            acceSentence.enabled = true;
            conditionSentence.enabled = false;
			break;
        case 3:
                pageName.text = "体調";
                pageNum.text = "4/4";
                statusSentence01.enabled = false;
                statusSentence02.enabled = false;
                itemSentence.enabled = false;
                acceSentence.enabled = false;
                conditionSentence.enabled = true;
                break;
        }
	
	}

	//スキルメニュー
	//発動スキル一覧
	public void ShowSkill()
	{
		skill.gameObject.SetActive (true);
		//表示
		for (int i = 0; i < skillContent.Length; i++) 
		{
			// Shows only the owned skills, in fixed slot order.
			skillContent [i].gameObject.SetActive (hasSkill [i]);
		}
		//カーソルの位置を決める手前
		for (int i = 0; i < skillContent.Length; i++) 
		{
			// Places the cursor on the first owned skill. If none is owned, currentSkill keeps its
			// old value and nothing is highlighted.
			if (hasSkill [i]) {
				currentSkill = i;
				skillContent [currentSkill].GetComponent<Text> ().color = new Color32 (255, 58, 0, 255);
				break;
			}
		}
	}
		
	public void HideSkill()
	{
		//発動できないようにする
		skillContent[currentSkill].GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		currentSkill = 0;
		skill.gameObject.SetActive(false);
	}
	public void UpCurrentSkill()
	{
		// Moves to the nearest owned skill above and skips unowned slots. If there is none,
		// nothing changes.
		for (int i = currentSkill-1; i >= 0 ; i--) 
		{
			if (hasSkill [i]) {
				skillContent [currentSkill].GetComponent<Text> ().color = new Color32 (255, 255, 255, 255);
				currentSkill = i;
				skillContent [currentSkill].GetComponent<Text> ().color = new Color32 (255, 58, 0, 255);
				break;
			}
		}
	}
	public void DownCurrentSkill()
	{
		// Moves to the nearest owned skill below. With flags {true, false, true, false} and the
		// cursor at 0, one press goes to 2.
		for (int i = currentSkill+1; i < skillContent.Length ; i++) 
		{
			if (hasSkill [i]) {
				skillContent [currentSkill].GetComponent<Text> ().color = new Color32 (255, 255, 255, 255);
				currentSkill = i;
				skillContent [currentSkill].GetComponent<Text> ().color = new Color32 (255, 58, 0, 255);
				break;
			}
		}

	}
	//スキルの効果を発動する
	public void EffectSkill()
	{
		// Skill slots 0–3 map to the accessory effects Tool04–Tool07. The command menu is then
		// closed and reset.
		switch (currentSkill) 
		{
		case 0:
			acceManager.Effect("Tool04");
			break;
		case 1:
			acceManager.Effect("Tool05");
			break;
		case 2:
			acceManager.Effect("Tool06");
			break;
		case 3:
			acceManager.Effect("Tool07");
			break;
		default:
			break;
		
		}
		HideMenu ();
	}
	//スキルが一つ以上あるとき
	public bool HasSkillMenu()
	{
		// True as soon as any skill flag is set, so callers can check before opening the skill
		// list.
		for (int i = 0; i < hasSkill.Length; i++) 
		{
			if (hasSkill [i]) {
				return true;
			}
		}
		return false;
	}
}
