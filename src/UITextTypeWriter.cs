/*
 * Shows the current objective for the saved level as typewriter text. Awake finds the
 * DriveModeManager and calls typeText, which reads the level number from PlayerPrefs and the
 * manager's objectiveCounter, picks one sentence, moves it into story and clears the label.
 * PlayText then appends one character per step, waiting 0.03 seconds and playing the writing sound
 * after each, and closeScreen hides the parent object five seconds later. skipTyping hides the
 * parent at once, which also ends the running coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UITextTypeWriter : MonoBehaviour {

    private Text txt;
    /// <summary>
    /// Full sentence to type; PlayText reads it while txt.text grows from empty.
    /// </summary>
    private string story;

    DriveModeManager driveManager;

    /// <summary>
    /// Each objectiveArrayN holds the objectives of level N in order, and typeText indexes it with
    /// objectiveCounter, so for level 1 the counter must stay between 0 and 4 or the lookup throws.
    /// </summary>
    string[] objectiveArray1 = new string[] {
        "Load the Limo Car to transport truck. ",
        "Take this truck to train station",
        "Unload the Limo. Now load it to train.",
        "Drive the train to Destinaton.",
        "Unload the Limo and Park it to given Destination."
    };

    string[] objectiveArray2 = new string[] {
        "Drive the limo to fuel station for refueling.",
        "Go and pick the passenger from hotel. ",
        "Drop the passenger at Train station."
    };

    string[] objectiveArray3 = new string[] {
        "Take your limo to workshop.",
        " Pick the passenger from train station.",
        "Drop the passenger to hospital.",
    };

    string[] objectiveArray4 = new string[] {
        "Load the limo to transport truck.",
        "Take it to airstrip. ",
        "Unload the limo and load it to airplane.",
        "Fly the plane.",
    };

    string[] objectiveArray5 = new string[] {
        "Unload Limo from airplane. load it to transport truck. ",
        "Take the truck to destination. ",
        "Unload limo and park it.",
    };

    string[] objectiveArray6 = new string[] {
        "Pick the passenger.", 
        " Refuel the limo",
        " Drop the passenger to hotel.",
    };

    string[] objectiveArray7 = new string[] {
        "Take limo to train station and Load it into train. ",
        "Take train on next station.",
        "Unload limo  and load again to plane",
        "Fly the plane.",
    };

    string[] objectiveArray8 = new string[] {
        "Unload limo from plane. Load it to train.",
        " Take train to other station. ",
        "Unload limo and park to destination.",
    };

    string[] objectiveArray9 = new string[] {
        "Now drive the limo to hospital and Pick the passenger.",
        "Drop passenger to hotel. ",
        "Refuel the car",
        " Park it to destination.",
    };

    string[] objectiveArray10 = new string[] {
        "Load limo to truck.",
        "Go to train station.",
        "Load limo to train.",
        "Go to destination.",
        "Unload limo. Drive it to destination and Park.",
    };

    void Awake()
    {
        // Must run before typeText, which reads objectiveCounter from this manager; if no object
        // has this name, Find returns null and this line throws.
        driveManager = GameObject.Find("DriveModeManager").GetComponent<DriveModeManager>();
        typeText();
    }
    /// <summary>
    /// This method is used for type writer functionality.
    /// </summary>
    public void typeText()
    {
        txt = GetComponent<Text>();

        // Levels outside 1 to 10 match no case, so the label keeps whatever text it already had
        // and that text is typed again.
        switch (PlayerPrefs.GetInt("levelno"))
        {
            case 1:
                Debug.Log("level no is: " + PlayerPrefs.GetInt("levelno"));
                txt.text = objectiveArray1[driveManager.objectiveCounter];
                break;
            case 2:
                Debug.Log("level no is: " + driveManager.objectiveCounter);
                txt.text = objectiveArray2[driveManager.objectiveCounter];
                break;
            case 3:
                Debug.Log("level no is: " + PlayerPrefs.GetInt("levelno"));
                txt.text = objectiveArray3[driveManager.objectiveCounter];
                break;
            case 4:
                Debug.Log("level no is: " + PlayerPrefs.GetInt("levelno"));
                txt.text = objectiveArray4[driveManager.objectiveCounter];
                break;
            case 5:
                Debug.Log("level no is: " + PlayerPrefs.GetInt("levelno"));
                txt.text = objectiveArray5[driveManager.objectiveCounter];
                break;
            case 6:
                Debug.Log("level no is: " + PlayerPrefs.GetInt("levelno"));
                txt.text = objectiveArray6[driveManager.objectiveCounter];
                break;
            case 7:
                Debug.Log("level no is: " + PlayerPrefs.GetInt("levelno"));
                txt.text = objectiveArray7[driveManager.objectiveCounter];
                break;
            case 8:
                Debug.Log("level no is: " + PlayerPrefs.GetInt("levelno"));
                txt.text = objectiveArray8[driveManager.objectiveCounter];
                break;
            case 9:
                Debug.Log("level no is: " + PlayerPrefs.GetInt("levelno"));
                txt.text = objectiveArray9[driveManager.objectiveCounter];
                break;
            case 10:
                Debug.Log("level no is: " + PlayerPrefs.GetInt("levelno"));
                txt.text = objectiveArray10[driveManager.objectiveCounter];
                break;
        }

        // Moving the chosen text into story and clearing the label lets PlayText rebuild it
        // character by character; calling typeText again does not stop an earlier PlayText.
        story = txt.text;
        txt.text = string.Empty;
        // Started by name, so renaming PlayText breaks this call without a compile error.
        StartCoroutine("PlayText");
    }

    IEnumerator PlayText()
    {
        foreach (char i in story)
        {
            txt.text += i;
            // At 0.03 seconds per character, a 40-character objective takes about 1.2 seconds to
            // type, before the five-second close delay.
            yield return new WaitForSeconds(0.03f);
            // The sound plays after each character's delay, and only when the sound manager has a
            // writing source set.
            if (SoundManager.instance.effectsWritting != null)
            {
                SoundManager.instance.PlaySingle(SoundManager.instance.effectsWritting.clip);
            }
        }
        StartCoroutine("closeScreen");
    }
    /// <summary>
    /// This coroutine is automatically called when text stops writting. So it closes the current panel.
    /// </summary>
    IEnumerator closeScreen()
    {
        // The panel stays visible for five seconds after the last character appears.
        yield return new WaitForSeconds(5);
        if(transform.parent.gameObject!=null)
        transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// This method is used to skip typing of current text.
    /// </summary>
    public void skipTyping()
    {
        SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
        // Deactivating the parent also stops PlayText and closeScreen on this component, so no
        // further characters or sounds follow.
        transform.parent.gameObject.SetActive(false);
    }
}
