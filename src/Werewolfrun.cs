/*
 * Moves the werewolf toward the player's chosen wolf while run is set, turning it to face the
 * wolf, and hides the werewolf on request. Start fixes the wolf to follow from a stored
 * preference. The trigger here and WerewolfWalk's collision handlers turn run on and off.
 */
using UnityEngine;
using UnityEngine.UI;
public class Werewolfrun : MonoBehaviour
{
    public GameObject anim;
    public bool run;
    public RawImage minimapImage1;
    public RawImage minimapImage2;
    public RawImage minimapImage3;
    Transform target;
    int count;

    private float damping = 6.0f;
    private Transform _myTransform;

    void Awake()
    {

        _myTransform = transform;
    }
    // Use this for initialization
    void Start()
    {
        run = false;
        count = 0;
        // GetInt returns 0 for an unsaved key, so with no stored choice the werewolf follows br.
        int pid = PlayerPrefs.GetInt("mainplayer");
        GameObject managementObject = GameObject.Find("manage");
        SelectedPlayer sp = managementObject.GetComponent<SelectedPlayer>();
        if (pid == 0)
        {
            target = sp.br.transform;
        }
        else if (pid == 1)
        {
            target = sp.bl.transform;
        }
        else
        {
            target = sp.wh.transform;
        }


    }

    // Update is called once per frame
    void Update()
    {
        if (run)
        {
            Vector3 newtarget = target.gameObject.transform.position;
            // Levelling the target to the werewolf's own height keeps motion and turning
            // horizontal.
            newtarget.y = transform.position.y;
            // Moves at most 2 units per second without passing the target.
            transform.position = Vector3.MoveTowards(transform.position, newtarget, Time.deltaTime * 2f);
            var lookPos = newtarget - _myTransform.position;
            var rotation = Quaternion.LookRotation(lookPos);
            // The factor is deltaTime * 1.2, for example 0.02 per frame at 60 frames per second,
            // so the turn eases in rather than snapping.
            _myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime / 5 * damping);
        }

    }
    void OnTriggerEnter(Collider sphere)
    {
        if (sphere.gameObject.tag == "Player")
        {

            WerewolfWalk rw = anim.GetComponent<WerewolfWalk>();
            rw.animCheck = true;
            run = true;

        }
    }
    void OnTriggerExit(Collider sphere)
    {
        if (sphere.gameObject.tag == "Player")
        {
            WerewolfWalk rw = anim.GetComponent<WerewolfWalk>();
            rw.animCheck = false;
            run = false;
        }
    }
    /// <summary>
    /// Called by WerewolfWalk on death; hides the three minimap images and then deactivates the
    /// object.
    /// </summary>
    public void objectDestroy()
    {
        minimapImage1.enabled = false;
        minimapImage2.enabled = false;
        minimapImage3.enabled = false;

        gameObject.SetActive(false);
    }

}
