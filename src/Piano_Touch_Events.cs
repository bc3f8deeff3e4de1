/*
 * Plays a key's clip when pressed and reports the press. OnPointerDown sounds the clip, then
 * through Send_Message sends the pressed object's name to Work_Panel and "true" to
 * Program_Manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Piano_Touch_Events : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public AudioClip play_source;
    private AudioSource audio_Source;
    public Send_Message send_Message = new Send_Message();

    private bool vibe_boollen;

    string targetName;
   
    
    public void Awake()
    {
        
        audio_Source = gameObject.AddComponent<AudioSource>();
        audio_Source.clip = play_source; // <-- your AudioClip
        audio_Source.loop = false; // you can change it

    }

    public void Start()
    {
        
    }

    void Update()
    {
        
    }
    

    public void OnPointerDown(PointerEventData eventData)
    {
        
        audio_Source.mute = false;
        audio_Source.PlayOneShot(play_source);
        send_Message.Send_Piano_Name(eventData);
        send_Message.Send_Is_Press("true");

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Toggles mute rather than setting it. OnPointerDown always clears it first, so a release
        // mutes the source and cuts off the clip.
        audio_Source.mute = !audio_Source.mute ;
    }
    
}
