/*
 * Reads key input each frame to drive the title menu through TitleCanvasManager. While the guide
 * is hidden, up and down move the selection and enter acts on it; while the guide is shown, only
 * back works and hides it again. Each action plays a clip, loaded from Resources each time,
 * through the AudioSource on the "SE" object.
 */
using UnityEngine;

public class TitleManager : MonoBehaviour {

	private KeyControllor key;
	private TitleCanvasManager titleCanvas;
	private bool isShowGuide;

	// Use this for initialization
	void Start () { 
		key = GameObject.Find("KeyControllor").GetComponent<KeyControllor>();
		titleCanvas = GameObject.Find("TitleCanvas").GetComponent<TitleCanvasManager>();

		isShowGuide = false;
	}
	
	// Update is called once per frame
	void Update () {
		// This flag stops the menu keys from moving the cursor while the guide is open.
		if(isShowGuide == false) {
			ChoiseMenu();

		} else if (isShowGuide == true && key.back()) {
			soundSE( (AudioClip)Resources.Load ("Sound/SE/cancel") );
			isShowGuide = false;
			titleCanvas.HideGuide();
		}
	}

	private void ChoiseMenu() {
		if(key.wDown()) {
			soundSE( (AudioClip)Resources.Load ("Sound/SE/cursor") );
			titleCanvas.UpCurrent();
		} else if(key.sDown()) {
			soundSE( (AudioClip)Resources.Load ("Sound/SE/cursor") );
			titleCanvas.DownCurrent();
		} else if(key.enter()) {
			soundSE( (AudioClip)Resources.Load ("Sound/SE/decision") );
			// These indices follow the item order set in TitleCanvasManager.Start: 0 Start, 1
			// Finish, 2 UserGuide.
			switch(titleCanvas.GetCurrent()) {
			case 0:
				StartGame();
				break;
			case 1:
				FinishGame();
				break;
			case 2:
				isShowGuide = true;
				titleCanvas.ShowGuide();
				break;
			}
		}
	}

	private void StartGame() {
		ScreenFadeManager fade = ScreenFadeManager.Instance;

		// The "Main" scene loads only in the callback, after the one-second fade to black has
		// finished.
		fade.FadeOut(1.0f, Color.black, () =>
		             {
			Application.LoadLevel ("Main");
		});
	}

	private void FinishGame() {
		Application.Quit();
	}

	protected void soundSE(AudioClip clip) {
		GameObject obj = GameObject.Find("SE");
		obj.GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
