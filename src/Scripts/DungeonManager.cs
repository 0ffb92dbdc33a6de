/*
 * Keeps running totals of money, damage and warps plus elapsed play time, all zeroed in Start;
 * other scripts add through the Add methods and read through the getters.
 */
using UnityEngine;
using UnityEngine.UI;

public class DungeonManager : MonoBehaviour {

	private int TotalMoney;
	private int TotalDamage;
	private int TotalWrap;
	private float time;
	private int minute;

	// Use this for initialization
	void Start () {
		TotalMoney = 0;
		TotalDamage = 0;
		TotalWrap = 0;
		time = 0;
		minute = 0;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		// Time holds seconds within the current minute: at 60 it restarts at 0 and minute
		// advances, so GetSecond returns 0 to 59.
		if (time >= 60) {
			time = 0;
			minute++;
		}
	}

	public void AddTotalMoney(int addMoney) {
		TotalMoney += addMoney;
	}

	public void AddDamage(int addDamage){
		TotalDamage += addDamage;
	}

	public void AddWarp() {
		TotalWrap++;
	}

	public int GetTotalMoney(){
		return TotalMoney;
	}

	public int GetTotalDamage(){
		return TotalDamage;
	}

	public int GetTotalWarp (){
		return TotalWrap;
	}

	public int GetSecond (){
		return (int)time;
	}

	public int GetMinute (){
		return minute;
	}

}
