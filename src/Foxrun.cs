/*
 * Moves the fox toward the chosen player character while run is set, turning it gradually to face
 * that target, which is resolved once in Start. Its trigger sets run and FoxWalk.animCheck
 * together when the player enters and clears both on exit; objectDestroy is the death path FoxWalk
 * calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Foxrun : MonoBehaviour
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
        // _myTransform is cached in Awake so it is ready before Start and the first Update.
        _myTransform = transform;
    }

    void Start()
    {
        run = false;
        count = 0;

        // The stored choice picks the chase target: 0 is br, 1 is bl, and any other value falls
        // to wh. A missing key reads as 0, so it targets br.
        int Selected = PlayerPrefs.GetInt("mainplayer");

        GameObject manageTarget = GameObject.Find("manage");
        SelectedPlayer selectedPlayer;
        selectedPlayer = manageTarget.GetComponent<SelectedPlayer>();
        
        if (Selected == 0) {
            target = selectedPlayer.br.transform;
        } else if (Selected == 1) {
            target = selectedPlayer.bl.transform;
        } else {
            target = selectedPlayer.wh.transform;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (run)
        {
            Vector3 targetPosition = target.transform.position;
            // Copying the fox's own height keeps movement and facing on the horizontal plane.
            targetPosition.y = transform.position.y;
            // The step limit is Time.deltaTime, so the fox covers at most 1 unit per second.
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime);
            Quaternion rotation = Quaternion.LookRotation(targetPosition - _myTransform.position);
            // The blend factor is deltaTime / 5 * 6 = 1.2 * deltaTime, about 0.02 of the remaining
            // turn per frame at 60 frames per second.
            _myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime / 5.0f * damping);
        }
    }

    private void OnTriggerEnter(Collider sphere)
    {
        if (sphere.gameObject.tag == "Player")
        {
            FoxWalk foxWalk = anim.GetComponent<FoxWalk>();
            foxWalk.animCheck = true;
            run = true;
        }
    }

    private void OnTriggerExit(Collider sphere)
    {
        if (sphere.gameObject.tag == "Player")
        {
            FoxWalk foxWalk = anim.GetComponent<FoxWalk>();
            foxWalk.animCheck = false;
            run = false;
        }
    }

    public void objectDestroy()
    {
        minimapImage1.enabled = false;
        minimapImage2.enabled = false;
        minimapImage3.enabled = false;
        gameObject.SetActive(false);
    }
}
