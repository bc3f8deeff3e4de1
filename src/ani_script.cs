/*
 * Drives an Animator from a name passed in through Get_Piano_Name. On each Update it sets four
 * bools, go_s_note, go_t_note, go_3chord and go_4chord. Each is true only when the stored name
 * equals "s_note", "t_note", "3_note" or "4_note" respectively, and the name is cleared after use.
 */
using UnityEngine;

public class ani_script : MonoBehaviour
{
    string piano_name;
    Animator animator;
    void Awake()
    {
        animator = this.GetComponent<Animator>();
    }

    void Start()
    {

    }

    void Update()
    {
        Animation_Update();
    }

    void Animation_Update()
    {
        if (piano_name == "s_note")
        {
           animator.SetBool("go_s_note",true);
        }
        else
        {
           animator.SetBool("go_s_note", false);
        }
        if (piano_name == "t_note")
        {
            animator.SetBool("go_t_note", true);
        }
        else
        {
            animator.SetBool("go_t_note", false);
        }
        if (piano_name == "3_note")
        {
            animator.SetBool("go_3chord", true);
        }
        else
        {
            animator.SetBool("go_3chord", false);
        }
        if (piano_name == "4_note")
        {
            animator.SetBool("go_4chord", true);
        }
        else
        {
            animator.SetBool("go_4chord", false);
        }
        // Because the name is cleared, each call raises its flag for only one frame. The next
        // Update sets every flag false again.
        if(piano_name!=null)
        {
            piano_name = null;    
        }
    }

    public void Get_Piano_Name(string piano_name_p)
    {
        piano_name = piano_name_p;
        Debug.Log(piano_name_p);
    }
}
