/*
 * Base component for accessories: holds a display name, a description, a price and a LogSystem
 * reference that subclasses use to post messages. Each subclass fills these by calling format from
 * its Start.
 */
using UnityEngine;

public class AcceSystem : MonoBehaviour {
    private string acceName;
    private string explanation;
    private int price;

    /// <summary>
    /// The log is found by its scene path, so logSystem stays null until this runs.
    /// </summary>
    public void format(string accename, string explanation, int money) {
        this.AcceName = accename;
        this.Explanation = explanation;
        logSystem = GameObject.Find("MainCanvas/LogSystem").GetComponent<LogSystem>();
        price = money;
    }

    public string AcceName {
        get {
            return this.acceName;
        }
        set {
            acceName = value;
        }
    }

    public string Explanation {
        get {
            return this.explanation;
        }
        set {
            explanation = value;
        }
    }

    public int Price {
        get {
            return this.price;
        }
    }

    protected LogSystem logSystem;
}
