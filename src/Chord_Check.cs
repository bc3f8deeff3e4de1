/*
 * Collects up to four pressed key names in order and turns the sequence into a chord label.
 * Set_Chord stores each incoming name in the next free slot and advances a shared count. Send_Note
 * reports how many notes are held by messaging the scene object named back_ground. Show_Chord
 * matches the stored slots against fixed root-first spellings, and Delete_All clears everything so
 * a new chord can be entered. Show_Chord reads both the slots and count, so it gives a result only
 * when the number of entered notes equals the length of a spelling it knows.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Not a MonoBehaviour: it is constructed with new and needs no GameObject, and its only engine
/// ties are the static Debug and GameObject calls.
/// </summary>
public class Chord_Check
{
		/// <summary>
		/// Key names in the order they were entered. Each stays null until its slot is filled, and
		/// Show_Chord compares them to names such as "C_button" by string equality.
		/// </summary>
		string first,second,third,fourth;
        /// <summary>
        /// Number of filled slots, from 0 to 4. It chooses the slot Set_Chord writes next, the
        /// message Send_Note sends and the length Show_Chord requires; only Delete_All lowers it.
        /// </summary>
        private int count = 0;

        /// <summary>
        /// Appends one key name. Slots fill strictly in order, so the first call sets first and the
        /// fourth sets fourth. Once count is 4 no case matches, so a fifth or later note is dropped
        /// silently and count stays at 4 until Delete_All.
        /// </summary>
        public void Set_Chord(string note)
        {

            switch (count)
            {
                // Each case stores the note and then increments count, so after the call count
                // equals the number of filled slots.
                case 0:
                    first = note;
                    count += 1;
                    Debug.Log("first check");
                    break;
                case 1:
                    second = note;
                    count += 1;
                    Debug.Log("second check");
                    break;
                case 2:
                    third = note;
                    count += 1;
                    Debug.Log("third check");
                    break;
                case 3:
                    fourth = note;
                    count += 1;
                    Debug.Log("fourth check");
                    break;
            }
        }

        /// <summary>
        /// Tells the back_ground object how many notes are held, choosing the argument from count:
        /// 1 sends "s_note", 2 "t_note", 3 "3_note" and 4 "4_note". With count 0 nothing is sent.
        /// When called after Set_Chord, the count already includes the newest note.
        /// </summary>
        public void Send_Note()
        {
            switch (count)
            {
                case 1:
                    // GameObject.Find searches active objects by name on every call and returns
                    // null if none matches, and SendMessage on null throws. By default SendMessage
                    // also needs some component on that object to have a Get_Piano_Name method.
                    GameObject.Find("back_ground").SendMessage("Get_Piano_Name", "s_note");
                    break;
                case 2:
                    GameObject.Find("back_ground").SendMessage("Get_Piano_Name", "t_note");
                    break;
                case 3:
                    GameObject.Find("back_ground").SendMessage("Get_Piano_Name", "3_note");
                    break;
                case 4:
                    GameObject.Find("back_ground").SendMessage("Get_Piano_Name", "4_note");
                    break;
            }
        }

        /// <summary>
        /// Resets to the empty state: all slots are null and count is 0. The next Set_Chord writes
        /// first again, and Show_Chord returns "UnKnown" until notes are added.
        /// </summary>
        public void Delete_All()
        {
            first = null;
            second = null;
            third = null;
            fourth = null;
            // Resetting count is what lets Set_Chord accept notes again after four have been
            // stored.
            count = 0;
        }

        /// <summary>
        /// Returns a label for the stored notes, or "UnKnown". Matching is a nested if tree in
        /// which first picks the root, second and third must be exact keys in a fixed order, and an
        /// optional fourth extends a few chords. A label is returned only when count equals the
        /// depth at which it matched. Example: C_button, E_button, G_button with count 3 returns
        /// "C". With count 4 the fourth slot is checked, and B_button returns "Cmaj7" while any
        /// other fourth gives "UnKnown".
        /// </summary>
        public String Show_Chord()
        {
            // Every root branch has the same shape. Count 1 returns the root name alone. Otherwise
            // the second slot must sit four or three semitones above the root, and the third slot
            // chooses between two triads. Notes entered in another order, such as E then C then G,
            // match no branch.
            if (first == "C_button")
            {
                Debug.Log("first is C");
                // A single entered note returns the root name without looking at the other slots.
                if (count == 1)
                {
                    return "C";
                }
                else
                {
                    // Reached for any count other than 1. No branch anywhere returns for count 2,
                    // so two entered notes always end in "UnKnown".
                    if (second == "E_button")
                    {
                        Debug.Log("second is E");
                        // C, E, G is the major triad. The slot tests run before the count test, so
                        // these logs are written even when count 4 and a wrong fourth key later
                        // lead to "UnKnown".
                        if (third == "G_button")
                        {
                            Debug.Log("thrid is G");
                            Debug.Log("C!!");
                            // Count 3 returns the triad; any other count goes on to the
                            // fourth-slot test.
                            if (count == 3)
                            {
                                return "C";
                            }
                            else
                            {
                                // Only six four-note labels exist in this method: Cmaj7, Dm7, Em7,
                                // Fmaj7, Am7 and Ammaj7. Every other triad entered with count 4
                                // falls through to "UnKnown".
                                if (fourth == "B_button")
                                {
                                    Debug.Log("fourth is B");
                                    Debug.Log("Cmaj7!!");
                                    // The fourth key counts only when exactly four notes were
                                    // entered.
                                    if (count == 4)
                                    {
                                        return "Cmaj7";
                                    }
                                }
                            }
                        }
                        else if (third == "G#_button")
                        {
                            // C, E, G# returns "Caug". This triad has no fourth-slot branch, so
                            // count 4 here ends at "UnKnown".
                            Debug.Log("thrid is G#");
                            Debug.Log("Caug!!");
                            if (count == 3)
                            {
                                return "Caug";
                            }
                        }
                    }
                    else if (second == "D#_button")
                    {
                        // A three-semitone second leads to the diminished or minor spelling,
                        // chosen by whether the third key is six or seven semitones above the
                        // root.
                        Debug.Log("second is D#");
                        if (third == "F#_button")
                        {
                            Debug.Log("third is F#");
                            Debug.Log("Cdim!!");
                            if (count == 3)
                            {
                                return "Cdim";
                            }
                        }
                        else if (third == "G_button")
                        {
                            Debug.Log("third is G");
                            Debug.Log("Cm!!");
                            if (count == 3)
                            {
                                return "Cm";
                            }
                        }
                    }
                }
            }
            else if (first == "C#_button")
            {
                // C# root. Labels here mix spellings: C#, F, G# returns "Db" while C#, E, G#
                // returns "C#m", so anything comparing labels must use these exact strings.
                Debug.Log("first is C#");
                if (count == 1)
                {
                    return "C#";
                }
                else
                {
                    // F is four semitones above C#, so this is the major/augmented side of the
                    // branch.
                    if (second == "F_button")
                    {
                        Debug.Log("second is F");
                        if (third == "G#_button")
                        {
                            Debug.Log("thrid is G#");
                            Debug.Log("Db!!");
                            if (count == 3)
                            {
                                return "Db";
                            }
                        }
                        else if (third == "A_button")
                        {
                            Debug.Log("thrid is A");
                            Debug.Log("Dbaug!!");
                            if (count == 3)
                            {
                                return "Dbaug";
                            }
                        }
                    }
                    else if (second == "E_button")
                    {
                        Debug.Log("second is E");
                        if (third == "G_button")
                        {
                            Debug.Log("third is G");
                            Debug.Log("Dbdim!!");
                            if (count == 3)
                            {
                                return "Dbdim";
                            }
                        }
                        else if (third == "G#_button")
                        {
                            Debug.Log("third is G#");
                            Debug.Log("C#m!!");
                            if (count == 3)
                            {
                                return "C#m";
                            }
                        }
                    }
                }
            }
            else if (first == "D_button")
            {
                // D root, with the same layout. Its minor triad D, F, A is one of the few that can
                // extend to four notes.
                Debug.Log("first is D");
                if (count == 1)
                {
                    return "D";
                }
                else
                {
                    if (second == "F#_button")
                    {
                        Debug.Log("second is F#");
                        if (third == "A_button")
                        {
                            Debug.Log("thrid is A");
                            Debug.Log("D!!");
                            if (count == 3)
                            {
                                return "D";
                            }
                        }
                        else if (third == "A#_button")
                        {
                            Debug.Log("thrid is A#");
                            Debug.Log("Daug!!");
                            if (count == 3)
                            {
                                return "Daug";
                            }
                        }
                    }
                    else if (second == "F_button")
                    {
                        Debug.Log("second is F");
                        if (third == "G#_button")
                        {
                            Debug.Log("third is G#");
                            Debug.Log("Ddim!!");
                            if (count == 3)
                            {
                                return "Ddim";
                            }
                        }
                        else if (third == "A_button")
                        {
                            Debug.Log("third is A");
                            Debug.Log("Dm!!");
                            // Count 3 stops at "Dm". Only count 4 with C_button in the fourth slot
                            // gives "Dm7".
                            if (count == 3)
                            {
                                return "Dm";
                            }
                            else
                            {
                                if (fourth == "C_button")
                                {
                                    Debug.Log("fourth is C");
                                    Debug.Log("Dm7!!");
                                    if (count == 4)
                                    {
                                        return "Dm7";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (first == "D#_button")
            {
                // D# root. Major, augmented and diminished results use flat names ("Eb", "Ebaug",
                // "Ebdim"), and minor uses the sharp name ("D#m").
                Debug.Log("first is D#");
                if (count == 1)
                {
                    return "D#";
                }
                else
                {
                    if (second == "G_button")
                    {
                        Debug.Log("second is G");
                        if (third == "A#_button")
                        {
                            Debug.Log("third is A#");
                            Debug.Log("Eb!!");
                            if (count == 3)
                            {
                                return "Eb";
                            }
                        }
                        else if (third == "B_button")
                        {
                            Debug.Log("third is B");
                            Debug.Log("Ebaug!!");
                            if (count == 3)
                            {
                                return "Ebaug";
                            }
                        }
                    }
                    else if (second == "F#_button")
                    {
                        Debug.Log("second is F#");
                        if (third == "A_button")
                        {
                            Debug.Log("third is A");
                            Debug.Log("Ebdim!!");
                            if (count == 3)
                            {
                                return "Ebdim";
                            }
                        }
                        else if (third == "A#_button")
                        {
                            Debug.Log("third is A#");
                            Debug.Log("D#m!!");
                            if (count == 3)
                            {
                                return "D#m";
                            }
                        }
                    }
                }
            }
            else if (first == "E_button")
            {
                // E root. The augmented spelling here is E, G#, C, because C_button is the key
                // eight semitones above E.
                Debug.Log("first is E");
                if (count == 1)
                {
                    return "E";
                }
                else
                {
                    if (second == "G#_button")
                    {
                        Debug.Log("second is G#");
                        if (third == "B_button")
                        {
                            Debug.Log("third is B");
                            Debug.Log("E!!");
                            if (count == 3)
                            {
                                return "E";
                            }
                        }
                        else if (third == "C_button")
                        {
                            Debug.Log("third is C");
                            Debug.Log("Eaug!!");
                            if (count == 3)
                            {
                                return "Eaug";
                            }
                        }
                    }
                    else if (second == "G_button")
                    {
                        Debug.Log("second is G");
                        if (third == "A#_button")
                        {
                            Debug.Log("third is A#");
                            Debug.Log("Edim!!");
                            if (count == 3)
                            {
                                return "Edim";
                            }
                        }
                        else if (third == "B_button")
                        {
                            Debug.Log("third is B");
                            Debug.Log("Em!!");
                            if (count == 3)
                            {
                                return "Em";
                            }
                            else
                            {
                                // E, G, B entered with count 4 needs D_button as the fourth key to
                                // return "Em7".
                                if (fourth == "D_button")
                                {
                                    Debug.Log("fourth is D");
                                    Debug.Log("Em7!!");
                                    if (count == 4)
                                    {
                                        return "Em7";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (first == "F_button")
            {
                // F root. F major can extend with E_button to "Fmaj7", and several spellings under
                // this root use keys that wrap past B back to C.
                Debug.Log("first is F");
                if (count == 1)
                {
                    return "F";
                }
                else
                {
                    if (second == "A_button")
                    {
                        Debug.Log("second is A");
                        if (third == "C_button")
                        {
                            Debug.Log("third is C");
                            Debug.Log("F!!");
                            if (count == 3)
                            {
                                return "F";
                            }
                            else
                            {
                                if (fourth == "E_button")
                                {
                                    Debug.Log("fourth is E");
                                    Debug.Log("Fmaj7!!");
                                    if (count == 4)
                                    {
                                        return "Fmaj7";
                                    }
                                }
                            }
                        }
                        else if (third == "C#_button")
                        {
                            Debug.Log("third is C#");
                            Debug.Log("Faug!!");
                            if (count == 3)
                            {
                                return "Faug";
                            }
                        }
                    }
                    else if (second == "G#_button")
                    {
                        Debug.Log("second is G#");
                        if (third == "B_button")
                        {
                            Debug.Log("third is B");
                            Debug.Log("Fdim!!");
                            if (count == 3)
                            {
                                return "Fdim";
                            }
                        }
                        else if (third == "C_button")
                        {
                            Debug.Log("third is C");
                            Debug.Log("Fm!!");
                            if (count == 3)
                            {
                                return "Fm";
                            }
                        }
                    }
                }
            }
            else if (first == "F#_button")
            {
                // F# root. Its diminished result is labelled "Gbdim", while the other three labels
                // use F#.
                Debug.Log("first is F#");
                if (count == 1)
                {
                    return "F#";
                }
                else
                {
                    if (second == "A#_button")
                    {
                        Debug.Log("second is A#");
                        if (third == "C#_button")
                        {
                            Debug.Log("third is C#");
                            Debug.Log("F#!!");
                            if (count == 3)
                            {
                                return "F#";
                            }
                        }
                        else if (third == "D_button")
                        {
                            Debug.Log("third is D");
                            Debug.Log("F#aug!!");
                            if (count == 3)
                            {
                                return "F#aug";
                            }
                        }
                    }
                    else if (second == "A_button")
                    {
                        Debug.Log("second is A");
                        if (third == "C_button")
                        {
                            Debug.Log("third is C");
                            Debug.Log("Gbdim!!");
                            if (count == 3)
                            {
                                return "Gbdim";
                            }
                        }
                        else if (third == "C#_button")
                        {
                            Debug.Log("third is C#");
                            Debug.Log("F#m!!");
                            if (count == 3)
                            {
                                return "F#m";
                            }
                        }
                    }
                }
            }
            else if (first == "G_button")
            {
                // G root. The augmented spelling uses D#_button as its top key, so G, B, D#
                // returns "Gaug".
                Debug.Log("first is G");
                if (count == 1)
                {
                    return "G";
                }
                else
                {
                    if (second == "B_button")
                    {
                        Debug.Log("second is B");
                        if (third == "D_button")
                        {
                            Debug.Log("third is D");
                            Debug.Log("G!!");
                            if (count == 3)
                            {
                                return "G";
                            }
                        }
                        else if (third == "D#_button")
                        {
                            Debug.Log("third is D#");
                            Debug.Log("Gaug!!");
                            if (count == 3)
                            {
                                return "Gaug";
                            }
                        }
                    }
                    else if (second == "A#_button")
                    {
                        Debug.Log("second is A#");
                        if (third == "C#_button")
                        {
                            Debug.Log("third is C#");
                            Debug.Log("Gdim!!");
                            if (count == 3)
                            {
                                return "Gdim";
                            }
                        }
                        else if (third == "D_button")
                        {
                            Debug.Log("third is D");
                            Debug.Log("Gm!!");
                            if (count == 3)
                            {
                                return "Gm";
                            }
                        }
                    }
                }
            }
            else if (first == "G#_button")
            {
                // G# root. Here the second slot is C_button or B_button, because the steps above
                // G# wrap around past B.
                Debug.Log("first is G#");
                if (count == 1)
                {
                    return "G#";
                }
                else
                {
                    if (second == "C_button")
                    {
                        Debug.Log("second is C");
                        if (third == "D#_button")
                        {
                            Debug.Log("third is D#");
                            Debug.Log("Ab!!");
                            if (count == 3)
                            {
                                return "Ab";
                            }
                        }
                        else if (third == "E_button")
                        {
                            Debug.Log("third is E#");
                            Debug.Log("Abaug!!");
                            if (count == 3)
                            {
                                return "Abaug";
                            }
                        }
                    }
                    else if (second == "B_button")
                    {
                        Debug.Log("second is B");
                        if (third == "D_button")
                        {
                            Debug.Log("third is D");
                            Debug.Log("Abdim!!");
                            if (count == 3)
                            {
                                return "Abdim";
                            }
                        }
                        else if (third == "D#_button")
                        {
                            Debug.Log("third is D#");
                            Debug.Log("G#m!!");
                            if (count == 3)
                            {
                                return "G#m";
                            }
                        }
                    }
                }
            }
            else if (first == "A_button")
            {
                // A root. This is the only triad with two four-note options, chosen by the fourth
                // slot.
                Debug.Log("first is A");
                if (count == 1)
                {
                    return "A";
                }
                else
                {
                    if (second == "C#_button")
                    {
                        Debug.Log("second is C#");
                        if (third == "E_button")
                        {
                            Debug.Log("third is E");
                            Debug.Log("A!!");
                            if (count == 3)
                            {
                                return "A";
                            }
                        }
                        else if (third == "F_button")
                        {
                            Debug.Log("third is F");
                            Debug.Log("Aaug!!");
                            if (count == 3)
                            {
                                return "Aaug";
                            }
                        }
                    }
                    else if (second == "C_button")
                    {
                        Debug.Log("second is C");
                        if (third == "D#_button")
                        {
                            Debug.Log("third is D#");
                            Debug.Log("Adim!!");
                            if (count == 3)
                            {
                                return "Adim";
                            }
                        }
                        else if (third == "E_button")
                        {
                            Debug.Log("third is E");
                            Debug.Log("Am!!");
                            if (count == 3)
                            {
                                return "Am";
                            }
                            else
                            {
                                // A, C, E plus G gives "Am7" and plus G# gives "Ammaj7". Any other
                                // fourth key, or a count other than 4, ends in "UnKnown".
                                if (fourth == "G_button")
                                {
                                    Debug.Log("fourth is G");
                                    Debug.Log("Am7!!");
                                    if (count == 4)
                                    {
                                        return "Am7";
                                    }
                                }
                                else if (fourth == "G#_button")
                                {
                                    Debug.Log("fourth is G#");
                                    Debug.Log("Ammaj7!!");
                                    if (count == 4)
                                    {
                                        return "Ammaj7";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (first == "A#_button")
            {
                // A# root. Major, augmented and diminished return Bb names, and minor returns
                // "A#m".
                Debug.Log("first is A#");
                if (count == 1)
                {
                    return "A#";
                }
                else
                {
                    if (second == "D_button")
                    {
                        Debug.Log("second is D");
                        if (third == "F_button")
                        {
                            Debug.Log("third is F");
                            Debug.Log("Bb!!");
                            if (count == 3)
                            {
                                return "Bb";
                            }
                        }
                        else if (third == "F#_button")
                        {
                            Debug.Log("third is F#");
                            Debug.Log("Bbaug!!");
                            if (count == 3)
                            {
                                return "Bbaug";
                            }
                        }
                    }
                    else if (second == "C#_button")
                    {
                        Debug.Log("second is C#");
                        if (third == "E_button")
                        {
                            Debug.Log("third is E");
                            Debug.Log("Bbdim!!");
                            if (count == 3)
                            {
                                return "Bbdim";
                            }
                        }
                        else if (third == "F_button")
                        {
                            Debug.Log("third is F");
                            Debug.Log("A#m!!");
                            if (count == 3)
                            {
                                return "A#m";
                            }
                        }
                    }
                }
            }
            else if (first == "B_button")
            {
                // B root, the last check. A first slot holding anything outside the twelve names,
                // including null, skips every branch.
                Debug.Log("first is B");
                if (count == 1)
                {
                    return "B";
                }
                else
                {
                    if (second == "D#_button")
                    {
                        Debug.Log("second is D#");
                        if (third == "F#_button")
                        {
                            Debug.Log("third is F#");
                            Debug.Log("B!!");
                            if (count == 3)
                            {
                                return "B";
                            }
                        }
                        else if (third == "G_button")
                        {
                            Debug.Log("third is G");
                            Debug.Log("Baug!!");
                            if (count == 3)
                            {
                                return "Baug";
                            }
                        }
                    }
                    else if (second == "D_button")
                    {
                        Debug.Log("second is D");
                        if (third == "F_button")
                        {
                            Debug.Log("third is F");
                            Debug.Log("Cdim!!");
                            if (count == 3)
                            {
                                return "Bdim";
                            }
                        }
                        else if (third == "F#_button")
                        {
                            Debug.Log("third is F#");
                            Debug.Log("Bm!!");
                            if (count == 3)
                            {
                                return "Bm";
                            }
                        }
                    }
                }
            }

            // Reached whenever the slots and count fit no spelling, as in the empty state, two
            // notes, an unlisted order, or a count that differs from the depth where matching
            // stopped.
            return "UnKnown";
        }
        
}
