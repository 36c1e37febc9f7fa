using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyDeadAnimal : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removes this object twenty seconds after it starts; a corpse needs no other trigger to
        // vanish.
        StartCoroutine("destroyDied");
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void destroyAnimal()
    {
        Destroy(this.gameObject);
    }

    IEnumerator destroyDied()
    {
        yield return new WaitForSeconds(20f);
        Destroy(this.gameObject);
    }
}
