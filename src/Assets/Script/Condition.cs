/*
 * Relays condition calls from this object to the MainCanvasManager on the scene object named
 * MainCanvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class Condition : MonoBehaviour {
    private MainCanvasManager mainCanvasManager;

    // Use this for initialization
    void Start () {
        // Both relays need this lookup done first, because before Start runs the field is still
        // null.
        mainCanvasManager = GameObject.Find("MainCanvas").GetComponent<MainCanvasManager>();
    }
	
	public void ReflectionCondition () {
        mainCanvasManager.ReflectionCondition();
    }

    public void SetNormalCondition()
    {
        mainCanvasManager.SetNormalCondition();
    }
}
