using UnityEngine;

/// <summary>
/// On "manage": the three player wolves. The enemy scripts chase the one "mainplayer" picks.
/// </summary>
public class SelectedPlayer : MonoBehaviour {
	public GameObject br;
	public GameObject bl;
	public GameObject wh;

	// Use this for initialization
	void Start () {
		// mainplayer shows one wolf: 0 is br, 1 is bl, any other value is wh.
		int l = PlayerPrefs.GetInt ("mainplayer");
		br.SetActive (l == 0);
		bl.SetActive (l == 1);
		wh.SetActive (l != 0 && l != 1);
	}
}
