/*
 * Mutable tempo and timing record, shared by reference with Load_Beat's cycle.
 */
using UnityEngine;

public class Standards_bpm
{
    public float s_Bpm, s_Time, s_Location, bpm, time;
    public float w_Location_1, w_Location_2, w_Location_3;
    public int counter;
}
