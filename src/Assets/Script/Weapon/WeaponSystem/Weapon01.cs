/*
 * Weapon hit that faces the player's direction when it starts. When it touches an enemy it deals
 * attackValue damage and removes itself. If the player is poor, it instead deals a small random
 * penalty damage. Touching a wall also removes it.
 */
using UnityEngine;

public class Weapon01 : WeaponSystem {

	// Use this for initialization
	void Start () {

		logSystem =  GameObject.Find("MainCanvas/LogSystem").GetComponent<LogSystem>();
		enemyManager = GameObject.Find("Manager").GetComponent<EnemyManager>();
		player = GameObject.Find("Player").GetComponent<Player>();

		isTouchedEnemy = false;

		SetDirect();
		// Only UP and RIGHT flip the object; other directions keep its default facing.
		switch(player.Direct) {
		case MD.Direction.UP:
			this.transform.Rotate(180, 0, 0);
			break;
		case MD.Direction.RIGHT:
			this.transform.Rotate(0, 180, 0);
			break;
		}

	}

	/*
	 * 攻撃力をセットする
	 */
	public void SetAttackValue(int value) {
		attackValue = value;
	}

	void OnTriggerEnter2D(Collider2D obj) {
		//当たったのが敵なら
		if(obj.tag == "Enemy") {
			isTouchedEnemy = true;

			//プレイヤーが攻撃不調
			if(player.IsPoor) {
				// Random.Range on ints excludes the upper bound, so the damage is 0 to 4.
				enemyManager.PeneDamage(obj.gameObject, 0 + Random.Range(0, 5));
				Delete();
				return;
			}

			Damage(obj.gameObject, attackValue);

			Delete();

		} else if(obj.tag == "Wall") {
			Delete();
		}
	}
}
