using UnityEngine;

public class TrapManager : MonoBehaviour {

	//ランダムなプレハブを返す
	public GameObject GetRandomResource()
	{
		GameObject instanceObject = null;
		// The int Random.Range returns 0 or 1, so each of the two trap prefabs is equally likely.
		int randCount = Random.Range(0,2);
		switch(randCount)
		{
		case 0:
			instanceObject = Resources.Load("Trap/Trap01") as GameObject;
			break;
		case 1:
			instanceObject = Resources.Load("Trap/Trap02") as GameObject;
			break;

		}
		return instanceObject;
	}
}
