using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Piano_Touch_Events : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public AudioClip play_source;
    private AudioSource manager;
    public Send_Message send_Message = new Send_Message();

    private PointerEventData g_eventData;

    private bool vibe_boollen;

    string targetName;
   
    
    public void Awake()
    {
        
        // Added in Awake so the source exists before the first pointer event.
        manager = gameObject.AddComponent<AudioSource>();
        manager.clip = play_source; // <-- your AudioClip
        manager.loop = false; // you can change it

    }

    public void Start()
    {
        
    }

    void Update()
    {
        
    }
    

    public void OnPointerDown(PointerEventData eventData)
    {
        
        manager.mute = false;
        // PlayOneShot plays play_source whatever the source's clip and loop settings.
        manager.PlayOneShot(play_source);
        g_eventData = eventData;
        // Sends the name of the object under the pointer, then the press flag.
        send_Message.Send_Piano_Name(g_eventData);
        send_Message.Send_Is_Press("true");

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Press always unmutes, so release mutes and cuts off the note still sounding.
        manager.mute = !manager.mute ;
    }
    
}
