/*
 * Lets outside callers destroy this log object or switch the Animator's Mode parameter between 0
 * and 1.
 */
using UnityEngine;

public class LogText : MonoBehaviour {

    public void Delete()
    {
        Destroy(this.gameObject);
    }

    public void Move()
    {
        GetComponent<Animator>().SetInteger("Mode", 1 );
    }

    public void SetNormalMode()
    {
        GetComponent<Animator>().SetInteger("Mode", 0);
    }
}
