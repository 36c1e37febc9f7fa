/*
 * Drives the rhino's animation and health. Update picks a clip from two flags, and contact with
 * Player or Cub-tagged objects drains health until the rhino dies. It shares state with the
 * Rhinorun on animMain: that script sets animCheck from its trigger, while this class turns the
 * script's run flag off during Player contact and back on after it. Player attacks send every
 * Cub-tagged object chasing this rhino. Death stops those chases, calls the manager's
 * death-animation method and deactivates the animMain object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class RhinoWalk : MonoBehaviour
{
    // Use this for initialization
    public bool animCheck;
    public float animaHealth;
    public Scrollbar healer;
    public GameObject animMain;
    bool animAttack;
    Transform target;
    private float damping = 6.0f;
    private Transform _myTransform;

    void Awake()
    {

        _myTransform = transform;
    }
    void Start()
    {
        healer = healer.GetComponent<Scrollbar>();
        animCheck = false;
        animAttack = false;
        animaHealth = 4000;

        // The bar shows health as a fraction of the starting 4000, so it begins full at size 1 and
        // 2000 health gives 0.5.
        healer.size = animaHealth / 4000;

    }

    // Update is called once per frame
    void Update()
    {
        // Walking wins over attacking, so if both flags were set the walk clip would play.
        if (animCheck)
        {
            GetComponent<Animation>().Play("rhino_walk");

        }
        else if (animAttack)
        {
            GetComponent<Animation>().Play("rhino_attack2");
        }
        else
        {
            GetComponent<Animation>().Play("rhino_idle");

        }

    }
    void animalHelthMeter()
    {
        // The test is <= 0 rather than == 0 because a 10-point hit can take a small remainder
        // below zero, for example 5 becomes -5.
        if (animaHealth <= 0)
        {
            GameObject[] chaseWolf;
            chaseWolf = GameObject.FindGameObjectsWithTag("Cub");
            foreach (var cb in chaseWolf)
            {
                cb.GetComponent<Wolffollow>().stopChasing();

            }
            GameObject managementObject = GameObject.Find("manage");
            Manager mn = managementObject.GetComponent<Manager>();
            mn.InstanceDieAnim(5, transform.position, transform.rotation);
            Rhinorun rr = animMain.GetComponent<Rhinorun>();
            // Hides the minimap icons and deactivates the moving object, which also ends its
            // Update.
            rr.objectDestroy();
        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            GameObject wolf = GameObject.Find("wolf");
            PlayerWalk pw = wolf.GetComponent<PlayerWalk>();
            // Cubs are sent after this rhino only if the wolf is attacking at the moment of
            // impact.
            if (pw.attackPressed)
            {

                GameObject[] chaseWolf;
                chaseWolf = GameObject.FindGameObjectsWithTag("Cub");
                foreach (var cb in chaseWolf)
                {
                    cb.GetComponent<Wolffollow>().chaseAnimal(gameObject.transform);

                }
            }
        }
    }
    void OnCollisionStay(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            // While the Player stays in contact, the rhino stops following and plays the attack
            // clip.
            Rhinorun rw = animMain.GetComponent<Rhinorun>();
            rw.run = false;
            animAttack = true;
            animCheck = false;
            GameObject wolf = GameObject.Find("wolf");
            PlayerWalk pw = wolf.GetComponent<PlayerWalk>();
            if (pw.attackPressed)
            {


                if (animaHealth > 0)
                {
                    // Removes 10 per physics step while the attack is held, so a full 4000 lasts
                    // 400 steps of attack alone.
                    animaHealth = animaHealth - 10;
                    healer.size = animaHealth / 4000;
                    animalHelthMeter();



                }
                // Cubs are re-sent to chase only while health is above 100, so the order stops
                // repeating near the end of the fight.
                if (animaHealth > 100)
                {
                    GameObject[] chaseWolf;
                    chaseWolf = GameObject.FindGameObjectsWithTag("Cub");
                    foreach (var cb in chaseWolf)
                    {
                        cb.GetComponent<Wolffollow>().chaseAnimal(gameObject.transform);

                    }

                }


            }


        }
        // Cub contact drains 1 per physics step, a tenth of a Player hit, and needs no attack
        // press.
        if (col.gameObject.tag == "Cub")
        {
            if (animaHealth > 0)
            {
                animaHealth--;

                healer.size = animaHealth / 4000;
                animalHelthMeter();

            }


        }
    }
    void OnCollisionExit(Collision col)
    {
        // When the Player breaks contact, the rhino switches to its walk clip and Rhinorun resumes
        // following.
        if (col.gameObject.tag == "Player")
        {
            healer = healer.GetComponent<Scrollbar>();
            animAttack = false;
            animCheck = true;
            Rhinorun rw = animMain.GetComponent<Rhinorun>();
            rw.run = true;
        }
    }
    IEnumerator enemyDie()
    {
        yield return new WaitForSeconds(3f);
    }
}
