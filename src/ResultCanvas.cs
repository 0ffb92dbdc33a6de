/*
 * Shows the end-of-run result screen. ShowGameOver and ShowGameClear each set a coloured title,
 * call SetData to fill the stats text from scene objects found by name, and only then enable the
 * Canvas. This order means the panel first appears already filled in. SetData reads the floor
 * count, player level, play time, damage taken, money and warp totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultCanvas : MonoBehaviour 
{
	private Text text;
	private Text resultText;

	public void ShowGameOver()
	{
		resultText = GameObject.Find ("ResultCanvas/BackGround/TitleText").GetComponent<Text>();
		resultText.text = "<color=red>Game Over</color>";
		SetData ();
		// Enabling the Canvas after SetData keeps the panel hidden until its text is written.
		GetComponent<Canvas> ().enabled = true;
	}

	public void ShowGameClear()
	{
		resultText = GameObject.Find ("ResultCanvas/BackGround/TitleText").GetComponent<Text>();
		resultText.text = "<color=lime>Game Clear</color>";
		SetData ();
		GetComponent<Canvas> ().enabled = true;
	}

	//各種システムからリザルトデータを取得
	private void SetData()
	{
		DungeonManager dungeonManager = GameObject.Find ("DungeonManager").GetComponent<DungeonManager>();
		GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		Player player = GameObject.Find ("Player").GetComponent<Player>();
		text = GameObject.Find ("ResultCanvas/BackGround/Text").GetComponent<Text>();
		int tempMinute = dungeonManager.GetMinute ();
		// Minutes are split into hours and leftover minutes, e.g. 125 becomes 2 hours and 5
		// minutes; seconds come straight from GetSecond.
		int hour = tempMinute / 60;
		tempMinute %= 60;
		text.text =
			"最終階 : "+gameManager.FloorCount+
			"\nLevel : "+player.Level+
			"\nプレイ時間 : "+hour+"時間"+tempMinute+"分"+dungeonManager.GetSecond()+"秒"+
			"\n総被ダメージ量 : "+dungeonManager.GetTotalDamage()+
			"\n拾ったお金 : "+dungeonManager.GetTotalMoney()+
			"\n総ワープ回数 : "+dungeonManager.GetTotalWarp()+
			"\n";

	}
}
