/*
 * Wraps Unity's Input key queries in named methods so callers can poll keys without using KeyCode.
 * Methods ending in Down are true only on the frame a key is pressed. The bare a, d, w and s stay
 * true while the key is held, and methods ending in Up are true only on the release frame. Despite
 * their names, p, o, enter and back also report only the press frame. Results change every frame,
 * so callers must poll from per-frame code such as Update.
 */
using UnityEngine;

public class KeyControllor : MonoBehaviour
{
    //キーを押したらtrue
    public bool aDown()
    {
        return Input.GetKeyDown(KeyCode.A);
    }

    public bool dDown()
    {
        return Input.GetKeyDown(KeyCode.D);
    }

    public bool wDown()
    {
        return Input.GetKeyDown(KeyCode.W);
    }

    public bool sDown()
    {
        return Input.GetKeyDown(KeyCode.S);
    }

    //キーを押してる間はtrue
    public bool a()
    {
        return Input.GetKey(KeyCode.A);
    }

    public bool d()
    {
        return Input.GetKey(KeyCode.D);
    }

    public bool w()
    {
        return Input.GetKey(KeyCode.W);
    }

    public bool s()
    {
        return Input.GetKey(KeyCode.S);
    }

    //キーを離したらtrue
    public bool aUp()
    {
        return Input.GetKeyUp(KeyCode.A);
    }

    public bool dUp()
    {
        return Input.GetKeyUp(KeyCode.D);
    }

    public bool wUp()
    {
        return Input.GetKeyUp(KeyCode.W);
    }

    public bool sUp()
    {
        return Input.GetKeyUp(KeyCode.S);
    }

    public bool p()
    {
        return Input.GetKeyDown(KeyCode.P);
    }

    public bool o()
    {
        return Input.GetKeyDown(KeyCode.O);
    }

    public bool enter()
    {
        return Input.GetKeyDown(KeyCode.Return);
    }

    public bool back()
    {
        return Input.GetKeyDown(KeyCode.Backspace);
    }

    public bool zDown()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            return true;
        }

        return false;
    }

    public bool qDown()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            return true;
        }

        return false;
    }

    public bool EscDown()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            return true;
        }

        return false;
    }

    public bool shift()
    {
        // Either shift key counts.
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            return true;
        }

        return false;
    }
}
