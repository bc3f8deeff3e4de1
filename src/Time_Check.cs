/*
 * Keeps a running time in seconds: Pressed_Time_Check adds Time.deltaTime, Set_Time overwrites it,
 * and Get_Time reads it.
 */
using UnityEngine;
public class Time_Check
{
    float timeS;

    public void Pressed_Time_Check() { timeS += Time.deltaTime;  }                   
    public void Set_Time(float time) { timeS = time; }                               
    public float Get_Time() { return timeS; }                                        
}
