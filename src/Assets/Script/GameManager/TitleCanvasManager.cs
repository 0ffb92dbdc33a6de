/*
 * Keeps track of which of three title-menu texts is selected, coloring it orange-red and the rest
 * white, and slides a guide panel on or off screen by moving it 1200 units sideways. Start fills
 * the item array and highlights entry 0, so it must run before UpCurrent or DownCurrent are
 * called.
 */
using UnityEngine;

public class TitleCanvasManager : MonoBehaviour {

	private GameObject[] item;
	private int currentNumber;

	private GameObject guide;

	private int max = 3;

	// Use this for initialization
	void Start () { 
		item = new GameObject[max];

		item[0] = GameObject.Find("TitleCanvas/Start");
		item[1] = GameObject.Find("TitleCanvas/Finish");
		item[2] = GameObject.Find("TitleCanvas/UserGuide");

		guide = GameObject.Find("TitleCanvas/Guide");

		// The move is relative, so the guide starts 1200 units left of its placed position, and
		// ShowGuide and HideGuide must alternate to keep it in place.
		HideGuide();

		currentNumber = 0;
		item [currentNumber].GetComponent<UnityEngine.UI.Text>().color = new Color32(255, 58, 0, 255);
	}

	public void UpCurrent() {
		if (currentNumber == 0) {
			return;
		}

		item[currentNumber].GetComponent<UnityEngine.UI.Text>().color = new Color32(255, 255, 255, 255);
		currentNumber--;

		item[currentNumber].GetComponent<UnityEngine.UI.Text>().color = new Color32(255, 58, 0, 255);
	}

	public void DownCurrent() {
		// With max = 3 the last index is 2, so the selection never goes past the third item.
		if (currentNumber == max - 1) {
			return;
		}

		item[currentNumber].GetComponent<UnityEngine.UI.Text>().color = new Color32(255, 255, 255, 255);
		currentNumber++;

		item[currentNumber].GetComponent<UnityEngine.UI.Text>().color = new Color32(255, 58, 0, 255);
	}

	public int GetCurrent() {
		return currentNumber;
	}

	public void ShowGuide() {
		guide.transform.Translate(1200, 0, 0);
	}

	public void HideGuide() {
		guide.transform.Translate(-1200, 0, 0);
	}
}
