using UnityEngine;
using System.Collections;

public class ButtonAnim : MonoBehaviour {
	int count;

	// Use this for initialization
	void Start () 
	{
		count = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void clicked()
	{
		// Plays at most three times over the component's lifetime. Each play is stopped 10 seconds
		// later.
		if(count<3)
		{
		count++;
		GetComponent<Animation>().Play("StealthAnimation");
		StartCoroutine("stopAnimation");
		}
	}

	IEnumerator stopAnimation()
	{
		
		yield return new WaitForSeconds(10f);
		GetComponent<Animation>().Stop("StealthAnimation");
	}
}
