/*
 * Keeps a lion's health and chooses its animation clip each frame from two flags: animCheck for
 * walking, set by Lionrun's trigger, and animAttack for attacking, set while the player is
 * touching. Player contact also stops Lionrun's movement, and ending contact restarts it. Damage
 * comes from the "wolf" PlayerWalk's attackPressed state at 10 per contact step and from cubs at 1
 * per step, and zero health triggers the death path through Manager and Lionrun.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class LionWalk : MonoBehaviour
{
    public GameObject animMain;

    //데이터 공유용
    public bool animCheck;
    public float animaHealth;
    public Scrollbar healer;
    bool animAttack;

    // Start is called before the first frame update
    void Start()
    {
        healer = healer.GetComponent<Scrollbar>();

        animCheck = false;
        animAttack = false;

        // At 5000 health, matching the bar divisor, the player alone needs 500 attacking contact
        // steps to empty it.
        animaHealth = 5000;
        healer.size = animaHealth / 5000f;
    }

    // Update is called once per frame
    void Update()
    {
        if (this.animCheck)
        {
            this.GetComponent<Animation>().Play("lion_walk");
        }
        else if (this.animAttack)
        {
            this.GetComponent<Animation>().Play("lion_attack");
        }
        else
        {
            this.GetComponent<Animation>().Play("lion_idle");
        }
    }

    void animalHelthMeter()
    {
        // The health checks in OnCollisionStay stop further damage once health is zero or below,
        // so this branch runs only once.
        if (animaHealth <= 0)
        {
            //새끼들 추격 중지
            foreach (GameObject cub in GameObject.FindGameObjectsWithTag("Cub"))
            {
                cub.GetComponent<Wolffollow>().stopChasing();
            }

            //리스폰
            GameObject manager = GameObject.Find("manage");
            Manager man = manager.GetComponent<Manager>();
            man.InstanceDieAnim(1, transform.position, transform.rotation);
            Lionrun lionrun = animMain.GetComponent<Lionrun>();
            lionrun.objectDestroy();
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
            // Contact that starts without attackPressed sends no cubs here; OnCollisionStay sends
            // them once the attack is held.
            if (walkScript.attackPressed) {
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
            Lionrun lionRun = animMain.GetComponent<Lionrun>();
            lionRun.run = false;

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
                    // For example, 5000 minus 10 is 4990, and the bar size becomes 4990 / 5000 =
                    // 0.998.
                    healer.size = animaHealth / 5000f;
                    animalHelthMeter();
                }

                // Cubs are resent each attacking step only while health stays above 100.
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
            // A cub removes 1 point per contact step, so health can land on values that are not
            // multiples of 10.
            animaHealth -= 1;
            healer.size = animaHealth / 5000f;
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
            animCheck = true;
            Lionrun lionRun = animMain.GetComponent<Lionrun>();
            lionRun.run = true;
        }
    }

    //사자 killing
    IEnumerator enemyDie()
    {
        yield return new WaitForSeconds(3f);
    }
}
