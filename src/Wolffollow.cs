/*
 * Moves a wolf between returning to a post transform, chasing an assigned enemy, attacking on
 * contact and idling, with Update choosing the mode each frame from three public flags.
 * chaseAnimal and stopChasing are the outside entry points: the first sets the enemy and starts
 * the chase, and the second drops every mode and starts a ten-second coroutine that re-enables
 * returning to the post. Collision callbacks switch between chase and attack when the wolf touches
 * or leaves a tagged animal, and touching an object tagged Finish halts all movement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wolffollow : MonoBehaviour {
    public Transform target;
    public Transform enemy;
    private Transform myTransform;
    public bool attack;
    public bool follow;
    public bool takePos;
    private float damping = 6.0f;
    /// <summary>
    /// Used only when returning to the post, where exactly 6.0 selects the run animation and any
    /// other value selects the walk; the chase moves at a fixed 6 units per second.
    /// </summary>
    public float speed = 3.0f;

    // Use this for initialization
    void Awake()
    {
        myTransform = transform;
    }
    void Start () {
        attack = false;
        follow = false;
        // Starting with takePos set sends the wolf toward its post from the first frame.
        takePos = true;
    }
    /// <summary>
    /// Clears takePos because returning to the post would otherwise win over the chase in Update,
    /// and stops the last chase's timer, which would set it again.
    /// </summary>
    public void chaseAnimal(Transform animal) {
        enemy = animal;
        follow = true;
        takePos = false;
        StopCoroutine("takingPos");
    }

    /// <summary>
    /// Clearing takePos here makes the wolf stand idle for the ten seconds before the timer sends
    /// it back.
    /// </summary>
    public void stopChasing()
    {
        follow = false;
        takePos = false;
        attack = false;
        StartCoroutine("takingPos");
    }

    /// <summary>
    /// Each stopChasing call starts its own timer, and each one sets takePos after 10 seconds
    /// unless chaseAnimal stops it first.
    /// </summary>
    IEnumerator takingPos()
    {
        yield return new WaitForSeconds(10);
        takePos = true;
    }
    void Update () {
        Vector3 targetPosition = target.transform.position;
        // Flattening to the wolf's own height makes the at-post test ignore vertical offset.
        targetPosition.y = transform.position.y;

        // The order attack, takePos, follow means a set earlier flag hides the later ones.
        if (attack)
        {
            // Plays every frame until OnCollisionExit or stopChasing clears attack.
            GetComponent<Animation>().Play("wolf_attack2");
        }
        else if (takePos && transform.position != targetPosition)
        {
            Vector3 pos = target.transform.position;
            pos.y = transform.position.y;
            // Each frame moves speed times frame time, e.g. 3 × 0.02 s = 0.06 units; MoveTowards
            // does not overshoot, so the last step lands on pos and the inequality above then
            // fails, dropping to idle.
            transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);
            transform.LookAt(pos);//상대방 쳐다보기

            if (speed == 6.0f)
            {
                GetComponent<Animation>().Play("wolf_run");
            }
            else
            {
                GetComponent<Animation>().Play("wolf_walk");
            }
        }
        //사슴 추격
        else if (follow)
        {
            GetComponent<Animation>().Play("wolf_run");
            GetComponent<Animation>()["wolf_run"].speed = 1.5f;
            // Reads the enemy last given to chaseAnimal.
            Vector3 pos = enemy.transform.position;
            pos.y = transform.position.y;
            transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * 6.0f);
            transform.LookAt(pos);//상대방 쳐다보기
        }
        else
        {
            // Reached when no flag is set, or when takePos is set but the wolf already stands on
            // its post.
            GetComponent<Animation>().Stop("wolf_run");
            GetComponent<Animation>().Stop("wolf_walk");
            GetComponent<Animation>().Play("wolf_idle");
            GetComponent<Animation>()["wolf_idle"].speed = 1.1f;
        }
    }
    void OnCollisionEnter(Collision col)
    {
        // The tag is compared, not the enemy reference, so touching any of the eight listed
        // animals while chasing starts the attack.
        if (col.gameObject.tag == "Deer" && follow == true)
        {
            attack = true;
            follow = false;
        }
        if (col.gameObject.tag == "Lion" && follow == true)
        {
            attack = true;
            follow = false;
        }
        if (col.gameObject.tag == "Bear" && follow == true)
        {
            attack = true;
            follow = false;
        }
        if (col.gameObject.tag == "Fox" && follow == true)
        {
            attack = true;
            follow = false;
        }
        if (col.gameObject.tag == "Rabit" && follow == true)
        {
            attack = true;
            follow = false;
        }
        if (col.gameObject.tag == "Rhino" && follow == true)
        {
            attack = true;
            follow = false;
        }
        if (col.gameObject.tag == "Zebra" && follow == true)
        {
            attack = true;
            follow = false;
        }
        if (col.gameObject.tag == "Werewolf" && follow == true)
        {
            attack = true;
            follow = false;
        }
        // Clears every flag without starting the timer, so the wolf idles until it leaves Finish
        // or chaseAnimal is called.
        if (col.gameObject.tag == "Finish")
        {
            follow = false;
            takePos = false;
            attack = false;
        }
    }
    /// <summary>
    /// Losing contact with a listed animal while attacking goes back to the chase; an idle wolf
    /// has no enemy to chase. Leaving Finish sends the wolf back to its post.
    /// </summary>
    void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "Deer" && attack == true)
        {
            attack = false;
            follow = true;
        }
        if (col.gameObject.tag == "Lion" && attack == true)
        {
            attack = false;
            follow = true;
        }
        if (col.gameObject.tag == "Bear" && attack == true)
        {
            attack = false;
            follow = true;
        }
        if (col.gameObject.tag == "Fox" && attack == true)
        {
            attack = false;
            follow = true;
        }
        if (col.gameObject.tag == "Rabit" && attack == true)
        {
            attack = false;
            follow = true;
        }
        if (col.gameObject.tag == "Rhino" && attack == true)
        {
            attack = false;
            follow = true;
        }
        if (col.gameObject.tag == "Zebra" && attack == true)
        {
            attack = false;
            follow = true;
        }
        if (col.gameObject.tag == "Werewolf" && attack == true)
        {
            attack = false;
            follow = true;
        }
        if (col.gameObject.tag == "Finish")
        {
            follow = false;
            takePos = true;
            attack = false;
        }
    }
}
