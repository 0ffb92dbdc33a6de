/*
 * A wall trap. When the player enters, it calls ChangeTileType with type 0 at the player's
 * position. When the player leaves, this object takes on the wall's sprite, sorting layer, physics
 * layer and material.
 */
using UnityEngine;

public class Trap02 : TrapSystem 
{
	//初期化（名前。効果）
	private void Start () 
	{
		Format("壁","壁追加",Resources.Load<Sprite> ("Image/Tile/wall04"));
		this.name = "Trap02";
	}

	//触れた場合
	private void OnTriggerEnter2D(Collider2D obj)
	{
		if (obj.tag == "Player") 
		{
			Frag = true;
			FloorGenerator floorGenerator = GameObject.Find ("GameManager").GetComponent<FloorGenerator>();
			Vector3 pos = obj.gameObject.GetComponent<Player>().Pos;
			// The player's position is cast to int, which truncates any fractional part before it
			// is used as a tile index.
			floorGenerator.ChangeTileType (0, (int)pos.x, (int)pos.y);
		}
	}

	//踏んだ後に出てくる
	private void OnTriggerExit2D(Collider2D obj)
	{
		if (obj.tag == "Player") 
		{
			// The wall look is applied only on exit, so the trap still looks like floor while the
			// player stands on it.
			GetComponent<SpriteRenderer> ().sprite = Image;
			logSystem.Enqueue ("<color=red>"+TrapName+"</color>出現", "Log");
			GetComponent<SpriteRenderer>().sortingLayerName = "Wall";
			gameObject.layer = LayerMask.NameToLayer ("Wall");
			GetComponent<SpriteRenderer>().material = Resources.Load<Material> ("Material/Wall");
		}
	}
}
