/*
 * Builds a random "first last" name and writes it to OutputNameText. The Male and Female flags
 * choose which first-name list is used, and NameType chooses the style: modern, elven, dwarven or
 * orcish. The gender toggle callbacks make sure at least one flag stays on. The style callbacks
 * set NameType and then call SetToggles, so the style toggles show only the style in effect. Each
 * list is filled in the inspector, and any list that can be picked must not be empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class NameGenerator : MonoBehaviour {

    public List<string> MaleFirstNames;
    public List<string> FemaleFirstNames;
    public List<string> LastNames;


    public List<string> ElfMaleFirstNames;
    public List<string> ElfFemaleFirstNames;
    public List<string> ElfLastNames;

    public List<string> DwarfMaleFirstNames;
    public List<string> DwarfFemaleFirstNames;
    public List<string> DwarfLastNames;

    public List<string> OrdMaleFirstNames;
    public List<string> OrdFemaleFirstNames;
    public List<string> OrdLastNames;

    public Text OutputNameText;

    /// <summary>
    /// Starts with only Male set.
    /// </summary>
    bool Male = true;
    bool Female = false;

    public Toggle MaleToggle;
    public Toggle FemaleToggle;

    //0 is none, 1 is modern, 2 is elven, 3 is dwarven, 4 is orcish
    int NameType = 1;

    public Toggle ModernToggle;
    public Toggle ElvishToggle;
    public Toggle DwarvishToggle;
    public Toggle OrcishToggle;

    /// <summary>
    /// When both flags are set, a coin flip chooses the gender. When neither is set, nothing is
    /// written, but SetMale and SetFeMale prevent that case.
    /// </summary>
    public void GenerateName()
    {
        if(Male && Female)
        {
            if(Random.Range(0.0f, 1.0f) > 0.5f)
            {
                AssaignName(GenerateRandomMaleName(), GenerateRandomLastName());
            }
            else
            {
                AssaignName(GenerateRandomFemaleName(), GenerateRandomLastName());
            }
        }
        else
        {
            if (Male)
            {
                AssaignName(GenerateRandomMaleName(), GenerateRandomLastName());
            }
            if (Female)
            {
                AssaignName(GenerateRandomFemaleName(), GenerateRandomLastName());
            }
        }
    }

    /// <summary>
    /// Indexes the list for the current NameType. Any value other than 1 to 4 returns a single
    /// space, so the whole name becomes three spaces.
    /// </summary>
    string GenerateRandomMaleName()
    {
        if(NameType == 1)
        {
            //Modern
            return MaleFirstNames[Random.Range(0, MaleFirstNames.Count)];
        }
        else if (NameType == 2)
        {
            //Elven
            return ElfMaleFirstNames[Random.Range(0, ElfMaleFirstNames.Count)];
        }
        else if (NameType == 3)
        {
            //Dwarven
            return DwarfMaleFirstNames[Random.Range(0, DwarfMaleFirstNames.Count)];
        }
        else if (NameType == 4)
        {
            //Orcish
            return OrdMaleFirstNames[Random.Range(0, OrdMaleFirstNames.Count)];
        }

        return " ";
    }

    string GenerateRandomFemaleName()
    {
        if (NameType == 1)
        {
            //Modern
            return FemaleFirstNames[Random.Range(0, FemaleFirstNames.Count)];
        }
        else if (NameType == 2)
        {
            //Elven
            return ElfFemaleFirstNames[Random.Range(0, ElfFemaleFirstNames.Count)];
        }
        else if (NameType == 3)
        {
            //Dwarven
            return DwarfFemaleFirstNames[Random.Range(0, DwarfFemaleFirstNames.Count)];
        }
        else if (NameType == 4)
        {
            //Orcish
            return OrdFemaleFirstNames[Random.Range(0, OrdFemaleFirstNames.Count)];
        }

        return " ";
    }

    string GenerateRandomLastName()
    {
        if (NameType == 1)
        {
            //Modern
            return LastNames[Random.Range(0, LastNames.Count)];
        }
        else if (NameType == 2)
        {
            //Elven
            return ElfLastNames[Random.Range(0, ElfLastNames.Count)];
        }
        else if (NameType == 3)
        {
            //Dwarven
            return DwarfLastNames[Random.Range(0, DwarfLastNames.Count)];
        }
        else if (NameType == 4)
        {
            //Orcish
            return OrdLastNames[Random.Range(0, OrdLastNames.Count)];
        }

        return " ";
    }

    /// <summary>
    /// First and last name are joined with one space.
    /// </summary>
    void AssaignName(string FirstName, string LastName)
    {
        OutputNameText.text = FirstName + " " + LastName;
    }

    /// <summary>
    /// Turning male on while female is also on switches the female toggle off in the UI; this
    /// method does not change the Female field. Turning male off while female is already off sets
    /// male back on, so one gender always stays selected.
    /// </summary>
    public void SetMale(bool Value)
    {
        Male = Value;

        if(Male && Female)
        {
            FemaleToggle.isOn = false;
        }
        if(!Male && !Female)
        {
            Male = true;
            MaleToggle.isOn = true;
        }
    }

    /// <summary>
    /// Mirrors SetMale: it unchecks the male toggle when both genders are on, and forces female
    /// back on when both are off.
    /// </summary>
    public void SetFeMale(bool Value)
    {
        Female = Value;

        if (Male && Female)
        {
            MaleToggle.isOn = false;
        }
        if (!Male && !Female)
        {
            Female = true;
            FemaleToggle.isOn = true;
        }
    }

    /// <summary>
    /// Copies both flags onto their toggles.
    /// </summary>
    public void UpdateToggles()
    {
        MaleToggle.isOn = Male;
        FemaleToggle.isOn = Female;
    }

    /// <summary>
    /// Only a true value changes NameType, but SetToggles runs either way. Example: unchecking
    /// Modern while it is the current style leaves NameType at 1, and SetToggles checks Modern
    /// again.
    /// </summary>
    public void SetModern(bool Value)
    {
        if(Value)
        {
            NameType = 1;
        }

        SetToggles();
    }

    public void SetElvish(bool Value)
    {
        if (Value)
        {
            NameType = 2;
        }

        SetToggles();
    }

    public void SetDwarvish(bool Value)
    {
        if (Value)
        {
            NameType = 3;
        }

        SetToggles();
    }

    public void SetOrcish(bool Value)
    {
        if (Value)
        {
            NameType = 4;
        }

        SetToggles();
    }

    /// <summary>
    /// For NameType 1 to 4, exactly one style toggle ends up on; for any other value, all four are
    /// off.
    /// </summary>
    void SetToggles()
    {
        if (NameType == 1)
        {
            ModernToggle.isOn = true;
        }
        else
        {
            ModernToggle.isOn = false;
        }

        if (NameType == 2)
        {
            ElvishToggle.isOn = true;
        }
        else
        {
            ElvishToggle.isOn = false;
        }

        if (NameType == 3)
        {
            DwarvishToggle.isOn = true;
        }
        else
        {
            DwarvishToggle.isOn = false;
        }

        if (NameType == 4)
        {
            OrcishToggle.isOn = true;
        }
        else
        {
            OrcishToggle.isOn = false;
        }
    }

}
