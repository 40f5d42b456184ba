/*
 * Rolls physical 3D dice from pools of reusable, inactive die objects. For the first 50 frames,
 * Update calls PoolaDie, which adds one die of each of the six kinds per frame, so each pool grows
 * to 50. RollDice takes the first inactive die for the requested side count, gives it a random
 * texture, drops it at DiceDropPoint with random force and torque, and records it in ActiveDice.
 * ClearRolledDice deactivates everything recorded, which frees those dice for reuse. A mouse
 * release over an object tagged "Dice", seen through DieCam, throws that die again from the drop
 * point.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DiceRoller : MonoBehaviour {

    public Camera DieCam;
    /// <summary>
    /// World position that every rolled or rerolled die is moved to before force is applied.
    /// </summary>
    public Vector3 DiceDropPoint = new Vector3(3, 10, -4);

    /// <summary>
    /// PoolaDie reads indices 0 to 5, in the order 4, 6, 8, 10, 12 and 20 sides, so at least six
    /// prefabs are needed.
    /// </summary>
    public GameObject[] DiePrefabs;

    /// <summary>
    /// ObtainRandomTexture picks one entry at random, so each array needs at least one texture
    /// before its die kind can be rolled.
    /// </summary>
    public Texture[] DTwentyTextures;
    public Texture[] DTwelveTextures;
    public Texture[] DTenTextures;
    public Texture[] DEightTextures;
    public Texture[] DSixTextures;
    public Texture[] DFourTextures;

    /// <summary>
    /// PoolaDie appends to these lists without creating them, so each must already exist before the
    /// first Update.
    /// </summary>
    public List<Dice> PooledFourSided;
    public List<Dice> PooledSixSided;
    public List<Dice> PooledEightSided;
    public List<Dice> PooledTenSided;
    public List<Dice> PooledTwelveSided;
    public List<Dice> PooledTwentySided;
    /// <summary>
    /// Dice shown by RollDice since the last ClearRolledDice; rerolling a die by clicking it does
    /// not add it again.
    /// </summary>
    public List<Dice> ActiveDice;

    RaycastHit hit;

    /// <summary>
    /// Counts the frames that have pooled so far; pooling stops once it reaches 50.
    /// </summary>
    int TotalPooled = 0;

    /// <summary>
    /// Scratch reference to the die PoolaDie built most recently; RollDice declares its own local
    /// of the same name instead of using this.
    /// </summary>
    public Dice Holder;
    
	public void Update()
    {
        // Pooling is spread over frames, so a roll made in the first frames can find a pool with
        // fewer than 50 dice, or an empty one.
        if(TotalPooled < 50)
        {
            PoolaDie();
            TotalPooled++;
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Clicks are handled only while DieCam is active and enabled, i.e. while the roller
            // view is showing.
            if(DieCam.isActiveAndEnabled)
            {
                Ray RayCast = DieCam.ScreenPointToRay(Input.mousePosition);

                // The ray reaches at most 100 units, and only a hit tagged "Dice" leads to any
                // action.
                if (Physics.Raycast(RayCast, out hit, 100.0f))
                {
                    Debug.Log("Hit detected " + hit.transform.tag);
                    string Tag = hit.transform.tag;

                    switch(Tag)
                    {
                        case ("Dice"):
                            ReRolleADie(hit.transform.gameObject);
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Six identical blocks, one per die kind. Each instantiates a prefab, deactivates it, and
    /// caches its Rigidbody, Renderer and BounceAway so a roll does not have to look them up.
    /// </summary>
    public void PoolaDie()
    {
        Holder = new Dice();
        Holder.Die = Instantiate(DiePrefabs[0]);
        // Being inactive is the only mark that a die is free: FindActivatable hands out only dice
        // with activeSelf false.
        Holder.Die.SetActive(false);
        Holder.TheRigidbody = Holder.Die.GetComponent<Rigidbody>();
        Holder.TheRenderer = Holder.Die.GetComponent<Renderer>();
        Holder.DieScript = Holder.Die.GetComponent<BounceAway>();

        PooledFourSided.Add(Holder);

        Holder = new Dice();
        Holder.Die = Instantiate(DiePrefabs[1]);
        Holder.Die.SetActive(false);
        Holder.TheRigidbody = Holder.Die.GetComponent<Rigidbody>();
        Holder.TheRenderer = Holder.Die.GetComponent<Renderer>();
        Holder.DieScript = Holder.Die.GetComponent<BounceAway>();

        PooledSixSided.Add(Holder);

        Holder = new Dice();
        Holder.Die = Instantiate(DiePrefabs[2]);
        Holder.Die.SetActive(false);
        Holder.TheRigidbody = Holder.Die.GetComponent<Rigidbody>();
        Holder.TheRenderer = Holder.Die.GetComponent<Renderer>();
        Holder.DieScript = Holder.Die.GetComponent<BounceAway>();

        PooledEightSided.Add(Holder);

        Holder = new Dice();
        Holder.Die = Instantiate(DiePrefabs[3]);
        Holder.Die.SetActive(false);
        Holder.TheRigidbody = Holder.Die.GetComponent<Rigidbody>();
        Holder.TheRenderer = Holder.Die.GetComponent<Renderer>();
        Holder.DieScript = Holder.Die.GetComponent<BounceAway>();

        PooledTenSided.Add(Holder);

        Holder = new Dice();
        Holder.Die = Instantiate(DiePrefabs[4]);
        Holder.Die.SetActive(false);
        Holder.TheRigidbody = Holder.Die.GetComponent<Rigidbody>();
        Holder.TheRenderer = Holder.Die.GetComponent<Renderer>();
        Holder.DieScript = Holder.Die.GetComponent<BounceAway>();

        PooledTwelveSided.Add(Holder);

        Holder = new Dice();
        Holder.Die = Instantiate(DiePrefabs[5]);
        Holder.Die.SetActive(false);
        Holder.TheRigidbody = Holder.Die.GetComponent<Rigidbody>();
        Holder.TheRenderer = Holder.Die.GetComponent<Renderer>();
        Holder.DieScript = Holder.Die.GetComponent<BounceAway>();

        PooledTwentySided.Add(Holder);
    }

    /// <summary>
    /// A side count other than 4, 6, 8, 10, 12 or 20, or a pool with no free die, leaves Holder
    /// null and the roll does nothing.
    /// </summary>
    public void RollDice(int Sides)
    {
        Dice Holder = null;

        switch(Sides)
        {
            case (4):
                Holder = FindActivatable(PooledFourSided);
                break;

            case (6):
                Holder = FindActivatable(PooledSixSided);
                break;

            case (8):
                Holder = FindActivatable(PooledEightSided);
                break;

            case (10):
                Holder = FindActivatable(PooledTenSided);
                break;

            case (12):
                Holder = FindActivatable(PooledTwelveSided);
                break;

            case (20):
                Holder = FindActivatable(PooledTwentySided);
                break;
        }

        if (Holder == null)
            return;

        Holder.Die.SetActive(true);
        // The texture is picked on every roll, so a reused die can come back with a different
        // look.
        Holder.TheRenderer.material.mainTexture = ObtainRandomTexture(Sides);
        Holder.Die.transform.position = DiceDropPoint;
        // The integer Random.Range leaves out its maximum, so the sideways force on x and z runs
        // from -200 to 199 with no vertical part, and the torque on each axis runs from -400 to
        // 399.
        Holder.TheRigidbody.AddForce(Random.Range(-200, 200), 0, Random.Range(-200, 200));
        Holder.TheRigidbody.AddTorque(Random.Range(-400, 400), Random.Range(-400, 400), Random.Range(-400, 400));
        Holder.DieScript.PlaySoundTrigger = true;

        ActiveDice.Add(Holder);

    }

    /// <summary>
    /// Throws an already visible die again without changing its texture or adding it to ActiveDice.
    /// It looks up its Rigidbody and BounceAway on each call, so any object tagged "Dice" needs
    /// both components.
    /// </summary>
    void ReRolleADie(GameObject TheDie)
    {
        TheDie.transform.position = DiceDropPoint;
        TheDie.GetComponent<Rigidbody>().AddForce(Random.Range(-200, 200), 0, Random.Range(-200, 200));
        TheDie.GetComponent<Rigidbody>().AddTorque(Random.Range(-400, 400), Random.Range(-400, 400), Random.Range(-400, 400));
        TheDie.GetComponent<BounceAway>().PlaySoundTrigger = true;
    }

    /// <summary>
    /// Linear scan that returns the first inactive die in list order, or null when every die in the
    /// pool is in use.
    /// </summary>
    Dice FindActivatable(List<Dice> PooledDice)
    {
        foreach(Dice Die in PooledDice)
        {
            if(Die.Die.activeSelf == false)
            {
                return Die;
            }
        }

        return null;
    }

    /// <summary>
    /// Deactivating the dice returns them to their pools; the list is then emptied so the next
    /// clear does not touch them again.
    /// </summary>
    public void ClearRolledDice()
    {
        foreach(Dice Die in ActiveDice)
        {
            Die.Die.SetActive(false);
        }

        ActiveDice.Clear();
    }

    void EmptyPooledDie()
    {
    
    }

    /// <summary>
    /// Returns null for an unmatched side count, but RollDice has already stopped on any such value
    /// before calling this.
    /// </summary>
    Texture ObtainRandomTexture(int Sides)
    {
        Texture TheTexture = null;
        
        switch(Sides)
        {
            case (4):
                TheTexture = DFourTextures[Random.Range(0, DFourTextures.Length)];
                break;

            case (6):
                TheTexture = DSixTextures[Random.Range(0, DSixTextures.Length)];
                break;

            case (8):
                TheTexture = DEightTextures[Random.Range(0, DEightTextures.Length)];
                break;

            case (10):
                TheTexture = DTenTextures[Random.Range(0, DTenTextures.Length)];
                break;

            case (12):
                TheTexture = DTwelveTextures[Random.Range(0, DTwelveTextures.Length)];
                break;

            case (20):
                TheTexture = DTwentyTextures[Random.Range(0, DTwentyTextures.Length)];
                break;
        }

        return TheTexture;

    }

}
