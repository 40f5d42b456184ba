/*
 * Shows either the main menu or a single tool panel. At start it renders through the background
 * camera with the dice camera off. Unlike GameController, opening a tool here never switches
 * cameras.
 */
using UnityEngine;

public class PrimaryController : MonoBehaviour {

    public Camera BackgroundCamera;
    public Camera DiceRollerCamera;

    public GameObject MainMenu;
    public GameObject[] Tools;

    // Use this for initialization
    void Start () {
        DiceRollerCamera.enabled = false;
        BackgroundCamera.enabled = true;
    }

    /// <summary>
    /// ToolNumber must be a valid index into Tools.
    /// </summary>
    public void OpenTool(int ToolNumber)
    {
        CloseMainMenu();
        CloseTools();
        Tools[ToolNumber].SetActive(true);
    }

    public void ReturnToMainMenu()
    {
        CloseTools();
        MainMenu.SetActive(true);
    }

    void CloseMainMenu()
    {
        MainMenu.SetActive(false);
    }

    void CloseTools()
    {
        foreach (GameObject Tool in Tools)
        {
            Tool.SetActive(false);
        }
    }

}
