/*
 * Turns key presses into on-screen feedback and tracks how long the screen is held.
 * Get_Pressed_Piano_Name records each key in piano_Settings and passes it to chord_check for the
 * Chord text. It then calls Draw_Piano_Name, which shows a key image for 3 seconds and has
 * Lighting_Color place a tinted spotlight copy in a four-step cycle. Update ties this to
 * Input.touchCount. While any touch exists, it advances time_Check, adds time to every recorded
 * key and calls chord_check.Send_Note. Any frame with no touches clears the keys, destroys the
 * spotlight copies, resets the timer and texts, and empties chord_check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Ctrl_Piano : MonoBehaviour
{

    /// <summary>
    /// Template for the key image; each copy needs a SpriteRenderer, because its sprite is replaced
    /// right after Instantiate.
    /// </summary>
    public GameObject p_prefab;
    /// <summary>
    /// Template for the light. Lighting_Color overwrites this object's own SpriteRenderer color on
    /// every call, so the template keeps the last color used.
    /// </summary>
    public GameObject spot_light;
    /// <summary>
    /// Set from chord_check after each press, and blanked to a single space once no finger is on
    /// the screen.
    /// </summary>
    public Text Chord;
    /// <summary>
    /// Shows a recorded key's accumulated press time while touching, and is blanked to a single
    /// space when touches end.
    /// </summary>
    public Text Time_interval;

    float alpha_1;
    /// <summary>
    /// Holds one entry per key press since the last frame with no touches. Update empties it then.
    /// </summary>
    List<Piano_Setting> piano_Settings = new List<Piano_Setting>();
    Chord_Check chord_check = new Chord_Check();                                    
    public Time_Check time_Check = new Time_Check();
    /// <summary>
    /// Spotlight copies made by Lighting_Color. They stay until all touches end, unlike the key
    /// images, which destroy themselves after 3 seconds.
    /// </summary>
    List<GameObject> delete_list_1 = new List<GameObject>();
    /// <summary>
    /// Chooses which of four light placements comes next. It only changes inside Lighting_Color,
    /// where it steps 1, 2, 3, 4 and back to 1.
    /// </summary>
    int global_count = 1;

    /// <summary>
    /// Takes the name of a pressed key, records it, updates the chord text and draws the key's
    /// image and light.
    /// </summary>
    public void Get_Pressed_Piano_Name(string piano_name_p)
    {

        // An empty entry is appended first, so the scan below always reaches an entry whose name
        // is still null.
        piano_Settings.Add(new Piano_Setting());
        int i = 0;
        while (true)
        {
            // The first entry without a name is claimed. Earlier entries keep their names unless
            // set to "null" through Set_Piano_Name, so normally this is the entry just added.
            if (piano_Settings[i].Get_Piano_Name() == null && piano_Settings[i].Get_Piano_Name() != piano_name_p)
            {
                piano_Settings[i].Set_Piano_Name(piano_name_p);
                // The chord state is updated before Show_Chord is read, so the text includes this
                // key.
                chord_check.Set_Chord(piano_name_p);
                Chord.text = chord_check.Show_Chord();
                Draw_Piano_Name(piano_name_p);
                Debug.Log(i);
                break;
            }
            i++;
        }
    }

    /// <summary>
    /// Each recognised name spawns the prefab at x = 0, on a row chosen by its letter: C -5, D -2,
    /// E 1, F 5, G 9, A 13, B 16. It uses scale 10 and the sprite "Piano_Image/" plus the name
    /// before "_button". A name matching none of these branches draws nothing and adds no light.
    /// </summary>
    void Draw_Piano_Name(string piano_name)
    {
        if (piano_name == "C_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, -5f, 0), transform.rotation);
            // The z scale is 0, which a flat sprite does not need for display.
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/C");
            // global_count is passed in so the light takes the next placement in the cycle. The
            // returned copy is kept for Update to destroy.
            delete_list_1.Add(Lighting_Color(new Vector3(1f, .4117647f, .4117647f), global_count));                                                                                                                                                                                   
            // The image removes itself after 3 seconds, whether or not the key is still held.
            Destroy(temp, 3);
        }
        if (piano_name == "D_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, -2f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/D");
            delete_list_1.Add(Lighting_Color(new Vector3(1f, .64705884f, .4117647f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "E_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 1f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/E");
            delete_list_1.Add(Lighting_Color(new Vector3(1f, .9411765f, .4117647f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "F_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 5f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/F");
            delete_list_1.Add(Lighting_Color(new Vector3(.49019608f, 1f, .4117647f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "G_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 9f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/G");
            delete_list_1.Add(Lighting_Color(new Vector3(.4117647f, 1f, 1f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "A_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 13f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/A");
            delete_list_1.Add(Lighting_Color(new Vector3(.19607843f, .11764706f, 1f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "B_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 16f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/B");
            delete_list_1.Add(Lighting_Color(new Vector3(1f, .4117647f, 1f), global_count));
            Destroy(temp, 3);
        }
        // Each ↑ name reuses the row of its plain letter, but uses a different color: C is (1,
        // .41, .41), and C↑ is (1, 0, 0).
        if (piano_name == "C↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, -5f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/C↑");
            delete_list_1.Add(Lighting_Color(new Vector3(1f, 0f, 0f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "D↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, -2f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/D↑");
            delete_list_1.Add(Lighting_Color(new Vector3(1f, .5882353f, 0f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "E↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 1f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/E↑");
            delete_list_1.Add(Lighting_Color(new Vector3(1f, 1f, 0f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "F↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 5f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/F↑");
            delete_list_1.Add(Lighting_Color(new Vector3(.3137255f, 1f, 0f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "G↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 9f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/G↑");
            delete_list_1.Add(Lighting_Color(new Vector3(0f, .9411765f, 1f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "A↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 13f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/A↑");
            delete_list_1.Add(Lighting_Color(new Vector3(0f, 0f, 1f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "B↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 16f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/B↑");
            delete_list_1.Add(Lighting_Color(new Vector3(.6666667f, 0f, 1f), global_count));
            Destroy(temp, 3);
        }
        // Each sharp name from C# to A# uses exactly the row and color of its plain letter. There
        // are no branches for E# or B#.
        if (piano_name == "C#_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, -5f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/C#");
            delete_list_1.Add(Lighting_Color(new Vector3(1f, .4117647f, .4117647f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "D#_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, -2f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/D#");
            delete_list_1.Add(Lighting_Color(new Vector3(1f, .64705884f, .4117647f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "F#_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 5f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/F#");
            delete_list_1.Add(Lighting_Color(new Vector3(.49019608f, 1f, .4117647f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "G#_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 9f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/G#");
            delete_list_1.Add(Lighting_Color(new Vector3(.4117647f, 1f, 1f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "A#_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 13f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/A#");
            delete_list_1.Add(Lighting_Color(new Vector3(.19607843f, .11764706f, 1f), global_count));
            Destroy(temp, 3);
        }
        // The sharp ↑ names likewise copy the row and color of the matching ↑ name, e.g. C#↑
        // matches C↑.
        if (piano_name == "C#↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, -5f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/C#↑");
            delete_list_1.Add(Lighting_Color(new Vector3(1f, 0f, 0f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "D#↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, -2f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/D#↑");
            delete_list_1.Add(Lighting_Color(new Vector3(1f, .5882353f, 0f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "F#↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 5f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/F#↑");
            delete_list_1.Add(Lighting_Color(new Vector3(.3137255f, 1f, 0f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "G#↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 9f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/G#↑");
            delete_list_1.Add(Lighting_Color(new Vector3(0f, .9411765f, 1f), global_count));
            Destroy(temp, 3);
        }
        if (piano_name == "A#↑_button")
        {
            GameObject temp = Instantiate(p_prefab, new Vector3(0f, 13f, 0), transform.rotation);
            temp.transform.localScale = new Vector3(10f, 10f, 0f);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Piano_Image/A#↑");
            delete_list_1.Add(Lighting_Color(new Vector3(0f, 0f, 1f), global_count));
            Destroy(temp, 3);
        }
    }
    /// <summary>
    /// Tints the spot_light template with v as RGB at full alpha, then makes a copy placed by
    /// count. 1 is centred and unrotated. 2 sits at x = -10.4, turned 180° about y. 3 sits at x =
    /// 10.4, turned 180° about x. 4 sits at x = -10.4, turned about both axes. Five presses in a
    /// row therefore give placements 1, 2, 3, 4, 1.
    /// </summary>
    GameObject Lighting_Color(Vector3 v,int count)
    {
        // The template is tinted before Instantiate, so the copy takes this color.
        spot_light.transform.gameObject.GetComponent<SpriteRenderer>().color = new Color(v.x, v.y, v.z, 1f);                                 
        switch(count)
        {
            case 1:
                GameObject temp = Instantiate(spot_light, new Vector3(0f, 0, 0), transform.rotation);
                temp.transform.localScale = new Vector3(10f, 10f, 0f);
                // The copy only shows where a SpriteMask covers it.
                temp.transform.gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
                // Moves the cycle to the next placement for the next press.
                global_count++;
                return temp;      
                
            case 2:
                GameObject temp1 = Instantiate(spot_light, new Vector3(-10.4f, 0, 0), transform.rotation);
                // Turning a sprite 180° about y mirrors it left to right.
                temp1.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
                temp1.transform.localScale = new Vector3(10f, 10f, 0f);
                temp1.transform.gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
                global_count++;
                return temp1;                          
           
            case 3:
                GameObject temp2 = Instantiate(spot_light, new Vector3(10.4f, 0, 0), transform.rotation);
                // Turning a sprite 180° about x flips it upside down.
                temp2.transform.rotation = Quaternion.Euler(180f, 0, 0);
                temp2.transform.localScale = new Vector3(10f, 10f, 0f);
                temp2.transform.gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;               
                global_count++;
                return temp2;                         
            
            case 4:
                GameObject temp3 = Instantiate(spot_light, new Vector3(-10.4f, 0, 0), transform.rotation);
                temp3.transform.rotation = Quaternion.Euler(180f, 180f, 0);
                temp3.transform.localScale = new Vector3(10f, 10f, 0f);
                temp3.transform.gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
                // Wraps the cycle, so the fifth light reuses the centre placement.
                global_count = 1;
                return temp3;                          
           
            default:
                return spot_light;                                         
        }
    }
    /// <summary>
    /// Runs every frame and splits on touch count. With no touches it resets all press state; with
    /// touches it advances the timer and updates the recorded keys.
    /// </summary>
    void Update()                   
    {
        int i = Input.touchCount;

        // Runs on every frame without a touch, not just the first one after release, so it repeats
        // the reset as long as the screen is untouched.
        if (i == 0)                                               
        {
            // Removing from the end, so that no entry is skipped.
            for (int j = piano_Settings.Count - 1; j >= 0; j--)                                       
            {
                piano_Settings.Remove(piano_Settings[j]);
            }
            // Each spotlight copy is destroyed before its reference is removed. Walking from the
            // end keeps the remaining indexes valid.
            for (int k = delete_list_1.Count - 1; k >= 0; k--)                                     
            {
                Debug.Log(delete_list_1.Count);
                Destroy(delete_list_1[k]);
                delete_list_1.Remove(delete_list_1[k]);
            }
            // The timer goes back to 0, so the next touch starts counting from zero.
            time_Check.Set_Time(0);
            Time_interval.text = " ";
            Chord.text = " ";
            // chord_check is emptied along with the texts, so the next press starts a new chord.
            chord_check.Delete_All();
            
        }
        if (Input.touchCount != 0)                                  
        {
            // Adds this frame's Time.deltaTime to the running total.
            time_Check.Pressed_Time_Check();
            for (int l = 0; l < piano_Settings.Count; l++)                                               
            {
                // Set_Piano_Press_Time adds the running total, not the frame's delta. With
                // deltaTime 0.02, the total is 0.02 and then 0.04, so an entry present for both
                // frames holds 0.02 + 0.04 = 0.06. An entry added during a touch starts from 0.
                piano_Settings[l].Set_Piano_Press_Time(time_Check.Get_Time());
                Debug.Log(piano_Settings[l].Get_Piano_Press_Time());
                // The text is overwritten on each pass, so it ends up showing the last entry's
                // value.
                Time_interval.text = piano_Settings[l].Get_Piano_Press_Time().ToString();
            }
            // Called on every frame with a touch, even when no key was pressed that frame.
            chord_check.Send_Note();
        }

    }                                                                                                                            
}
