/*
 * Rolls any number of dice of one kind without physics and shows the results as text. UI callbacks
 * set the state: SidestoRoll, NumToRoll, NumToAdd and RollOrder. The calculator keypad enters
 * either the dice count or the bonus added per roll, and CalcForDice chooses which one its keys
 * change. RollDice lists the rolls in generated, ascending or descending order. It shows a total
 * only when more than one die is rolled or a bonus is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MassDieRoller : MonoBehaviour {

    public Sprite SelectedDieBackground;
    public Sprite NormalDieBackground;

    public List<Image> DieButtonBackgrounds;

    /// <summary>
    /// Defaults to one six-sided die.
    /// </summary>
    int SidestoRoll = 6;
    int NumToRoll = 1;

    public GameObject RollPanel;
    public Text RollPanelText;
    public Text TotalText;

    public GameObject CalculatorBase;
    public Text NumberOfDiceToRollText;

    int CalculatorTotal = 0;
    int NumToAdd = 0;

    bool CalcForDice = false;

    public Text CalculatorTypeText;

    public Text AddedToEachRollText;

    public Text RollOrderButtonText;
    /// <summary>
    /// 0 keeps the rolls in generated order, 1 ascending, 2 descending; ChangeOrder cycles through
    /// these values.
    /// </summary>
    int RollOrder = 0;

    public void Start()
    {
        UpdateDiceToBeRolledText();
        CloseCalculator();
        UpdateRollOrderButton();
    }
    
    public void RollDice()
    {
        UpdateDiceToBeRolledText();
        CloseCalculator();
        int RerollCounter = 0;
        int Total = 0;

        if (RollOrder == 0)
        {

            // A do-while loop runs at least once, so at least one die is always rolled. The first
            // roll replaces the old text and each later roll is appended after ", ".
            do
            {
                int RollNum = ObtainRandomDieroll();
                if (RerollCounter == 0)
                {
                    RollPanelText.text = RollNum.ToString();
                    Total = RollNum;
                }
                else
                {
                    RollPanelText.text = RollPanelText.text + ", " + RollNum.ToString();
                    Total += RollNum;
                }
                RerollCounter++;

            } while (RerollCounter < NumToRoll);
        }
        else
        {
            RollPanelText.text = string.Empty;
            
            List<int> RollsList = new List<int>();

            Total = 0;

            do
            {
                int RollNum = ObtainRandomDieroll();
                RollsList.Add(RollNum);
                Total += RollNum;
                RerollCounter++;

            } while (RerollCounter < NumToRoll);

            // Sorting is always ascending. The ascending case appends ", n" for each roll and then
            // trims the leading comma and space. The descending case prepends "n, ", so the
            // largest value ends up first, and then trims the trailing space and comma. Example:
            // rolls 5, 2, 4 give "2, 4, 5" or "5, 4, 2".
            RollsList.Sort();

            if (RollOrder == 1)
            {
                foreach(int RollNum in RollsList)
                {
                    RollPanelText.text = RollPanelText.text + ", " + RollNum.ToString();
                }

                RollPanelText.text = RollPanelText.text.TrimStart(',');
                RollPanelText.text = RollPanelText.text.TrimStart(' ');
            }
            else
            {
                foreach (int RollNum in RollsList)
                {
                    RollPanelText.text = RollNum.ToString() + ", " + RollPanelText.text;
                }

                RollPanelText.text = RollPanelText.text.TrimEnd(' ');
                RollPanelText.text = RollPanelText.text.TrimEnd(',');
            }
        }

        // The bonus is added once per die. Example: three dice with +2 whose rolls sum to 10 show
        // "Total: 16 (10 + 6)". A single die with no bonus blanks the line with one space.
        if (NumToRoll > 1 || NumToAdd > 0)
        {
            if(NumToAdd > 0)
            {
                TotalText.text = "Total: " + (Total + (NumToAdd*NumToRoll)) + " (" + Total + " + " + (NumToAdd * NumToRoll) + ")";
            }
            else
            {
                TotalText.text = "Total: " + Total;
            }
        }
        else
        {
            TotalText.text = " ";
        }
    }

    int ObtainRandomDieroll()
    {
        // The integer Random.Range leaves out its maximum, so this returns 1 to SidestoRoll.
        return Random.Range(1, SidestoRoll + 1);
    }

    /// <summary>
    /// All six backgrounds are reset, then the one for the chosen die is highlighted.
    /// DieButtonBackgrounds must follow the order 4, 6, 8, 10, 12, 20. Any other side count is
    /// still stored, but no button is highlighted.
    /// </summary>
    public void SetDice(int Sides)
    {
        SidestoRoll = Sides;

        foreach(Image DieButton in DieButtonBackgrounds)
        {
            DieButton.sprite = NormalDieBackground;
        }

        switch (Sides)
        {
            case 4:
                DieButtonBackgrounds[0].sprite = SelectedDieBackground;
                break;

            case 6:
                DieButtonBackgrounds[1].sprite = SelectedDieBackground;
                break;
            
            case 8:
                DieButtonBackgrounds[2].sprite = SelectedDieBackground;
                break;

            case 10:
                DieButtonBackgrounds[3].sprite = SelectedDieBackground;
                break;

            case 12:
                DieButtonBackgrounds[4].sprite = SelectedDieBackground;
                break;

            case 20:
                DieButtonBackgrounds[5].sprite = SelectedDieBackground;
                break;
        }
    }

    public void SetNumberToRoll(int NumberToRoll)
    {
        NumToRoll = NumberToRoll;
    }

    /// <summary>
    /// Digits are appended while the value is under 100, which allows up to three digits. The next
    /// key press starts over. Example: 1, 2, 3 gives 123, and then pressing 4 gives 4.
    /// </summary>
    public void CalculatorButtonPress(int Value)
    {
        if (CalculatorTotal < 100)
        {
            CalculatorTotal = (CalculatorTotal * 10) + Value;
        }
        else
        {
            CalculatorTotal = Value;
        }

        if(CalcForDice)
        {
            NumToRoll = CalculatorTotal;

            // A dice count of zero becomes one, but a bonus of zero is allowed.
            if (NumToRoll == 0)
                NumToRoll = 1;
        }
        else
        {
            NumToAdd = CalculatorTotal;
        }

        UpdateDiceToBeRolledText();
    }

    /// <summary>
    /// Only the value being edited is reset: a count of one die, or a bonus of zero.
    /// </summary>
    public void CalculatorClearButtonPress()
    {
        if(CalcForDice)
        {
            NumToRoll = 1;
            CalculatorTotal = 0;
        }
        else
        {
            NumToAdd = 0;
            CalculatorTotal = 0;
        }

        UpdateDiceToBeRolledText();
    }

    void UpdateDiceToBeRolledText()
    {
        if (NumToRoll == 1)
        {
            NumberOfDiceToRollText.text = NumToRoll.ToString() + " Die roll";
        }
        else
        {
            NumberOfDiceToRollText.text = NumToRoll.ToString() + " Dice to roll";
        }

        AddedToEachRollText.text = NumToAdd + " Added to each roll";
    }

    /// <summary>
    /// The entry buffer starts empty, but the previous dice count or bonus stays in effect until a
    /// key is pressed.
    /// </summary>
    public void OpenCalculator(bool forDiceNum)
    {
        CalculatorBase.SetActive(true);
        CalculatorTotal = 0;
        if (forDiceNum)
        {
            UpdateDiceToBeRolledText();
            CalcForDice = true;
            CalculatorTypeText.text = "Number of Dice";
        }
        else
        {
            CalcForDice = false;
            CalculatorTypeText.text = "Number added to each roll";    
        }
    }

    /// <summary>
    /// Cycles 0, 1, 2, then back to 0.
    /// </summary>
    public void ChangeOrder()
    {
        RollOrder++;

        if(RollOrder > 2)
        {
            RollOrder = 0;
        }
        
        UpdateRollOrderButton();
    }

    void UpdateRollOrderButton()
    {
        switch (RollOrder)
        {
            case (0):
                RollOrderButtonText.text = "Random order";
                break;

            case (1):
                RollOrderButtonText.text = "Ascending order";
                break;

            case (2):
                RollOrderButtonText.text = "Descending order";
                break;
        }
    }

    public void CloseCalculator()
    {
        CalculatorBase.SetActive(false);
        UpdateDiceToBeRolledText();
    }

}
