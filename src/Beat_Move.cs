/*
 * Scrolls this object left at a speed tied to a BPM value, and keeps a label and the object named
 * "Main Camera" told of that value. Each FixedUpdate moves it recive_bpm / 100 units along x, so
 * 60 gives 0.6 units per step. SettingIncrease and SettingDecrease change the value in steps of 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class Beat_Move : MonoBehaviour
{
    public float recive_bpm;
    public Text text;

    float bpm;
    Transform beat_Tf;
    Vector3 beat_Pos;

    void Awake()
    {
        beat_Tf = this.transform;
        // The speed starts from the Inspector value here. SettingIncrease and SettingDecrease
        // set it again, and hand the new value to the camera.
        bpm = recive_bpm / 100;
        text.text = "Bpm : " + recive_bpm.ToString();
    }

    void Start()
    {
        // FixedUpdate writes this cached copy back each step, so a position set elsewhere after
        // Start is replaced on the next step.
        beat_Pos = beat_Tf.position;
        GameObject.Find("Main Camera").SendMessage("Setting_BPM", recive_bpm);
    }

    void FixedUpdate()
    {
        beat_Pos.x -= bpm;
        beat_Tf.position = beat_Pos;
    }

    public void SettingIncrease()
    {
        // The value stops rising once it equals 120: 115 becomes 120, and later calls leave it
        // there.
        if(recive_bpm != 120)
        {
            recive_bpm += 5;
        }
        bpm = recive_bpm / 100;
        GameObject.Find("Main Camera").SendMessage("Setting_BPM", recive_bpm);
        text.text = "Bpm : " + recive_bpm.ToString();
    }

    public void SettingDecrease()
    {
        if (recive_bpm != 30)
        {
            recive_bpm -= 5;
        }
        bpm = recive_bpm / 100;
        GameObject.Find("Main Camera").SendMessage("Setting_BPM", recive_bpm);
        text.text = "Bpm : " + recive_bpm.ToString();
    }
}
