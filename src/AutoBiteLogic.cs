/*
 * Handles the shark's bite triggers and the kill that follows. Entering a "LargeCollider" stores
 * that fish's parent object as the target and sets bitingRange; leaving any "LargeCollider" clears
 * both. Entering a "SmallCollider" pauses the fish, asks the parent SharkLogic to attack and show
 * blood, and may then hand the fish to ChangeParent. ChangeParent attaches the fish to this
 * object, bumps the kill counters on the "ScriptManager" GameLogic, requests a spawn and starts
 * DestroyFish. DestroyFish removes the fish two seconds later and re-enables kills through
 * functionCalled.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using UnityEngine;

public class AutoBiteLogic : MonoBehaviour
{

    [HideInInspector]
    public bool bitingRange;

    /// <summary>
    /// Root object of the fish whose collider last entered, taken as the collider's parent; null
    /// once a "LargeCollider" exits.
    /// </summary>
    [HideInInspector]
    public GameObject fishToKill;

    /// <summary>
    /// True from ChangeParent until DestroyFish has destroyed that fish.
    /// </summary>
    private bool functionCalled;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        // Colliders are told apart by GameObject name, and the fish is always the collider's
        // parent.
        if (other.gameObject.name == "SmallCollider")
        {
           
               fishToKill = other.transform.parent.transform.gameObject;
               // Only fish that carry a splineMove are paused; others keep their own movement.
               if (fishToKill.GetComponent<SWS.splineMove>())
               {
                   fishToKill.GetComponent<SWS.splineMove>().Pause(50.0f);
               }
            // The attack and blood always run, before the kill check below reads fishToKill.
            GetComponentInParent<SharkLogic>().BiteAttackButtonPressed() ;
            GetComponentInParent<SharkLogic>().BloodEffect();
            // The bite above has already taken the fish when it was in range (fishToKill is then
            // cleared). Otherwise only one fish is carried at a time: until DestroyFish clears the
            // flag two seconds later, further bites still play the attack and blood but count no kill.
            if (!functionCalled && fishToKill)
            {
                ChangeParent(other.transform.parent.transform.gameObject);
                functionCalled = true;
            }

           
        }
        // The larger trigger only marks the fish as reachable; nothing is killed here.
        if (other.gameObject.name == "LargeCollider")
        {
            fishToKill = other.transform.parent.transform.gameObject;
            bitingRange = true;

        }


    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "LargeCollider")
        {
            // The target is cleared on any "LargeCollider" exit, whichever fish it belongs to.
            fishToKill = null;
            bitingRange = false;

        }


    }

    /// <summary>
    /// Reparenting makes the fish follow this object, and the tag picks its local pose and counter.
    /// A tag that matches none of the branches still gets reparented, spawned, the eating sound and
    /// destruction, but no counter changes.
    /// </summary>
    public void ChangeParent(GameObject fish)
    {
        Debug.Log("Change");
            fish.transform.parent = transform;
        if(fish.transform.tag == "Tuna")
        {
            fish.transform.localPosition = new Vector3(0.0f, 0.2f, 0.0f);
            fish.transform.localEulerAngles = new Vector3(0.0f, 90.0f, 90.0f);
            // Every matched tag adds one to its own counter and one to totalKills.
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().tunasKilled += 1;
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().totalKills += 1;
        }

        if (fish.transform.tag == "Globefish")
        {
            fish.transform.localPosition = new Vector3(0.0f, 0.0f, -0.057f);
            fish.transform.localEulerAngles = new Vector3(0.0f, 90.0f, 90.0f);
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().globefishKilled += 1;
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().totalKills += 1;
        }

        if (fish.transform.tag == "Jellyfish")
        {
            fish.transform.localPosition = new Vector3(0.0f, 0.01f, 0.0f);
            fish.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().jellyfishKilled += 1;
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().totalKills += 1;
        }

        if (fish.transform.tag == "Ray")
        {
            fish.transform.localPosition = new Vector3(0.0f, -0.05f, -0.12f);
            fish.transform.localEulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().raysKilled += 1;
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().totalKills += 1;
        }
        if (fish.transform.tag == "Turtle")
        {
            fish.transform.localPosition = new Vector3(0.0f, -0.09f, -0.02f);
            fish.transform.localEulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().turtlesKilled += 1;
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().totalKills += 1;
        }

        if (fish.transform.tag == "Nemo")
        {
            fish.transform.localPosition = new Vector3(0.0f, 0.0f, -0.03f);
            fish.transform.localEulerAngles = new Vector3(0.0f, 90.0f, 90.0f);
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().nemosKilled += 1;
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().totalKills += 1;
        }

        // Only a human kill plays a scream. It has an extra offset and no rotation.
        if (fish.transform.tag == "Human")
        {
            fish.transform.localPosition = new Vector3(-0.011f, -0.33f, -0.08f);
            fish.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().humansKilled += 1;
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().totalKills += 1;
            // Random.Range with ints excludes the upper bound, so with three screams the index is
            // 0, 1 or 2.
            GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = GameObject.Find("ScriptManager").GetComponent<MainGameUIManager>().screams[UnityEngine.Random.Range(0, GameObject.Find("ScriptManager").GetComponent<MainGameUIManager>().screams.Length)];
            GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound() ;
            // soundToPlay is set back to the click so later playSound calls from buttons click
            // again.
            GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = GameObject.Find("ScriptManager").GetComponent<MainGameUIManager>().clickSound;
        }


        // The replacement is requested by the eaten fish's tag.
        GameObject.Find("ScriptManager").GetComponent<GameLogic>().Spawn(fish.transform.tag);
        GameObject.Find("ScriptManager").GetComponent<MainGameUIManager>().PlayEatingSound();
        // The fish stays held by the shark until the coroutine ends.
        StartCoroutine(DestroyFish(fish));
      
    }

    IEnumerator DestroyFish(GameObject fish)
    {
        // WaitForSeconds counts scaled time, so the delay stretches if Time.timeScale is lowered.
        yield return new WaitForSeconds(2.0f);
        Destroy(fish);
        // Only after the fish is gone can the next SmallCollider entry carry a new one.
        functionCalled = false;
    }

}
