/*
 * Holds the player's stats and status conditions and applies the game events that change them:
 * incoming damage, stress, money gain, healing, luck rolls and smooth movement to a target
 * position. format must run before anything else, because it finds the scene managers by
 * GameObject name and sets every starting value that the other methods read. A normal hit goes
 * through an evasion roll, then defense, then a possible Clothes02 cancel, and only then lowers
 * hp, adds to the dungeon's damage total and raises stress. Status conditions are kept as bool
 * flags, some with counters, and each change is mirrored on the main canvas by its label.
 * Accessory counts from AcceManager scale money and healing, and matching Hat accessories block
 * conditions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;//Listの宣言に必要
using UnityEngine.UI;

/// <summary>
/// Must sit on a GameObject that also has an Animator and a Rigidbody2D, since Damage, PeneDamage
/// and SmoothMovement fetch those with GetComponent on every call.
/// </summary>
public class HeroSystem : MonoBehaviour {

    //HSが使用するクラス
    private DungeonManager dungeonManager;
    /// <summary>
    /// These manager references stay null until format runs, so calling Damage, Recover or any
    /// condition method earlier throws a NullReferenceException.
    /// </summary>
    protected MainCanvasManager mainCanvasManager;
    protected AcceManager acceManager;
    protected FloorGenerator floorGenerator;
    protected LogSystem logSystem;

    /***************プレイヤーのステータスを保持するための変数***************/
    private string myName;  //名前
    private int hp;     //HP
    private int maxHp;    //最大HP

    private int attack; //攻撃力
    private int defense;   //防御力
    private float dexterity;//器用度
    private float evasion;   //回避率
    private float critical;  //クリティカル率 0~1
    /// <summary>
    /// Multiplier, not a rate; format starts it at 1.1.
    /// </summary>
    private float criticalDamage; //クリティカル攻撃力倍率

    //精神力
    private int sanity;
    //座標
    private Vector3 pos;
    //装備しているもの
    private List<string> accessory;  //アクセサリーリスト
    //道具
    private List<string> item;
    //最大アイテム所持数
    private int maxItem;
    //最大アクセサリー所持数
    private int maxAccessory;
    //経験値
    private int experience;
    //レベル
    private int level;
    //状態
    private int condition;
    //運
    private int luck;
    /// <summary>
    /// Upper bound for IsLucky, used both as the range of the roll and as the point where success
    /// is certain; format sets it to 100.
    /// </summary>
    private int maxLuck;//運の上限

    //スローの威力
    private int throwPower;

    //向き
    private int direct;

    //所持金
    private int money;

    //状態異常
    private bool abnormal;

    //武器
    private GameObject weapon;

    //プレイヤーのストレス
    private int stress;

    //行動可能かどうか
    protected bool canWalk;

    protected bool isAction;

    //睡眠
    protected int sleepCount;
    /// <summary>
    /// BecomeAbnormalState clears paralysis when it sets sleep and clears sleep when it sets
    /// paralysis, so that method never leaves both set.
    /// </summary>
    protected bool isSleep;
    //麻痺
    protected int paralysisCount;
    protected bool isParalysis;
    //毒
    protected int poisonCount;
    protected bool isPoison;
    //混乱
    public int confusionCount;
    /// <summary>
    /// These flags are public fields, so other scripts can change them directly, skipping the
    /// canvas update that the condition methods do.
    /// </summary>
    public bool isConfusion;
    //恐怖
    public bool isFear;
    //無欲状態
    public bool isUnselfish;
    //喪失状態
    public bool isLoss;
    //貧弱状態
    public bool isPoor;
    //修行状態
    public bool isTraining;


    /// <summary>
    /// Reset to 0 whenever sleep or paralysis is applied; no other value is assigned in this class.
    /// </summary>
    private int mode;

    //パラメータ設定
    public void format(string name, int hp, int maxHp, int attack, int defense, float dexterity, float evasion, float critical, int luckNum)
    {
        // GameObject.Find matches by exact name or path and ignores inactive objects, so each of
        // these objects must exist and be active when format is called.
        dungeonManager = GameObject.Find("DungeonManager").GetComponent<DungeonManager>();
        mainCanvasManager = GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>();
        logSystem = GameObject.Find("MainCanvas/LogSystem").GetComponent<LogSystem>();
        floorGenerator = GameObject.Find("GameManager").GetComponent<FloorGenerator>();
        acceManager = GameObject.Find("Manager").GetComponent<AcceManager>();

        MyName = name;

        this.hp = hp;
        MaxHp = maxHp;


        Attack = attack;
        Defense = defense;
        Dexterity = dexterity;
        Evasion = evasion;
        Critical = critical;
        CriticalDamage = 1.1f;

        Sanity = 100;

        Experience = 0;

        Level = 1;

        this.Condition = 1;

        Luck = luckNum;
        MaxLuck = 100;

        throwPower = 1;

        //向きの初期化
        direct = MD.Direction.DOWN;

        stress = 0;

        Pos = new Vector3();

        // Capacities are only stored here; both lists start empty.
        maxAccessory = 5;
        maxItem = 3;

        Accessory = new List<string>();
        item = new List<string>();
        money = 300;

        abnormal = false;
        canWalk = true;

        // Resources.Load returns the prefab asset itself, not a scene instance, so the rename
        // applies to that loaded asset and Weapon refers to the asset.
        GameObject instance = (GameObject)Resources.Load("Weapon/weapon01");
        instance.name = "Weapon01";
        Weapon = instance;
    }

    // 名前のプロパティ
    public string MyName
    {
        set { this.myName = value; }
        get { return this.myName; }
    }

    // HPのプロパティ
    public int Hp
    {
        set { this.hp = value; }
        get { return this.hp; }
    }

    // 最大HPのプロパティ
    public int MaxHp
    {
        set { this.maxHp = value; }
        get { return this.maxHp; }
    }

    // 攻撃力のプロパティ
    public int Attack
    {
        set { this.attack = value; }
        get { return this.attack; }
    }

    // 防御力のプロパティ
    public int Defense
    {
        set { this.defense = value; }
        get { return this.defense; }
    }

    // 器用度のプロパティ
    public float Dexterity
    {
        set { this.dexterity = value; }
        get { return this.dexterity; }
    }

    // 回避率のプロパティ
    public float Evasion
    {
        set { this.evasion = value; }
        get { return this.evasion; }
    }

    // クリティカル率のプロパティ
    public float Critical
    {
        set { this.critical = value; }
        get { return this.critical; }
    }

    // クリティカル力のプロパティ
    public float CriticalDamage
    {
        set { this.criticalDamage = value; }
        get { return this.criticalDamage; }
    }

    //精神力のプロパティ
    public int Sanity
    {
        set { this.sanity = value; }
        get { return this.sanity; }
    }

    //座標のプロパティ
    public Vector3 Pos
    {
        set { this.pos = value; }
        get { return this.pos; }
    }

    //アクセサリーのプロパティ
    public List<string> Accessory
    {
        // Returns the list itself, so callers that add or remove entries change the player's
        // equipment directly.
        set { this.accessory = value; }
        get { return this.accessory; }
    }

    //最大アクセサリー所持数プロパティ
    public int MaxAccessory
    {
        set { this.maxAccessory = value; }
        get { return this.maxAccessory; }
    }

    //アイテムのプロパティ
    public List<string> Item
    {
        // Also hands out the live list; edits by callers change the carried items.
        set { this.item = value; }
        get { return this.item; }
    }

    //最大アイテム所持数プロパティ
    public int MaxItem
    {
        set { this.maxItem = value; }
        get { return this.maxItem; }
    }

    //経験値のプロパティ
    public int Experience
    {
        set { this.experience = value; }
        get { return this.experience; }
    }

    //レベルのプロパティ
    public int Level
    {
        set { this.level = value; }
        get { return this.level; }
    }

    //状態のプロパティ
    public int Condition
    {
        set { this.condition = value; }
        get { return this.condition; }
    }

    public int Luck
    {
        get
        {
            return luck;
        }

        set
        {
            luck = value;
        }
    }

    public int MaxLuck
    {
        get
        {
            return maxLuck;
        }

        set
        {
            maxLuck = value;
        }
    }

    //スローの威力のプロパティ
    public int ThrowPower
    {
        set { this.throwPower = value; }
        get { return this.throwPower; }
    }

    //向きのプロパティ
    public int Direct
    {
        set { this.direct = value; }
        get { return this.direct; }
    }

    //所持金のプロパティ
    public int Money
    {
        set { this.money = value; }
        get { return this.money; }
    }

    public bool Abnormal
    {
        set { this.abnormal = value; }
        get { return abnormal; }
    }

    //武器のプロパティ
    public GameObject Weapon
    {
        set { this.weapon = value; }
        get { return this.weapon; }
    }

    //プレイヤーのストレスのプロパティ
    public int Stress
    {
        set { this.stress = value; }
        get { return this.stress; }
    }

    public int Mode
    {
        set { this.mode = value; }
        get { return this.mode; }
    }

    /// <summary>
    /// Read-only view; sleep changes only through the condition methods or from subclasses.
    /// </summary>
    public bool IsSleep
    {
        get
        {
            return isSleep;
        }
    }

    public bool IsConfusion
    {
        get
        {
            return isConfusion;
        }
    }

    public bool IsUnselfish
    {
        get
        {
            return isUnselfish;
        }
    }

    public bool IsFear
    {
        get
        {
            return isFear;
        }
    }

    public bool IsPoor
    {
        get
        {
            return isPoor;
        }
    }

    public bool IsLoss
    {
        get
        {
            return isLoss;
        }
    }

    public bool IsTraining
    {
        get
        {
            return isTraining;
        }
    }

    //プレイヤーがダメージを受ける処理
    public void Damage(int value)
    {
        //回避率を計算
        int eva = (int)(evasion * 100);

        // Evasion is a 0 to 1 fraction turned into a truncated whole percentage: 0.255 gives eva
        // 25, and Random.Range(0, 100) returns 0 to 99, so 25 of 100 rolls dodge. At 1.0 or more
        // every hit is dodged with no roll.
        if(eva >= 100)
        {
            logSystem.Enqueue("<color=lime>回避</color>成功", "Log");
            return;
        }else
        {
            if(Random.Range(0, 100) < eva)
            {
                logSystem.Enqueue("<color=lime>回避</color>成功", "Log");
                return;
            }
        }

        // With anchor (0.5, 0.5) each coordinate is 0.5 * size - 0.5 * size = 0, so the damage
        // popup is placed at the centre of MainCanvas.
        Vector2 anchoredposition = new Vector3(0.5f, 0.5f);
        RectTransform rectTransform = GameObject.Find("MainCanvas").GetComponent<RectTransform>();
        Vector2 pos = new Vector2(anchoredposition.x * rectTransform.sizeDelta.x - rectTransform.sizeDelta.x * 0.5f,
                                      anchoredposition.y * rectTransform.sizeDelta.y - rectTransform.sizeDelta.y * 0.5f);

        //ダメージを計算
        int damage = value - defense;

        //ダメージ0以下なら
        if(damage <= 0)
        {
            // Defense absorbs the whole hit, for example value 5 against defense 8; a 0 popup
            // still appears, but hp, stress and the dungeon total are left unchanged.
            damage = 0;
            GameObject instance = (GameObject)Instantiate(Resources.Load("GUI/Damage"), anchoredposition, Quaternion.identity);
            instance.GetComponent<ShowDamage>().SetDamage(damage);
            instance.transform.SetParent(GameObject.Find("MainCanvas").transform);
            instance.GetComponent<RectTransform>().anchoredPosition = pos;
            return;
        }else
        {
            //ダメージが0より多いなら
            if(acceManager.HasAccessory("Clothes02"))
            {
                // An equipped Clothes02 cancels the hit entirely; whatever it does is up to
                // AcceManager, and there is no popup, hp loss, stress or animation.
                acceManager.Effect("Clothes02");
                return;
            }
            else
            {


                GameObject instance = (GameObject)Instantiate(Resources.Load("GUI/Damage"), anchoredposition, Quaternion.identity);
                instance.GetComponent<ShowDamage>().SetDamage(damage);
                instance.transform.SetParent(GameObject.Find("MainCanvas").transform);
                instance.GetComponent<RectTransform>().anchoredPosition = pos;

                // The dungeon total gets only the hp actually lost: with hp 7 and damage 10,
                // AddDamage receives 7 and hp is clamped to 0 rather than going negative.
                if (hp - damage <= 0)
                {
                    dungeonManager.AddDamage(hp);
                    logSystem.Enqueue("<color=red>体力が尽きた...</color>", "Log");
                    hp = 0;
                }
                else
                {
                    dungeonManager.AddDamage(damage);
                    hp = hp - damage;
                }

                //ステータスコントロールに送る
                mainCanvasManager.ReflectionPlayerHp();
                // Each hit that lowers hp adds one stress, which becomes two while fear is set.
                UpStress(1);
                GetComponent<Animator>().SetTrigger("Damage");
            }
            return;
            
        }

    }

    /// <summary>
    /// Same path as Damage but with no evasion roll and no defense, so value is the final damage;
    /// Clothes02 still cancels it. The popup here is made after hp changes, while Damage makes it
    /// before.
    /// </summary>
    public void PeneDamage(int value)
    {
        if (acceManager.HasAccessory("Clothes02"))
        {
            acceManager.Effect("Clothes02");
            return;
        }
        else
        {
            int damage = value;

            if (hp - damage <= 0)
            {
                dungeonManager.AddDamage(hp);
                logSystem.Enqueue("<color=red>体力が尽きた...</color>", "Log");
                hp = 0;
            }
            else
            {
                dungeonManager.AddDamage(damage);
                hp = hp - damage;
            }

            //ステータスコントロールに送る
            mainCanvasManager.ReflectionPlayerHp();
            UpStress(1);
            GetComponent<Animator>().SetTrigger("Damage");

            Vector2 anchoredposition = new Vector3(0.5f, 0.5f);
            RectTransform rectTransform = GameObject.Find("MainCanvas").GetComponent<RectTransform>();
            Vector2 pos = new Vector2(anchoredposition.x * rectTransform.sizeDelta.x - rectTransform.sizeDelta.x * 0.5f,
                                          anchoredposition.y * rectTransform.sizeDelta.y - rectTransform.sizeDelta.y * 0.5f);
            GameObject instance = (GameObject)Instantiate(Resources.Load("GUI/Damage"), anchoredposition, Quaternion.identity);
            instance.GetComponent<ShowDamage>().SetDamage(damage);
            instance.transform.SetParent(GameObject.Find("MainCanvas").transform);
            instance.GetComponent<RectTransform>().anchoredPosition = pos;

        }
    }

    //プレイヤーがストレスを受ける処理
    public void UpStress(int value)
    {
        // Fear doubles the increase: stress 95 with value 3 gives 95 + 6, which passes 100, so
        // stress is capped at 100.
        if(isFear)
        {
            if(Stress + value * 2 >= 100)
            {
                Stress = 100;
            }
            else
            {
                Stress = Stress + value * 2;
            }

            //ステータスコントロールに送る
            mainCanvasManager.ReflectionStress();
            return;
        }

        // The 100 cap holds on both paths, and each path refreshes the canvas, so the early return
        // under fear still updates the display.
        if (Stress + value >= 100)
        {
            Stress = 100;
        }
        else
        {
            Stress = Stress + value;
        }

        //ステータスコントロールに送る
        mainCanvasManager.ReflectionStress();
    }

    //プレイヤーのストレスが減る処理
    public void DownStress(int value)
    {
        // The log shows what was actually removed: stress 4 with value 10 logs 4 and sets 0,
        // otherwise value is logged.
        if (Stress - value <= 0)
        {
            logSystem.Enqueue("ストレスが<color=lime>" + Stress + "</color>緩和", "Log");
            Stress = 0;
        }
        else
        {
            Stress = Stress - value;
            logSystem.Enqueue("ストレスが<color=lime>" + value + "</color>緩和", "Log");
        }

        //ステータスコントロールに送る
        mainCanvasManager.ReflectionStress();
    }

    //お金が増える処理
    public void AddMoney(int value)
    {
        // The drop sound plays before any calculation, even when value is 0.
        soundSE((AudioClip)Resources.Load("Sound/SE/moneyDrop"));
        // Each equipped Shoes04 adds 10 percent: two give multi 1.2, so 50 gold becomes (int)(50 *
        // 1.2) = 60.
        int shoesCount = acceManager.HasAccessoryNumber("Shoes04");
        float multi = 1.0f;
        for(int i = 0;i < shoesCount; i++)
        {
            multi += 0.1f;
        }

        // Unselfishness halves the gain after the shoe bonus and then truncates: 15 gold with no
        // shoes gives 7. The same figure is added to the dungeon's running total so the two stay
        // in step.
        if(isUnselfish)
        {
            Money += (int)(value * multi * 0.5);
            dungeonManager.AddTotalMoney((int)(value * multi * 0.5));
        }
        else
        {
            Money += (int)(value * multi);
            dungeonManager.AddTotalMoney((int)(value * multi));
        }
    }

    //Hpが回復する処理
    public void Recover(int value)
    {
        // Returns early at full hp, so nothing is logged and the canvas is not refreshed.
        if (hp == MaxHp)
        {
            return;
        }

        // Each Clothes03 adds 20 percent before truncation: one gives multi 1.2, so value 10 heals
        // 12.
        int clothesCount = acceManager.HasAccessoryNumber("Clothes03");
        float multi = 1.0f;
        for (int i = 0; i < clothesCount; i++)
        {
            multi += 0.2f;
        }

        int heal = (int)(value * multi);

        //回復後のHPがMaxHPを超えるならMaxHPまで、超えなければ回復量に応じてHPを回復
        if (hp + heal >= MaxHp)
        {
            // Logs the hp actually restored, not the boosted amount: hp 45 of 50 with heal 12 logs
            // 5.
            logSystem.Enqueue("<color=lime>" + (MaxHp - hp) + "</color>の回復", "Log");
            hp = MaxHp;
        }
        else
        {
            hp = hp + heal;
            logSystem.Enqueue("<color=lime>" + heal + "</color>の回復", "Log");
        }

        //ステータスコントロールに送る
        mainCanvasManager.ReflectionPlayerHp();
    }

    //プレイヤーの状態異常を判定し処理する
    public void BecomeAbnormalState(string type, int count)
    {
        // Each known type is first blocked by its matching Hat accessory, and that return also
        // skips the sound and canvas update. Sleep, paralysis and poison overwrite their counter
        // even when already active, while the other conditions return early if already set. A type
        // that matches no case still plays the sound and is passed to SetCondition.
        switch (type)
        {
            case "睡眠":
                if (acceManager.HasAccessory("Hat02"))
                {
                    return;
                }
                sleepCount = count;
                // Sleep and paralysis replace each other, and both reset Mode to 0.
                isSleep = true;
                isParalysis = false;
                Mode = 0;
                break;
            case "麻痺":
                if (acceManager.HasAccessory("Hat01"))
                {
                    return;
                }
                paralysisCount = count;
                isSleep = false;
                isParalysis = true;
                Mode = 0;
                break;
            case "毒":
                if (acceManager.HasAccessory("Hat03"))
                {
                    return;
                }
                poisonCount = count;
                isPoison = true;
                break;
            case "混乱":
                if (acceManager.HasAccessory("Hat04"))
                {
                    return;
                }
                // An active confusion keeps its remaining count instead of being refreshed, unlike
                // sleep, paralysis and poison.
                if(isConfusion == true)
                {
                    return;
                }
                confusionCount = count;
                isConfusion = true;
                break;
            case "恐怖":
                if (acceManager.HasAccessory("Hat05"))
                {
                    return;
                }
                if(isFear)
                {
                    return;
                }
                // Fear has no counter here; it stays until one of the remove methods clears it,
                // and while set it doubles stress gains in UpStress.
                isFear = true;
                break;
            case "無欲":
                if (acceManager.HasAccessory("Hat06"))
                {
                    return;
                }
                if(isUnselfish)
                {
                    return;
                }
                // While set, AddMoney halves every gain.
                isUnselfish = true;
                break;
            case "遺失":
                if (acceManager.HasAccessory("Hat08"))
                {
                    return;
                }
                if(isLoss)
                {
                    return;
                }
                isLoss = true;
                break;
            case "貧弱":
                if (acceManager.HasAccessory("Hat07"))
                {
                    return;
                }
                if(isPoor)
                {
                    return;
                }
                isPoor = true;
                break;
            case "修行":
                if (acceManager.HasAccessory("Hat09"))
                {
                    return;
                }
                if(isTraining)
                {
                    return;
                }
                isTraining = true;
                break;
        }

        soundSE((AudioClip)Resources.Load("Sound/SE/player_abNormal"));
        mainCanvasManager.SetCondition(type);
    }

    //プレイヤーの状態異常をすべて消滅させる処理
    public void RemoveAllAbnormalState()
    {
        // isChange makes the recovery message appear once, and only if at least one condition was
        // actually cleared.
        bool isChange = false;
        // Each flag is removed from the canvas under the same label BecomeAbnormalState used to
        // set it. Only the flags are cleared; sleepCount and the other counters keep their values.
        if (isParalysis)
        {
            isChange = true;
            isParalysis = false;
            mainCanvasManager.RemoveCondition("麻痺");
        }

        if (isSleep)
        {
            isChange = true;
            isSleep = false;
            mainCanvasManager.RemoveCondition("睡眠");
        }

        if(isPoison)
        {
            isChange = true;
            isPoison = false;
            mainCanvasManager.RemoveCondition("毒");
        }

        if(isConfusion)
        {
            isChange = true;
            isConfusion = false;
            mainCanvasManager.RemoveCondition("混乱");
        }

        if(isFear)
        {
            isChange = true;
            isFear = false;
            mainCanvasManager.RemoveCondition("恐怖");
        }

        if(isUnselfish)
        {
            isChange = true;
            isUnselfish = false;
            mainCanvasManager.RemoveCondition("無欲");
        }

        if(isLoss)
        {
            isChange = true;
            isLoss = false;
            mainCanvasManager.RemoveCondition("遺失");
        }

        if(isPoor)
        {
            isChange = true;
            isPoor = false;
            mainCanvasManager.RemoveCondition("貧弱");
        }

        if(isTraining)
        {
            isChange = true;
            isTraining = false;
            mainCanvasManager.RemoveCondition("修行");
        }

        if(isChange)
        {
            logSystem.Enqueue("状態が<color=lime>回復</color>", "Log");
        }
    }

    //プレイヤーの状態異常を正常に戻す処理
    public void RemoveAbnormalState(string type)
    {
        // Clears a single condition and its canvas label. Nothing happens if it is not active or
        // the type is unknown, and unlike RemoveAllAbnormalState no log line is written.
        switch (type)
        {
            case "睡眠":
                if(!isSleep)
                {
                    return;
                }
                isSleep = false;
                mainCanvasManager.RemoveCondition(type);
                break;
            case "麻痺":
                if(!isParalysis)
                {
                    return;
                }
                isParalysis = false;
                mainCanvasManager.RemoveCondition(type);
                break;
            case "毒":
                if(!isPoison)
                {
                    return;
                }
                isPoison = false;
                mainCanvasManager.RemoveCondition(type);
                break;
            case "混乱":
                if(!isConfusion)
                {
                    return;
                }
                isConfusion = false;
                mainCanvasManager.RemoveCondition(type);
                break;
            case "恐怖":
                if(!isFear)
                {
                    return;
                }
                isFear = false;
                mainCanvasManager.RemoveCondition(type);
                break;
            case "無欲":
                if(!isUnselfish)
                {
                    return;
                }
                isUnselfish = false;
                mainCanvasManager.RemoveCondition(type);
                break;
            case "遺失":
                if(!isLoss)
                {
                    return;
                }
                isLoss = false;
                mainCanvasManager.RemoveCondition(type);
                break;
            case "貧弱":
                if(!isPoor)
                {
                    return;
                }
                isPoor = false;
                mainCanvasManager.RemoveCondition(type);
                break;
            case "修行":
                if(!isTraining)
                {
                    return;
                }
                isTraining = false;
                mainCanvasManager.RemoveCondition(type);
                break;

        }
    }


    protected void soundSE(AudioClip clip)
    {
        // Finds the SE object by name on each call and plays the clip with PlayOneShot, so
        // overlapping effects do not cut each other off.
        GameObject.Find("SE").GetComponent<AudioSource>().PlayOneShot(clip);
    }

    public bool IsLucky()
    {
        // Luck at or above maxLuck always succeeds without a roll.
        if(luck >= maxLuck)
        {
            return true;
        }
        // The integer Random.Range excludes its upper bound, so num runs from 0 to maxLuck - 1,
        // and the <= test gives luck + 1 winning values: luck 30 with maxLuck 100 succeeds on 31
        // of 100 rolls.
        int num = Random.Range(0, maxLuck);

        if(num <= luck)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    // 動けない時間
    public IEnumerator SmoothMovement(Vector3 end)
    {
        // canWalk stays false for the whole slide, so when this runs as a coroutine no new move
        // can start until the loop ends.
        canWalk = false;
        Rigidbody2D rb2D = GetComponent<Rigidbody2D>();

        // Moves at most 10 * Time.deltaTime units per frame, about 10 units per second.
        var inverseMoveTime = 10f;

        var sqrRemainingDistance = (transform.position - end).sqrMagnitude;
        // Distance is measured from transform.position while each step starts from rb2D.position;
        // MoveTowards lands exactly on end at the last step, which lets the squared distance fall
        // to within float.Epsilon.
        while (sqrRemainingDistance > float.Epsilon)
        {
            // 移動先をなめらかに計算
            var newPosition = Vector3.MoveTowards(rb2D.position, end, inverseMoveTime * Time.deltaTime);
            // Rigidbody2D を使って移動
            rb2D.MovePosition(newPosition);
            sqrRemainingDistance = (transform.position - end).sqrMagnitude;
            // Waits one frame so MovePosition can take effect before the distance is checked
            // again.
            yield return null;
        }
        canWalk = true;
    }

}
