/// <summary>
/// Holds one pressed key: its name, its accumulated press time and a pressed flag. Set_Piano_Name
/// stores the literal string "null" as a null reference, which lets Ctrl_Piano treat the entry as
/// free. Set_Piano_Press_Time adds to the stored time instead of replacing it.
/// </summary>
public class Piano_Setting
{
    string piano_Name;
    float piano_Press_Time;
    bool is_Piano_Press;

    public void Set_Piano_Name(string piano_name)
    {
        if(piano_name == "null")
        {
            piano_Name = null;
        }
        else
        {
            piano_Name = piano_name;
        }
    }                       
    public void Set_Piano_Press_Time(float p_time)
    {
        piano_Press_Time += p_time;
    }                    
    public void Set_Is_Piano_Press(bool press)
    {
        is_Piano_Press = press;
    }                            

    public string Get_Piano_Name()                            
    {
        return piano_Name;
    }              
    public float Get_Piano_Press_Time()                       
    {
        return piano_Press_Time;
    }        
    public bool Get_Is_Piano_Press()                          
    {
        return is_Piano_Press;
    }           
}
