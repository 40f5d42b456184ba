/*
 * Groups one die object with its rigidbody, renderer and bounce script.
 */
using UnityEngine;

[System.Serializable]
public class Dice
{
    public GameObject Die;
    public Rigidbody TheRigidbody;
    public Renderer TheRenderer;
    public BounceAway DieScript;
}
