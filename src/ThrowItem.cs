/*
 * Moves a thrown item from the player's cell toward a point ThrowPower cells ahead in the facing
 * direction, freezing the player with Mode 0 while it flies. The flight ends when the item reaches
 * that point, hits a wall or hits an enemy. On an enemy hit, items named Item19, Item20 or Item21
 * apply their effect first. Every ending goes through Delete, which spends the player's turn,
 * restores Mode 1 and destroys the item.
 */
using UnityEngine;
using System.Collections;

public class ThrowItem : MonoBehaviour {

	//プレイヤー
	private Player player;

	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player> ();
		player.Mode = 0;
		Vector3 pos = new Vector3(player.Pos.x,player.Pos.y,0);
		switch(player.Direct)
		{
		case MD.Direction.LEFT:
			pos.x -= player.ThrowPower;
			break;
		case MD.Direction.RIGHT:
			pos.x += player.ThrowPower;
			break;
		case MD.Direction.UP:
			pos.y += player.ThrowPower;
			break;
		case MD.Direction.DOWN:
			pos.y -= player.ThrowPower;
			break;
		}
		StartCoroutine (SmoothMovement (pos));
	}

	public IEnumerator SmoothMovement (Vector3 end)
	{
		Rigidbody2D rb2D = GetComponent<Rigidbody2D> ();

		// The item travels at 10 units per second, and the loop ends once the squared remaining
		// distance is no longer above float.Epsilon.
		const float inverseMoveTime = 10f;

		float sqrRemainingDistance = (transform.position - end).sqrMagnitude; 
		while (sqrRemainingDistance > float.Epsilon)
		{
			Vector3 newPosition = 
				Vector3.MoveTowards (rb2D.position, end, inverseMoveTime * Time.deltaTime);

			rb2D.MovePosition(newPosition);

			sqrRemainingDistance = (transform.position - end).sqrMagnitude;

			yield return null;
		}
		Delete ();
	}

	void OnTriggerEnter2D(Collider2D obj)
	{
		//敵にあたったら
		if (obj.tag == "Enemy") 
		{
			//スタンの巻物
			if (this.name == "Item19") {
				GetComponent<Item19> ().EffectEnemy (obj.gameObject);
			}
			//混乱の巻物
			if (this.name == "Item20") {
				GetComponent<Item20> ().EffectEnemy (obj.gameObject);
			}
			if (this.name == "Item21") {
				GetComponent<Item21> ().EffectEnemy (obj.gameObject);
			}

			Delete ();
		}

		//壁にあたったら
		if (obj.tag == "Wall")
		{ 
			Delete ();
		}
	}

	private void Delete()
	{
		player.TrueIsAction ();
		player.Mode = 1;
		Destroy (gameObject);
	}
}
