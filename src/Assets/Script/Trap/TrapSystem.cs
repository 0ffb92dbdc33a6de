/*
 * Base for traps: it holds a name, an explanation, a sprite and a flag for subclasses. Format must
 * be called before logSystem or mainCanvasManager are used, because it looks both up by path in
 * the scene.
 */
using UnityEngine;

public class TrapSystem : MonoBehaviour {

	private string trapName;

	private string explanation;

	private Sprite image;

	private bool frag;


	protected LogSystem logSystem;

	protected MainCanvasManager mainCanvasManager;


	public void Format(string trapname, string explanation, Sprite image) {
		this.TrapName = trapname;
		this.Explanation = explanation;
		this.Image = image;

		mainCanvasManager = GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>();
		logSystem = GameObject.Find("MainCanvas/LogSystem").GetComponent<LogSystem>();
	}

	public string TrapName {
		get {
			return trapName;
		}
		set {
			trapName = value;
		}
	}

	public string Explanation {
		get {
			return explanation;
		}
		set {
			explanation = value;
		}
	}

	public Sprite Image {
		get {
			return image;
		}
		set {
			image = value;
		}
	}

	/// <summary>
	/// WarpTile sets this while its warp question is open, so the question is asked only once per
	/// entry.
	/// </summary>
	public bool Frag {
		get {
			return frag;
		}
		set {
			frag = value;
		}
	}
	
}
