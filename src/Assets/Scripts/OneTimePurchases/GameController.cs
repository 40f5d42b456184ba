/*
 * Top-level app controller. Start locks the screen to portrait, links a CameraControls object to
 * the two scene cameras, shows the main menu and picks a random floor texture. Only the main menu
 * or a single tool panel is visible at any time, and opening tool 2 switches to the 3D dice
 * camera. Start also keeps the required order: the camera controller must be created and filled
 * before ReturnToMainMenu uses it. The class also toggles audio mute with matching icons and shows
 * or hides the remove-ads button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class GameController : MonoBehaviour {

    public Camera BackgroundCamera;
    public Camera DiceRollerCamera;

    /// <summary>
    /// Plain object created in Start; any method that uses it fails if it runs before Start.
    /// </summary>
    CameraControls CameraController;

    public GameObject MainMenu;
    public GameObject[] Tools;
    
    public List<Image> MuteIcons;
    bool MuteToggle = false;
    public List<Sprite> MuteImages;

    public AudioSource AudioPlayer;

    public GameObject HideAdsButton;

    public List<Texture> WoodTextures;
    public Renderer Floor;

    // Use this for initialization
    void Start () {
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;

        Screen.orientation = ScreenOrientation.Portrait;

        CameraController = new CameraControls();

        InitializeCameraControls();
        ReturnToMainMenu();
        RandomlySelectFloor();
	}

    void InitializeCameraControls()
    {
        CameraController.BackgroundCamera = BackgroundCamera;
        CameraController.DiceRollerCamera = DiceRollerCamera;
    }

    /// <summary>
    /// Every tool is closed before the chosen one opens, so only one panel is ever shown.
    /// ToolNumber must be a valid index into Tools.
    /// </summary>
    public void OpenTool(int ToolNumber)
    {
        CloseMainMenu();
        CloseTools();
        Tools[ToolNumber].SetActive(true);

        // Only tool index 2 changes the camera; the other tools keep whichever camera is active.
        if(ToolNumber == 2)
        {
            CameraController.ChangeToThreeDRoller();
        }
    }

    public void ReturnToMainMenu()
    {
        CloseTools();
        MainMenu.SetActive(true);

        CameraController.ChangeToMainMenuCamera();
    }

    void CloseMainMenu()
    {
        MainMenu.SetActive(false);
    }

    void CloseTools()
    {
        foreach(GameObject Tool in Tools)
        {
            Tool.SetActive(false);
        }
    }

    /// <summary>
    /// MuteImages[0] is the unmuted icon and [1] the muted one; every icon in MuteIcons is updated
    /// together so they stay in step.
    /// </summary>
    public void ToggleMute()
    {
        if(MuteToggle)
        {
            MuteToggle = false;

            foreach(Image MuteIcon in MuteIcons)
            {
                MuteIcon.sprite = MuteImages[0];
            }
        }
        else
        {
            MuteToggle = true;

            foreach (Image MuteIcon in MuteIcons)
            {
                MuteIcon.sprite = MuteImages[1];
            }
        }

        AudioPlayer.mute = MuteToggle;
    }

    public void HideRemoveAdsButton()
    {
        HideAdsButton.SetActive(false);
    }

    public void ShowRemoveAdsButton()
    {
        HideAdsButton.SetActive(true);
    }

    void RandomlySelectFloor()
    {
        // The integer Random.Range leaves out its maximum, so the index runs from 0 to Count-1;
        // WoodTextures must not be empty.
        Floor.material.mainTexture = WoodTextures[Random.Range(0, WoodTextures.Count)];
    }
}
