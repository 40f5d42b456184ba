/*
 * Runs a rock-paper-scissors-style throw: each symbol image on the active chop screen gets a
 * random sprite chosen from the enabled options. PerformChop either applies the result at once or
 * starts a 3-2-1 countdown, which Update advances through Timer; a Timer of 6 means idle.
 * ChopToggles records which of the six symbols may appear. ChopScreens holds one layout per number
 * of chops, and ActiveChopScreen is the one shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Serializable so each layout's screen object and symbol images can be filled in the inspector.
/// </summary>
[System.Serializable]
public class ChopScreeen
{
    public List<Image> ChopSymbols;

    public GameObject TheChopScreen;
}

public class RPSController : MonoBehaviour {

    public AudioSource SoundPlayer;
    public AudioClip ChopSound;

    public List<Sprite> ChopSymbols;
    public Sprite NullChopSymbol;

    /// <summary>
    /// Index order is rock, scissors, paper, bomb, spock, lizard, as set by the Toggle methods.
    /// ChopSymbols and OptionToggles must use the same order. Only the first three are enabled by
    /// default.
    /// </summary>
    bool[] ChopToggles = new bool[6] { true, true, true, false, false, false };

    public List<Toggle> OptionToggles;

    int NumberOfChopsToThrow = 1;


    public GameObject NumberOfChopsButton;

    public GameObject OptionsPanel;
    public GameObject NumberOfChopsPanel;

    public Text NumberOfChopsText;
    public GameObject NumberOfChopsTextBackground;

    bool CountdownTimer = true;
    public Text CountdowntimerText;
    /// <summary>
    /// 6 means idle; values from 0 up to 4 mean a countdown is running.
    /// </summary>
    float Timer = 6;

    // Use this for initialization
    void Start ()
    {
        // ToggleMultipleChops(false) sets ActiveChopScreen, which ClearChops and ApplyChops need
        // before any chop can happen.
        CloseOptions();
        ToggleMultipleChops(false);
        InitalizeChopToggles();
    }

    private void Update()
    {
        // Each later check overwrites the earlier one. Example: at Timer 1.5 the label goes to
        // "3", then "2". At exactly 0, on the first frame, no branch matches and the label is left
        // unchanged.
        if (Timer < 4)
        {
            if (Timer > 0) { CountdowntimerText.text = "3"; }
            if (Timer > 1) { CountdowntimerText.text = "2"; }
            if (Timer > 2) { CountdowntimerText.text = "1"; }

            if (Timer > 3)
            {
                CountdowntimerText.text = string.Empty;
                ApplyChops();
                // Returning to 6 ends the countdown and lets PerformChop accept the next throw.
                Timer = 6;
            }

            Timer += Time.deltaTime;
        }
        
    }

    public List<ChopScreeen> ChopScreens;
    ChopScreeen ActiveChopScreen;
    /// <summary>
    /// Ignored while a countdown is running. Otherwise the symbols are cleared first, and the
    /// result is shown either now or when the countdown ends.
    /// </summary>
    public void PerformChop()
    {
        if(Timer >= 6)
        {
            ClearChops();

            if(CountdownTimer)
            {
                Timer = 0;
            }
            else
            {
                ApplyChops(); 
            }
        }
    }

    /// <summary>
    /// The sound plays once per throw. Each symbol is turned 180 degrees about Y and gets its own
    /// random sprite.
    /// </summary>
    void ApplyChops()
    {
        SoundPlayer.PlayOneShot(ChopSound);

        foreach (Image ChopSymbol in ActiveChopScreen.ChopSymbols)
        {
            ChopSymbol.gameObject.transform.Rotate(0, 180, 0);
            ChopSymbol.sprite = ObtainRandomSymbol();
        }
    }

    /// <summary>
    /// Picks uniformly among the enabled symbols. It counts them, draws k from 1 to that count, and
    /// returns the k-th enabled one. Example: if only indices 0 and 2 are enabled and k is 2, it
    /// returns ChopSymbols[2]. If none are enabled, it returns NullChopSymbol.
    /// </summary>
    Sprite ObtainRandomSymbol()
    {
        int ValidSymbols = 0;

        foreach (bool ChopToggle in ChopToggles)
        {
            if(ChopToggle == true)
            {
                ValidSymbols++;
            }
        }

        if (ValidSymbols == 0)
            return NullChopSymbol;

        int Counter = Random.Range(1, ValidSymbols + 1);
        int SpriteCounter = -1;

        foreach (bool ChopToggle in ChopToggles)
        {    
            SpriteCounter++;

            if (ChopToggle == true)
            {
                Counter--;

                if (Counter == 0)
                    return ChopSymbols[SpriteCounter];
            }
        }

        // Fallback after the loop; given the count above, the loop has already returned.
        return ChopSymbols[0];
    }

    /// <summary>
    /// Copies the default flags onto the six option toggles, so OptionToggles needs at least six
    /// entries in the same order.
    /// </summary>
    void InitalizeChopToggles()
    {
        OptionToggles[0].isOn = ChopToggles[0];
        OptionToggles[1].isOn = ChopToggles[1];
        OptionToggles[2].isOn = ChopToggles[2];
        OptionToggles[3].isOn = ChopToggles[3];
        OptionToggles[4].isOn = ChopToggles[4];
        OptionToggles[5].isOn = ChopToggles[5];
    }

    /// <summary>
    /// NewChopsNumber is one-based: 1 selects ChopScreens[0].
    /// </summary>
    public void SelectNumberOfChops(int NewChopsNumber)
    {
        NumberOfChopsToThrow = NewChopsNumber;
        NumberOfChopsPanel.SetActive(false);
        NumberOfChopsText.text = NewChopsNumber.ToString();
        NumberOfChopsTextBackground.SetActive(true);
        ActivateChopScreen(NewChopsNumber);
    }

    public void OpenNumberOfChopsPanel()
    {
        NumberOfChopsPanel.SetActive(true);
    }

    /// <summary>
    /// Opening options cancels any running countdown without showing a result.
    /// </summary>
    public void OpenOptionsPanel()
    {
        OptionsPanel.SetActive(true);
        Timer = 6;
        CountdowntimerText.text = string.Empty;
    }

    public void CloseOptions()
    {
        OptionsPanel.SetActive(false);
        NumberOfChopsPanel.SetActive(false);
    }

    /// <summary>
    /// Turning multiple chops off also resets the count to one and shows the first chop screen.
    /// </summary>
    public void ToggleMultipleChops(bool TheToggle)
    {
        if(TheToggle)
        {
            NumberOfChopsButton.SetActive(true);
            NumberOfChopsText.gameObject.SetActive(true);
            NumberOfChopsTextBackground.SetActive(true);
        }
        else
        {
            NumberOfChopsButton.SetActive(false);
            NumberOfChopsText.gameObject.SetActive(false);
            NumberOfChopsTextBackground.SetActive(false);

            NumberOfChopsToThrow = 1;
            NumberOfChopsText.text = "1";
            ActivateChopScreen(1);
        }
    }

    /// <summary>
    /// Hides every layout, then shows only the one for this count and blanks its symbols.
    /// </summary>
    void ActivateChopScreen(int NumberOfChops)
    {
        foreach(ChopScreeen ChopScreen in ChopScreens)
        {
            ChopScreen.TheChopScreen.SetActive(false);
        }

        ActiveChopScreen = ChopScreens[NumberOfChops - 1];
        ActiveChopScreen.TheChopScreen.SetActive(true);

        ClearChops();
    }

    /// <summary>
    /// Each symbol is blanked and, with a 50% chance, turned 180 degrees about Y.
    /// </summary>
    void ClearChops()
    {
        foreach (Image ChopSymbol in ActiveChopScreen.ChopSymbols)
        {
            ChopSymbol.sprite = NullChopSymbol;

            if (Random.value > 0.5)
            {
                ChopSymbol.transform.Rotate(0, 180, 0);
            }
        }
    }

    public void ToggleRock(bool TheToggle)
    {
        ChopToggles[0] = TheToggle;
    }

    public void ToggleScissors(bool TheToggle)
    {
        ChopToggles[1] = TheToggle;
    }

    public void TogglePaper(bool TheToggle)
    {
        ChopToggles[2] = TheToggle;
    }

    public void ToggleBomb(bool TheToggle)
    {
        ChopToggles[3] = TheToggle;
    }

    public void ToggleSpock(bool TheToggle)
    {
        ChopToggles[4] = TheToggle;
    }

    public void ToggleLizard(bool TheToggle)
    {
        ChopToggles[5] = TheToggle;
    }

    /// <summary>
    /// Affects only the next PerformChop; a countdown that is already running carries on.
    /// </summary>
    public void ToggleCountdownTimer(bool TheToggle)
    {
        CountdownTimer = TheToggle;
    }
}
