/*
 * Keeps a fox's health and picks its animation clip each frame: walk while animCheck is set,
 * attack while touching the player, idle otherwise. Foxrun's trigger sets animCheck from outside,
 * and the collision handlers switch Foxrun.run off during contact with the player and back on
 * afterwards. At zero health, cubs stop chasing, Manager is told of the death and Foxrun hides the
 * fox.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FoxWalk : MonoBehaviour
{
    public bool animCheck;
    public float animaHealth;
    public Scrollbar healer;
    public GameObject animMain;
    bool animAttack;

    // Start is called before the first frame update
    void Start()
    {
        healer = healer.GetComponent<Scrollbar>();

        animCheck = false;

        // Full health is 1600, the same divisor the bar uses, so player hits alone need 160
        // contact steps to empty it.
        animaHealth = 1600;
        healer.size = animaHealth / 1600f;
    }

    // Update is called once per frame
    void Update()
    {
        // animCheck is tested first, so walk wins if both flags are true; player contact clears
        // animCheck so the attack clip can show.
        if (animCheck)
        {
            GetComponent<Animation>().Play("fox_walk");
        }
        else if (animAttack)
        {
            GetComponent<Animation>().Play("fox_attack");
        }
        else
        {
            GetComponent<Animation>().Play("fox_idle");
        }
    }

    void animalHelthMeter()
    {
        // Both damage paths need health above zero before lowering it, so this branch runs only on
        // the call that first takes health to zero or below.
        if (animaHealth <= 0)
        {
            foreach (GameObject cub in GameObject.FindGameObjectsWithTag("Cub"))
            {
                cub.GetComponent<Wolffollow>().stopChasing();
            }

            //리스폰
            GameObject manager = GameObject.Find("manage");
            Manager man = manager.GetComponent<Manager>();
            man.InstanceDieAnim(3, transform.position, transform.rotation);

            Foxrun foxrun = animMain.GetComponent<Foxrun>();
            foxrun.objectDestroy();
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        //플레이어간의 충돌
        if (col.gameObject.tag == "Player")
        {
            //새끼들을 모두 찾아서 추격한다
            GameObject wolf = GameObject.Find("wolf");
            PlayerWalk walkScript = wolf.GetComponent<PlayerWalk>();
            // Cubs are sent only if attackPressed is already true at first contact; later contact
            // steps resend them from OnCollisionStay.
            if (walkScript.attackPressed)
            {
                foreach (GameObject cub in GameObject.FindGameObjectsWithTag("Cub"))
                {
                    cub.GetComponent<Wolffollow>().chaseAnimal(this.gameObject.transform);
                }
            }
        }
    }

    private void OnCollisionStay(Collision col)
    {
        //플레이어와 충돌
        if (col.gameObject.tag == "Player")
        {
            Foxrun foxRun = animMain.GetComponent<Foxrun>();
            foxRun.run = false;

            animAttack = true;
            animCheck = false;

            //공격하면 참
            GameObject player = GameObject.Find("wolf");
            PlayerWalk walkScript = player.GetComponent<PlayerWalk>();
            if (walkScript.attackPressed)
            {
                if (animaHealth > 0)
                {
                    animaHealth -= 10;
                    // For example, 1600 minus 10 is 1590, giving a bar size of 1590 / 1600 =
                    // 0.99375.
                    healer.size = animaHealth / 1600f;
                    animalHelthMeter();
                }

                // Cubs are sent in only while health stays above 100, so they do not chase a fox
                // that has fallen.
                if (animaHealth > 100)
                {
                    foreach (GameObject cub in GameObject.FindGameObjectsWithTag("Cub"))
                    {
                        cub.GetComponent<Wolffollow>().chaseAnimal(this.gameObject.transform);
                    }
                }
            }
        }

        //새끼와 충돌
        if (col.gameObject.tag == "Cub" && animaHealth > 0)
        {
            animaHealth -= 1;
            healer.size = animaHealth / 1600f;
            animalHelthMeter();
        }

    }

    private void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            //다시 체력바 복원
            healer = healer.GetComponent<Scrollbar>();
            animAttack = false;
            // Ending contact shows the walk clip and restarts Foxrun's movement until its trigger
            // exit clears run.
            animCheck = true;
            Foxrun foxRun = animMain.GetComponent<Foxrun>();
            foxRun.run = true;
        }
    }

    //여우 killing
    IEnumerator enemyDie()
    {
        yield return new WaitForSeconds(3f);
    }
}
