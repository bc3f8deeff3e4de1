/*
 * Builds 20 faint white bars under bars_2, then scales each bar's height every frame from the
 * audio spectrum, using one frequency bin per bar.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Visualizer_two : MonoBehaviour
{
    public GameObject bar;
    public List<GameObject> Sticks;
    int CreateStickNum = 20;
    float interval = (15);
    

    void Awake() // 스텍 생성
    {
        for (float i = 0; i < CreateStickNum; i++)
        {
            
            
                GameObject stick = Instantiate(bar);                       
                stick.transform.parent = GameObject.Find("bars_2").transform;
                stick.transform.localScale = Vector3.one;
                // Bars sit 15 units apart, from x = 0 to x = 285.
                stick.transform.localPosition = new Vector2(interval * i, 0);
                stick.transform.GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);

            

                Sticks.Add(stick);
            
        }
    }

    void Update() // 스텍들 길이 업데이트
    {
        float[] MusicPeak = AudioListener.GetSpectrumData(2048, 0, FFTWindow.BlackmanHarris);

        for (int i = 0; i < Sticks.Count; i++)
        {
            Vector2 Height = Sticks[i].transform.localScale;
            // Bin i drives bar i, so only the lowest 20 of 2048 bins are shown, and bar 0 is
            // forced to zero. A bin value of 0.001 gives a target height of 1.52.
            Height.y = 0.02f + MusicPeak[i] * 1500;
            if(i == 0)
            {
                Height.y = 0;
            }

            // MoveTowards limits each change to 0.1 per frame, so a jump from 0.02 to 1.52 takes
            // about 15 frames.
            Sticks[i].transform.localScale = Vector2.MoveTowards(Sticks[i].transform.localScale, Height, 0.1f);
        }
    }
}
