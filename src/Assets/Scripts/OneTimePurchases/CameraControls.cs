/*
 * Switches rendering between two cameras by enabling one and disabling the other; both camera
 * fields must be assigned before either method runs.
 */
using UnityEngine;

public class CameraControls {

    public Camera BackgroundCamera;
    public Camera DiceRollerCamera;

	public void ChangeToThreeDRoller()
    {
        DiceRollerCamera.enabled = true;
        BackgroundCamera.enabled = false;
    }
    
    public void ChangeToMainMenuCamera()
    {
        DiceRollerCamera.enabled = false;
        BackgroundCamera.enabled = true;
    }
}
