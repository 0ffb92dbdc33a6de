/*
 * A swamp trap: the player's first contact reveals its sprite and logs the discovery. After that,
 * unless Shoes01 is equipped, each entry deals Hp / 7 + 1 damage; for example, Hp 50 gives 8.
 */
using UnityEngine;

public class Trap01 : TrapSystem 
{
	//初期化（名前。効果）
	private void Start () 
	{
		Format("沼地","HPが減る",Resources.Load<Sprite> ("Image/Trap/trap01"));
		this.name = "Trap01";
	}

	//触れた場合
	private void OnTriggerEnter2D(Collider2D obj)
	{
		if (obj.tag == "Player") 
		{
			//一度発見したら、罠画像と表示
			if (Frag == false) 
			{
				Frag = true;
				GetComponent<SpriteRenderer> ().sprite = Image;
				logSystem.Enqueue ("<color=red>"+TrapName+"</color>発見", "Log");
			}

			//靴1
			if (GameObject.Find ("Manager").GetComponent<AcceManager> ().HasAccessory ("Shoes01")) 
			{
				// The trap is already revealed by this point, so the shoes block only the damage.
				return;
			}

			//罠発動
			obj.gameObject.GetComponent<Player>().PeneDamage
			(obj.gameObject.GetComponent<Player>().Hp / 7 + 1);
		}
	}
}
