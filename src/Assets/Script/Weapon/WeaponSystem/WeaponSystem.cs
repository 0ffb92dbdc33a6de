/*
 * Base for weapon objects: Delete destroys the weapon and, when no enemy was touched, returns
 * control to the player. Damage rolls a hit from Dexterity, then a critical from Critical. The
 * fields are never assigned here, so a subclass must set them first.
 */
using UnityEngine;

public abstract class WeaponSystem : MonoBehaviour {

	protected EnemyManager enemyManager;

	protected LogSystem logSystem;

	protected Player player;

	protected bool isTouchedEnemy;

	protected int attackValue;

	public void finish() {
		GetComponent<Animator>().SetInteger("Direct", -1);
	}

	public void SetDirect() {
		GetComponent<Animator>().SetInteger("Direct", player.Direct);
	}

	public void contactEnemy() {
		Destroy(this.gameObject);
	}

	public void noContactEnemy() {
		player.Mode = 1;
		player.TrueIsAction();
		Destroy(this.gameObject);
	}

	public void Delete() {
		if(isTouchedEnemy) {
			contactEnemy();
		} else {
			noContactEnemy();
		}
	}

	protected void Damage(GameObject enemy, int value) {

		if(player.Dexterity > 1.0f) {
			player.Dexterity = 1.0f;
		}

		//器用度から攻撃を外す確率を求める
		int r = (int)(100.0f - player.Dexterity * 100.0f);
		
		if(r < 0 || Random.Range(0, 100) < r) {
			logSystem.Enqueue("攻撃<color=red>失敗</color>", "Log");
			GameObject.Find("GameManager").GetComponent<GameManager>().FalsePlayerTurn();
			player.Mode = 1;
			return;
		}

		r = (int)(player.Critical * 100);
		if(Random.Range(0, 100) < r ) {
			logSystem.Enqueue("<color=aqua>急所を狙った!</color>", "Log");
			enemyManager.Damage(enemy, (int)(value * player.CriticalDamage));
			return;
		}

		enemyManager.Damage(enemy, value);
	}
}
