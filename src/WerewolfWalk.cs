using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
/// <summary>
/// Drives the werewolf's animation and health in the same way as the rhino, on a 5000-point scale.
/// Update picks a clip from animCheck, set by Werewolfrun's trigger, and animAttack, set during
/// Player contact. Contact with the Player during an attack, or with any Cub-tagged object, drains
/// health and refreshes the bar. Attacks send every Cub after this werewolf. At zero health the
/// Cubs stop chasing, the manager is asked for death animation 7, and the Werewolfrun object is
/// hidden.
/// </summary>
public class WerewolfWalk : MonoBehaviour
{
    // Use this for initialization
    public bool animCheck;
    public float animaHealth;
    public Scrollbar healer;
    public GameObject animMain;
    bool animAttack;
    private float damping = 6.0f;
    Transform target;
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
        animaHealth = 5000;

        // Health and bar share the 5000 scale, so 2500 health shows a half bar.
        healer.size = animaHealth / 5000;

    }

    // Update is called once per frame
    void Update()
    {
        // Walking wins over attacking if both flags are set.
        if (animCheck)
        {
            GetComponent<Animation>().Play("werewolf_walk");

        }
        else if (animAttack)
        {
            GetComponent<Animation>().Play("werewolf_attack");
            // Sets the attack clip to 70% speed, reapplied on every frame in which the attack is
            // chosen.
            GetComponent<Animation>()["werewolf_attack"].speed = 0.7f;
        }
        else
        {
            GetComponent<Animation>().Play("werewolf_idle");


        }

    }
    void animalHelthMeter()
    {
        // Uses <= 0 because a 10-point hit can overshoot, for example 5 becomes -5.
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
            mn.InstanceDieAnim(7, transform.position, transform.rotation);
            Werewolfrun rr = animMain.GetComponent<Werewolfrun>();
            // Hides the minimap icons and deactivates the moving object, ending its Update.
            rr.objectDestroy();

        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            GameObject wolf = GameObject.Find("wolf");
            PlayerWalk pw = wolf.GetComponent<PlayerWalk>();
            // Cubs are sent after the werewolf only if the wolf is attacking at the moment of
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
            // During Player contact the werewolf stops following and shows the attack clip, even
            // when the wolf is not attacking.
            Werewolfrun rw = animMain.GetComponent<Werewolfrun>();
            rw.run = false;
            animAttack = true;
            animCheck = false;
            GameObject wolf = GameObject.Find("wolf");
            PlayerWalk pw = wolf.GetComponent<PlayerWalk>();
            if (pw.attackPressed)
            {


                if (animaHealth > 0)
                {
                    // Removes 10 per physics step, so 5000 lasts 500 steps of attack alone.
                    animaHealth = animaHealth - 10;
                    healer.size = animaHealth / 5000;
                    animalHelthMeter();



                }
                // Above 100 health the chase order is repeated on every step; at 100 or below it
                // is not.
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
        // Each Cub touching the werewolf removes 1 per physics step, independent of the Player.
        if (col.gameObject.tag == "Cub")
        {
            if (animaHealth > 0)
            {
                animaHealth--;

                healer.size = animaHealth / 5000;
                animalHelthMeter();

            }


        }
    }
    void OnCollisionExit(Collision col)
    {
        // Leaving contact switches the werewolf to the walk clip and lets Werewolfrun follow
        // again.
        if (col.gameObject.tag == "Player")
        {
            healer = healer.GetComponent<Scrollbar>();
            animAttack = false;
            animCheck = true;
            Werewolfrun rw = animMain.GetComponent<Werewolfrun>();
            rw.run = true;
        }
    }
    IEnumerator enemyDie()
    {
        yield return new WaitForSeconds(3f);
    }
}
