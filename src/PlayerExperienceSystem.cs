/*
 * Tracks experience thresholds for the Player and applies level-ups. AddExp scales a gain by
 * accessories and training, adds it to the player, and loops, so one large gain can raise several
 * levels. Each level calls LevelUp for stat gains and then SetNextExp for the next threshold.
 * FristFormat must run before AddExp, because it computes the first threshold from player.Level.
 */
using UnityEngine;

public class PlayerExperienceSystem : MonoBehaviour {

	//管理システム
	private MainCanvasManager mainCanvasManager;
	private AcceManager acceManager;
	private LogSystem logSystem;

	//前の階でのレベルの経験値限界
	private int beforeExp;
	//次レベルになるために必要な経験値＠
	private int nextExp;
	//必要経験値の差分
	private int plusExp;
	//プレイヤー
	private Player player;

	//現在の経験値基準
	public int GetNextExp()
	{
		return nextExp;
	}

	//初期化
	public void FristFormat()
	{
		logSystem = GameObject.Find ("MainCanvas/LogSystem").GetComponent<LogSystem> ();
		mainCanvasManager = GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>();
		acceManager = GameObject.Find("Manager").GetComponent<AcceManager>();
		player = GameObject.Find ("Player").GetComponent<Player>();
		beforeExp = 0;
		nextExp = 0;
		plusExp = 10;
		SetNextExp ();
	}

	//経験値を追加
	public void AddExp(int exp)
	{
		//アクセサリの効果
		int count = acceManager.HasAccessoryNumber ("Clothes05");
		// Each Clothes05 adds 0.1 to the rate; example: 25 exp with two of them gives (int)(25 ×
		// 1.2) = 30, or 15 while training.
		float addrate = 1.0f;
		for (int i = 0; i < count; i++) 
		{
			addrate += 0.1f;
		}
		int gainedExp = (int)(exp * addrate);
		//トレーニング中は動作を鈍らせるので経験値を得る量を半分にする
		if (player.IsTraining) 
		{
			gainedExp = (int)(exp * addrate * 0.5);
		}

		//経験値を追加
		player.Experience += gainedExp;

		// nextExp is cumulative, so a gain past several thresholds levels up repeatedly in this
		// loop.
		while (player.Experience >= nextExp) 
		{
			player.Level++;
			logSystem.Enqueue ("<color=lime>レベルアップ!</color> "+"Lv."+(player.Level-1)+" → Lv."+player.Level, "Log");
			GameObject.Find ("SE").GetComponent<AudioSource>().PlayOneShot 
			(Resources.Load ("Sound/SE/player_levelUp") as AudioClip);

			LevelUp ();
			SetNextExp ();
			mainCanvasManager.ReflectionPlayerHp ();
		}
	}

	//レベル限界値の更新
	private void SetNextExp()
	{
		//前のレベルアップ幅→今回のレベルアップ幅
		float beforePlusExp = plusExp * 1.2f;

		//一段階大きいレベル基準値
		float addLevelPlusExp = player.Level * 21;

		//現在のレベルと一つ先のレベルアップ幅の平均
		beforeExp = nextExp;
		// The new step is the average of the previous step grown by 20% and Level × 21, truncated.
		// Example: plusExp 10 at Level 1 gives (12 + 21) / 2 = 16, so nextExp is 16. At Level 2 it
		// gives (19.2 + 42) / 2 = 30, so nextExp is 46.
		plusExp = (int)((beforePlusExp + addLevelPlusExp) / 2);

		//次のレベルアップ
		nextExp += plusExp;
	}

	//レベルアップ
	private void LevelUp()
	{		
		//10レベルまでは平均する
		if (player.Level >= 0 && player.Level < 10)
		{
			// Level was already raised, so the bracket uses the new level.
			StatusUp (2, 2, 2, 2, 0, 0, 0);
		}

		//得意レベルになるまでは搦手に弱い
		else if (player.Level >= 10 && player.Level < 20)
		{
			StatusUp (3, 3, 2, 1, 0, 0, 0.01f);
		}

		//素早いレベルになるまでは搦手にさらに弱い
		else if (player.Level >= 20 && player.Level < 30)
		{
			StatusUp (4, 4, 2, 1, 0, 0, 0.01f);
		}
		//得意な技能を伸ばす
		else if (player.Level % 2 == 0) 
		{
			StatusUp (0, 0, 1, 0, 0, 0.01f, 0.01f);
		} 
		else 
		{
			StatusUp (0, 0, 0, 1, 0.01f, 0, 0.01f);
		}
	}

	//ステータスアップ
	private void StatusUp(int hp,int maxHp,int attack,int defense,float dexterity,float evasion,float critical)
	{
		player.Hp += hp;
		player.MaxHp += maxHp;
		player.Attack += attack;
		player.Defense += defense;
		//確立は大きくしない
		if (player.Dexterity + dexterity >= 1) 
		{
			// Each rate is capped at 1.0; example: Critical 0.995 plus 0.01 becomes exactly 1.0.
			player.Dexterity = 1.0f;
		} 

		else 
		{
			player.Dexterity += dexterity;
		}

		//確立は大きくしない
		if (player.Evasion + evasion >= 1) 
		{
			player.Evasion = 1.0f;
		} 

		else
		{
			player.Evasion += evasion;
		}

		//確立は大きくしない
		if (player.Critical + critical >= 1) 
		{
			player.Critical = 1.0f;
		}

		else
		{
			player.Critical += critical;
		}
	}

}
