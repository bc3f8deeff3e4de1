/*
 * Sends the name of the object under the pointer to Work_Panel and a press flag to
 * Program_Manager, finding each target by name on every call.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



public class Send_Message
{
    public void Send_Piano_Name(PointerEventData pointerEventData)
    {
        GameObject.Find("Work_Panel").SendMessage("Get_Pressed_Piano_Name", pointerEventData.pointerEnter.name);
    }

    public void Send_Is_Press(string is_press)
    {
        GameObject.Find("Program_Manager").SendMessage("Get_Presse", is_press);
    }
}
