/*
 * Turns the object's renderer yellow and shows the talk_balloon_1 sprite while another collider is
 * inside its trigger. On exit the renderer turns red, and half a second later the sprite's mask
 * setting goes back to VisibleInsideMask.
 */
using UnityEngine;

public class M_Line_Events : MonoBehaviour
{

    Renderer rend;
    Color color, color_2;

    public GameObject talk_balloon_1;



    // Start is called before the first frame update
    void Start()
    {

        color = new Color(1f, 1f, 0.0f, 1f);
        color_2 = new Color(1f, 0f, 0f, 1f);
        rend = GetComponent<Renderer>();

    }

    void OnTriggerEnter(Collider other)
    {
        rend.material.SetColor("_Color", color);
        talk_balloon_1.transform.gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleOutsideMask;


        

        
    }

    void OnTriggerExit(Collider other)
    {

        rend.material.SetColor("_Color", color_2);

        // Invoke looks up e_1 by name, so renaming that method breaks the delay.
        Invoke("e_1", 0.5f);
        
    }

    void e_1()
    {
        talk_balloon_1.transform.gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
    }
    
}
