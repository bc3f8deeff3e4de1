/*
 * Bridges UI buttons to the Android activity. Start looks up the current activity once, and the
 * record toggle and incoming press messages call its Java methods start_rcd, stop_rcd and vibe by
 * name. Both the record and vibration toggles flip a flag and change their button label.
 */
using UnityEngine;
using UnityEngine.UI;

public class Program_Management : MonoBehaviour
{
    private bool record_bool, vibe_bool;

    public Text record_button, vibe_button;
    
    AndroidJavaObject androidJavaObject;
    void Start()
    {
        

        // Start must run before any of the Call methods, since androidJavaObject stays null until
        // this lookup is done.
        AndroidJavaClass unityPlayerCls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        androidJavaObject = unityPlayerCls.GetStatic<AndroidJavaObject>("currentActivity");
    }

    // Update is called once per frame
    void Update()
    {
        
        
            
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Recording_note()
    {
        
        if(record_bool == false)
        {
            record_button.text = "＠";
            record_bool = true;
                        
            Start_rcd();

        }
        else if(record_bool == true)
        {
            record_button.text = "◎";
            record_bool = false;
            Stop_rcd();
        
        }
    }

    public void Start_rcd()
    {
        androidJavaObject.Call("start_rcd");
    }

    public void Stop_rcd()
    {
        androidJavaObject.Call("stop_rcd");
    }

    /// <summary>
    /// Receives the message that Send_Message.Send_Is_Press sends; only the string "true" leads to
    /// vibrate.
    /// </summary>
    public void Get_Presse(string is_press)
    {
        if(is_press == "true")
        {
            vibrate();
        }
    }

    public void vibe_button_change()
    {
        if (vibe_bool == false)
        {
            vibe_button.text = "♬";
            vibe_bool = true;

            

        }
        else if(vibe_bool == true)
        {
            vibe_button.text = "X";
            vibe_bool = false;



        }
    }

    /// <summary>
    /// vibe_bool starts false, so nothing vibrates until vibe_button_change has been pressed once.
    /// </summary>
    public void vibrate()
    {
        if(vibe_bool == true)
        {
            androidJavaObject.Call("vibe");

        }
        
        else
        {
            Debug.Log("!!!!!!!!!!!");
        }
    }
}
