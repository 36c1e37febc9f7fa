/*
 * Moves the lion toward the chosen player character while run is set, turning it gradually to face
 * that target. The target is resolved once in Start through the SelectedPlayer component on
 * "manage". Its trigger sets run and LionWalk.animCheck together when the player enters and clears
 * both on exit, while LionWalk's collision handlers toggle run around contact.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lionrun : MonoBehaviour
{
    private Transform _myTransform;
    private Transform target;
    public bool run;
    public GameObject anim;
    public RawImage minimapImage1;
    public RawImage minimapImage2;
    public RawImage minimapImage3;
    int count;
    private float damping = 6.0f;

    void Awake()
    {
        _myTransform = transform;
    }

    // Start is called before the first frame update
    void Start()
    {
        run = false;
        count = 0;

        // Stored 0 targets br, 1 targets bl and any other value wh; PlayerPrefs returns 0 when the
        // key is absent.
        int Selected = PlayerPrefs.GetInt("mainplayer");

        GameObject manageTarget = GameObject.Find("manage");
        SelectedPlayer selectedPlayer;
        selectedPlayer = manageTarget.GetComponent<SelectedPlayer>();

        if (Selected == 0)
        {
            target = selectedPlayer.br.transform;
        }
        else if (Selected == 1)
        {
            target = selectedPlayer.bl.transform;
        }
        else
        {
            target = selectedPlayer.wh.transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (this.run)
            {
                Vector3 targetPosition = target.transform.position;
                targetPosition.y = transform.position.y;
                // MoveTowards with Time.deltaTime as the limit gives a speed of at most 1 unit per
                // second, with height held at the lion's own.
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime);
                Quaternion rotation = Quaternion.LookRotation(targetPosition - _myTransform.position);
                // The turn blend is 1.2 * deltaTime, so at 60 frames per second each frame closes
                // about 2% of the remaining angle.
                _myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime / 5.0f * damping);
            }
    }

    private void OnTriggerEnter(Collider sphere)
    {
        if (sphere.gameObject.tag == "Player")
        {
            LionWalk lionWalk = anim.GetComponent<LionWalk>();
            lionWalk.animCheck = true;
            run = true;
        }
    }

    private void OnTriggerExit(Collider sphere)
    {
        if (sphere.gameObject.tag == "Player")
        {
            LionWalk lionWalk = anim.GetComponent<LionWalk>();
            lionWalk.animCheck = false;
            run = false;
        }
    }

    /// <summary>
    /// Called on death. Hides the lion's three minimap markers, then deactivates the lion.
    /// </summary>
    public void objectDestroy()
    {
        minimapImage1.enabled = false;
        minimapImage2.enabled = false;
        minimapImage3.enabled = false;
        gameObject.SetActive(false);
    }

}
