using UnityEngine;

public class KeyControllor : MonoBehaviour
{
    //キーを押したらtrue
    public bool aDown()
    {
        bool press = false;

        if (Input.GetKeyDown(KeyCode.A))
        {
            press = true;
        }

        return press;
    }

    public bool dDown()
    {
        bool press = false;

        if (Input.GetKeyDown(KeyCode.D))
        {
            press = true;
        }

        return press;
    }

    public bool wDown()
    {
        bool press = false;

        if (Input.GetKeyDown(KeyCode.W))
        {
            press = true;
        }

        return press;
    }

    public bool sDown()
    {
        bool press = false;

        if (Input.GetKeyDown(KeyCode.S))
        {
            press = true;
        }

        return press;
    }

    //キーを押してる間はtrue
    public bool a()
    {
        bool press = false;

        if (Input.GetKey(KeyCode.A))
        {
            press = true;
        }

        return press;
    }

    public bool d()
    {
        bool press = false;

        if (Input.GetKey(KeyCode.D))
        {
            press = true;
        }

        return press;
    }

    public bool w()
    {
        bool press = false;

        if (Input.GetKey(KeyCode.W))
        {
            press = true;
        }

        return press;
    }

    public bool s()
    {
        bool press = false;

        if (Input.GetKey(KeyCode.S))
        {
            press = true;
        }

        return press;
    }

    //キーを離したらtrue
    public bool aUp()
    {
        bool press = false;

        if (Input.GetKeyUp(KeyCode.A))
        {
            press = true;
        }

        return press;
    }

    public bool dUp()
    {
        bool press = false;

        if (Input.GetKeyUp(KeyCode.D))
        {
            press = true;
        }

        return press;
    }

    public bool wUp()
    {
        bool press = false;

        if (Input.GetKeyUp(KeyCode.W))
        {
            press = true;
        }

        return press;
    }

    public bool sUp()
    {
        bool press = false;

        if (Input.GetKeyUp(KeyCode.S))
        {
            press = true;
        }

        return press;
    }

    public bool p()
    {
        bool press = false;

        if (Input.GetKeyDown(KeyCode.P))
        {
            press = true;
        }

        return press;
    }

    public bool o()
    {
        bool press = false;

        if (Input.GetKeyDown(KeyCode.O))
        {
            press = true;
        }

        return press;
    }

    public bool enter()
    {
        bool press = false;

        if (Input.GetKeyDown(KeyCode.Return))
        {
            press = true;
        }

        return press;
    }

    public bool back()
    {
        bool press = false;

        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            press = true;
        }

        return press;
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
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            return true;
        }

        return false;
    }
}
