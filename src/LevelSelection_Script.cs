/*
 * Drives the level-selection screen from PlayerPrefs unlock flags. Start hides every
 * unlocked-level button. Each frame, LevelHandler then shows the unlocked button and hides the
 * locked one for each level whose LevelN key is 1. Slot i in both arrays serves level i+1. The
 * public Level_SelectionN and Back methods store the chosen index under SelectLevel, load the
 * matching scene and play the button sound.
 */
using UnityEngine;

public class LevelSelection_Script : MonoBehaviour
{
    /// <summary>
    /// These are parallel arrays: LevelHandler reads indices 0 to 7 of both, so each needs at least
    /// eight entries.
    /// </summary>
    public GameObject[] UnLockedButton;
    public GameObject[] LockedButton;
    public AudioClip buttonSound;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < UnLockedButton.Length; i++)
        {
            UnLockedButton[i].SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        LevelHandler();
    }

    void LevelHandler()
    {
        // Level 1 is open whether its key is 0 or 1. GetInt returns 0 for a missing key, so on a
        // fresh install level 1 shows as unlocked while levels 2 to 8 stay locked.
        if (PlayerPrefs.GetInt("Level1") == 0 || PlayerPrefs.GetInt("Level1") == 1)
        {
            UnLockedButton[0].SetActive(true);
            LockedButton[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            UnLockedButton[1].SetActive(true);
            LockedButton[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            UnLockedButton[2].SetActive(true);
            LockedButton[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            UnLockedButton[3].SetActive(true);
            LockedButton[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            UnLockedButton[4].SetActive(true);
            LockedButton[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            UnLockedButton[5].SetActive(true);
            LockedButton[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level7") == 1)
        {
            UnLockedButton[6].SetActive(true);
            LockedButton[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level8") == 1)
        {
            UnLockedButton[7].SetActive(true);
            LockedButton[7].SetActive(false);
        }

    }
    /// <summary>
    /// SelectLevel is zero-based: this button stores 0 and the eighth button stores 7.
    /// </summary>
    public void Level_Selection1()
    {

        PlayerPrefs.SetInt("SelectLevel", 0);
        Application.LoadLevel("GamePlay1");
        menubtnsound();

    }
    public void Level_Selection2()
    {
        PlayerPrefs.SetInt("SelectLevel", 1);
        Application.LoadLevel("GamePlay2");
        menubtnsound();

    }
    public void Level_Selection3()
    {
        PlayerPrefs.SetInt("SelectLevel", 2);
        Application.LoadLevel("GamePlay3");
        menubtnsound();

    }
    public void Level_Selection4()
    {
        PlayerPrefs.SetInt("SelectLevel", 3);
        Application.LoadLevel("GamePlay4");
        menubtnsound();

    }
    public void Level_Selection5()
    {
        PlayerPrefs.SetInt("SelectLevel", 4);
        Application.LoadLevel("GamePlay5");
        menubtnsound();

    }
    public void Level_Selection6()
    {
        PlayerPrefs.SetInt("SelectLevel", 5);
        Application.LoadLevel("GamePlay6");
        menubtnsound();

    }
    public void Level_Selection7()
    {
        PlayerPrefs.SetInt("SelectLevel", 6);
        Application.LoadLevel("GamePlay7");
        menubtnsound();

    }
    public void Level_Selection8()
    {
        PlayerPrefs.SetInt("SelectLevel", 7);
        Application.LoadLevel("GamePlay8");
        menubtnsound();

    }

    public void Back()
    {
        Application.LoadLevel("mainmenu");
        menubtnsound();
    }
    void Level_Locked_UnLocked()
    {

        // The loop runs from 2 up to the array length inclusive. With eight buttons it clears the
        // unlock and star keys for levels 2 to 8 and leaves Level1 untouched. Each pass also
        // zeroes star_level_1 and Score.
        for (int i = 2; i <= UnLockedButton.Length; ++i)
        {
            PlayerPrefs.SetInt("Level" + i, 0);
            
            PlayerPrefs.SetInt("star_level_1", 0);
            PlayerPrefs.SetInt("star_level_" + i, 0);
            PlayerPrefs.SetInt("Score", 0);
        }
        Debug.Log("Unlocked Level" + (PlayerPrefs.GetInt("SelectLevel") + 1) + "=" + PlayerPrefs.GetInt("Level" + (PlayerPrefs.GetInt("SelectLevel") + 1)));
    }

    void menubtnsound()
    {
        audio.PlayOneShot(buttonSound);
    }
}
