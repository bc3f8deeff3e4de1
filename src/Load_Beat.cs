/*
 * Spawns beat-marker copies of a prefab on a timer driven by a shared Standards_bpm record.
 * Setting_BPM derives the cycle length and marker spacing from a tempo, and Get_Is_Start turns the
 * per-frame Beat_LifeCycle on or off. Each cycle places one wide marker followed by three narrow
 * ones to its right, and each is destroyed after a delay.
 */
using UnityEngine;

public class Load_Beat : MonoBehaviour
{
    public Standards_bpm standard = new Standards_bpm();
    private bool is_start = false;
    public GameObject beat;
    private GameObject b_Beat, w_Beat_1, w_Beat_2, w_Beat_3;





    // Start is called before the first frame update
    void Start()
    {




    }

    // Update is called once per frame
    void Update()
    {
        
        if (is_start)
        {
            Beat_LifeCycle(standard);
        }

    }

    public void Beat_LifeCycle(Standards_bpm standard)
    {

        

        standard.time += Time.deltaTime;


        // With bpm 120, s_Bpm is 1 and s_Time is 2, so a new cycle starts every 2 seconds and its
        // wide marker lives 2 seconds. Before Setting_BPM runs, s_Time is 0 and this block fires
        // every frame.
        if (standard.time >= standard.s_Time)
        {
            
            b_Beat = Instantiate(beat, new Vector3(50.0f, 7.0f, 0.0f), transform.rotation);
            b_Beat.transform.localScale = new Vector3(2.0f, 7.0f, 0.0f);
            standard.time = 0;
            standard.counter = 1;

            Destroy(b_Beat, standard.s_Bpm * 2);
        }


        // Runs in the same frame as the reset above, because time is 0 and counter is 1. Clearing
        // counter limits this to one set of three markers per cycle. The spacing bpm / s_Location
        // is always 30, giving x = 80, 110, 140. With s_Bpm 1 these markers live 3, 4 and 5
        // seconds.
        if(standard.time >= (0.0f) && standard.counter == 1)
        {
            w_Beat_1 = Instantiate(beat, new Vector3(standard.w_Location_1 = 50.0f + (standard.bpm / standard.s_Location), 7.0f, 0.0f), transform.rotation);
            w_Beat_1.transform.localScale = new Vector3(1.0f, 7.0f, 0.0f);
            w_Beat_2 = Instantiate(beat, new Vector3(standard.w_Location_2 = standard.w_Location_1 + (standard.bpm / standard.s_Location), 7.0f, 0.0f), transform.rotation);
            w_Beat_2.transform.localScale = new Vector3(1.0f, 7.0f, 0.0f);
            w_Beat_3 = Instantiate(beat, new Vector3(standard.w_Location_3 = standard.w_Location_2 + (standard.bpm / standard.s_Location), 7.0f, 0.0f), transform.rotation);
            w_Beat_3.transform.localScale = new Vector3(1.0f, 7.0f, 0.0f);
            standard.counter = 0;

            Destroy(w_Beat_1, standard.s_Bpm * 2 + standard.s_Bpm);
            Destroy(w_Beat_2, standard.s_Bpm * 2 + standard.s_Bpm + standard.s_Bpm);
            Destroy(w_Beat_3, standard.s_Bpm * 2 + standard.s_Bpm + standard.s_Bpm + standard.s_Bpm);

        }




    }

    /// <summary>
    /// s_Location works out to bpm / 30, e.g. 4 for bpm 120.
    /// </summary>
    void Setting_BPM(float number_bpm)
    {
        standard.bpm = number_bpm;
        standard.s_Bpm = 120 / standard.bpm;
        standard.s_Time = standard.s_Bpm * 2;
        standard.s_Location = 4 * (1 / standard.s_Bpm);
    }

    /// <summary>
    /// The method name matches the message Start_Button_scripts sends; strings other than "start"
    /// and "stop" change nothing.
    /// </summary>
    void Get_Is_Start(string start)
    {
        if (start == "start")
        {
            is_start = true;
        }

        if (start == "stop")
        {
            is_start = false;
        }

    }

    

}
