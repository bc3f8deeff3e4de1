/*
 * Toggles beat playback: each click alternately sends "start" or "stop" to Main Camera's
 * Get_Is_Start and swaps the button text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Start_Button_scripts : MonoBehaviour
{


    public Text text;

    /// <summary>
    /// True means the next click starts playback.
    /// </summary>
    private bool press = true;

    public void Send_Start()
    {
        if (press == true)
        {
            GameObject.Find("Main Camera").SendMessage("Get_Is_Start", "start");
            text.text = "▶";
            press = false;
        }
        else if (press == false)
        {
            GameObject.Find("Main Camera").SendMessage("Get_Is_Start", "stop");
            text.text = "II";
            press = true;
        }
    }
}
