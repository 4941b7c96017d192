/*
 * Scales positions and sizes laid out for an 800 by 480 screen to the current screen size.
 */
using UnityEngine;

public class Utils
{
    public static float getX(float valX)
    {
        // Multiplying by 100 and then dividing by 100 cancels out, so 400 on a 1600-wide screen
        // gives 800.
        float a = (valX / 800f) * 100;
        return (a / 100) * Screen.width;
    }
    public static float getY(float valY)
    {
        float a = (valY / 480f) * 100;
        return (a / 100) * Screen.height;
    }
    public bool isBackKeyPressed()
    {
        // This is true only on the frame Escape goes down.
        return Input.GetKeyDown(KeyCode.Escape);
    }
    public static float percX(float valX)
    {
        float a = (valX / 800f) * 100;
        return (a / 100) * Screen.width;
    }
    public static float percY(float valY)
    {
        float a = (valY / 480f) * 100;
        return (a / 100) * Screen.height;
    }
    

}
