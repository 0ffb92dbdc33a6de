/*
 * Passes an attack value to a weapon's script, chosen by the object's name.
 */
using UnityEngine;

public class WeaponManager : MonoBehaviour {

	//武器の攻撃力を設定する
	public void SetAttackValue(GameObject obj, int value) {
		switch(obj.name) {
		case "Weapon01":
			obj.GetComponent<Weapon01>().SetAttackValue(value);
			break;
		}
	}
}
