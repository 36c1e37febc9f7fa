/*
 * Drives the zebra's animation and health on a 3000-point scale, in the same pattern as the other
 * animals. Update picks the walk, attack or idle clip. Zebrarun sets animCheck from its trigger,
 * and this class stops and restarts that script's following around Player contact. Player attacks
 * and Cub contact drain health and update the bar. Attacks send all Cubs after the zebra. At zero
 * the Cubs stop, the manager gets death animation 6 and the Zebrarun object is hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class ZebraWalk : MonoBehaviour
{
    public bool animCheck;
    public float animaHealth;
    public Scrollbar healer;
    public GameObject animMain;
    bool animAttack;
    // Use this for initialization
    void Start()
    {
        healer = healer.GetComponent<Scrollbar>();
        animCheck = false;
        animaHealth = 3000;

        // The bar divides by the starting 3000, so 1500 health shows a half bar.
        healer.size = animaHealth / 3000;
    }

    // Update is called once per frame
    void Update()
    {
        // animAttack is never set in Start; as a bool field it starts false, so the zebra idles
        // until a flag changes.
        if (animCheck)
        {
            GetComponent<Animation>().Play("zebra_walk");

        }
        else if (animAttack)
        {
            GetComponent<Animation>().Play("zebra_attack");
        }
        else
        {
            GetComponent<Animation>().Play("zebra_idle");


        }

    }
    void animalHelthMeter()
    {
        // Uses <= 0 since a 10-point hit can carry a small remainder below zero.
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
            mn.InstanceDieAnim(6, transform.position, transform.rotation);
            Zebrarun rr = animMain.GetComponent<Zebrarun>();
            // Deactivating the moving object after hiding its minimap icons also stops its
            // following.
            rr.objectDestroy();
        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            GameObject wolf = GameObject.Find("wolf");
            PlayerWalk pw = wolf.GetComponent<PlayerWalk>();
            // Only an attack at the moment of impact sends the Cubs after the zebra.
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
            // Player contact halts the zebra and selects the attack clip whether or not the wolf
            // is attacking.
            Zebrarun rw = animMain.GetComponent<Zebrarun>();
            rw.run = false;
            animAttack = true;
            animCheck = false;
            GameObject wolf = GameObject.Find("wolf");
            PlayerWalk pw = wolf.GetComponent<PlayerWalk>();
            if (pw.attackPressed)
            {


                if (animaHealth > 0)
                {
                    // 10 per physics step from 3000 means 300 steps of attack alone.
                    animaHealth = animaHealth - 10;
                    healer.size = animaHealth / 3000;
                    animalHelthMeter();



                }
                // Chase orders repeat only while health stays above 100.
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
        // Cub contact costs 1 per physics step per touching Cub.
        if (col.gameObject.tag == "Cub")
        {
            if (animaHealth > 0)
            {
                animaHealth--;

                healer.size = animaHealth / 3000;
                animalHelthMeter();

            }


        }
    }
    void OnCollisionExit(Collision col)
    {
        // Ending Player contact returns the zebra to walking and following.
        if (col.gameObject.tag == "Player")
        {
            healer = healer.GetComponent<Scrollbar>();
            animAttack = false;
            animCheck = true;
            Zebrarun rw = animMain.GetComponent<Zebrarun>();
            rw.run = true;
        }
    }
    IEnumerator enemyDie()
    {
        yield return new WaitForSeconds(3f);
    }
}
