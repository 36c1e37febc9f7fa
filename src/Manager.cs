/*
 * Tracks a saved progress bar and level, and a chain of twenty kill quests. Each time an animal
 * dies, InstanceDieAnim swaps that animal's object for its death object and records the animal's
 * index in diedAnimNo. It then runs QuestManage so the current quest can count the kill, and adds
 * that animal's points through doProgress. QuestManage dispatches on the saved quest number to one
 * quest method. A finished quest saves the next number and calls the next method at once, which
 * redraws the quest panel and checks the same diedAnimNo. The quest number, progress and level
 * live in PlayerPrefs, while the per-slot counters task1 to task3 live only in memory.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manager : MonoBehaviour {
	/// <summary>
	/// Indexed by animal number: InstanceDieAnim hides the entry here and spawns the dieAnim entry
	/// with the same index in its place.
	/// </summary>
	public 	GameObject[] animimg;
	public 	GameObject[] dieAnim;
	/// <summary>
	/// Quest icons, indexed by the same animal number each quest waits for, so a slot showing
	/// animTexture[4] counts kills reported with index 4.
	/// </summary>
	public Texture[] animTexture;
	/// <summary>
	/// Up to three target slots; single-target quests hide slots 2 and 3, and two-target quests
	/// hide slot 3.
	/// </summary>
	public RawImage questImg1;
	public RawImage questImg2;
	public RawImage questImg3;
	/// <summary>
	/// questTxt0 shows the quest number out of 20; questTxt1 to questTxt3 show the kill count for
	/// the slot with the same number.
	/// </summary>
	public Text questTxt0;
	public Text questTxt1;
	public Text questTxt2;
	public Text questTxt3;
	public GameObject scroll;
	/// <summary>
	/// Taken from scroll in Start; doProgress writes to it, so Start has to run before any kill is
	/// reported.
	/// </summary>
	private Scrollbar progressbar;
	public Text progreeText;
	/// <summary>
	/// Points toward the next level, kept between 0 and 50 by doProgress; the bar shows progress /
	/// 50.
	/// </summary>
	private int progress;
	/// <summary>
	/// Holds 1 to 20 while a quest runs, and 0 right after quest 20 is finished.
	/// </summary>
	private int questNo;
	/// <summary>
	/// Animal index of the latest kill, read by every quest method; 500 matches no index, so it
	/// means there is no kill to count.
	/// </summary>
	private int diedAnimNo;
	private int level;
	/// <summary>
	/// Kill counts for slots 1 to 3 in multi-target quests. They are zeroed on every scene start,
	/// so a multi-target quest reloaded part way starts its counts over. taskCounter is raised only
	/// in quest16.
	/// </summary>
	private int task1,task2,task3,taskCounter;

	// Use this for initialization
	void Start () {
		taskCounter = 0;
		task1 = 0;
		task2 = 0;
		task3 = 0;
		// GetInt returns 0 for a missing key, so a first run starts at progress 0 and level 0;
		// writing the values back makes both keys exist.
		progress = PlayerPrefs.GetInt ("progressreport");
		level = PlayerPrefs.GetInt ("levelreport");
		PlayerPrefs.SetInt("progressreport",progress);
		PlayerPrefs.SetInt("levelreport",level);
		progressbar = scroll.GetComponent<Scrollbar>();
		// Example: progress 25 gives size 0.5 and the text 50%.
		progressbar.size = progress / 50f;
		progreeText.text  = ((int)(progressbar.size * 100)).ToString() +"%";
		// With no real kill recorded, the QuestManage call below only draws the current quest and
		// counts nothing.
		diedAnimNo = 500;//dummy value;
		questNo = PlayerPrefs.GetInt ("quest_number");
		QuestManage ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Looks up the scene object named adMaster by name on each click and calls showI on its
	/// GoogleMobileAdsDemoScript component.
	/// </summary>
	public void onPauseClick() {
		GameObject adMaster = GameObject.Find ("adMaster");
		GoogleMobileAdsDemoScript ad = adMaster.GetComponent<GoogleMobileAdsDemoScript>();
		ad.showI();
	}
	/// <summary>
	/// Adds points and wraps at 50. The strict &gt; lets progress sit at exactly 50 (a full bar),
	/// and only 51 or more rolls over. Example: 48 plus 5 gives 53, which becomes 3 with the level
	/// raised by one, so the bar is 0.06 and the text reads 6%. One subtraction is enough because
	/// no caller here adds more than 15.
	/// </summary>
	public void doProgress(int add) {
		progress = progress + add;
		if (progress > 50) {
			progress = progress - 50;
			level++;
			PlayerPrefs.SetInt("levelreport",level);
		}
		PlayerPrefs.SetInt("progressreport",progress);
		float progressvalue = progress / 50f;
		progressbar.size = progressvalue;
		// The cast truncates toward zero rather than rounding.
		progreeText.text = ((int)(progressvalue * 100)).ToString() + "%";
	}
	/// <summary>
	/// Order matters: diedAnimNo must be set before QuestManage so the current quest sees this
	/// kill. Progress is added after the quest update, and an index with no branch below adds no
	/// points.
	/// </summary>
	public void InstanceDieAnim(int no,Vector3 pos, Quaternion rotation ) {
		animimg[no].SetActive (false);
		Instantiate (dieAnim[no],pos,rotation);
		diedAnimNo = no;
		QuestManage ();
		// Points per animal: index 1 and 7 give 15, 5 gives 12, 2 gives 10, 6 gives 8, 3 gives 6,
		// 0 gives 5 and 4 gives 3.
		if (no == 0) {
			doProgress (5);
		} else if (no == 1) {
			doProgress (15);
		} else if (no == 2) {
			doProgress (10);
		} else if (no == 3) {
			doProgress (6);
		} else if (no == 4) {
			doProgress (3);
		} else if (no == 5) {
			doProgress (12);
		} else if (no == 6) {
			doProgress (8);
		} else if (no == 7) {
			doProgress (15);
		}
	}
	/// <summary>
	/// Draws and updates the current quest. A stored 0, from a first run or from the reset after
	/// quest 20, is saved as 1 before the number is read back. Any other number outside 1 to 20
	/// matches no branch and leaves the panel untouched.
	/// </summary>
	public void QuestManage() {
		if (questNo == 0) {
			PlayerPrefs.SetInt("quest_number",1);
		}
		questNo = PlayerPrefs.GetInt("quest_number");
		questTxt0.text = questNo.ToString() + " / 20";
		if (questNo == 1) {
			quest1();
		} else if (questNo == 2) {
			quest2();
		} else if (questNo == 3) {
			quest3();
		} else if (questNo == 4) {
			quest4();
		} else if (questNo == 5) {
			quest5();
		} else if (questNo == 6) {
			quest6();
		} else if (questNo == 7) {
			quest7();
		} else if (questNo == 8) {
			quest8();
		} else if (questNo == 9) {
			quest9();
		} else if (questNo == 10) {
			quest10();
		} else if (questNo == 11) {
			quest11();
		} else if (questNo == 12) {
			quest12();
		} else if (questNo == 13) {
			quest13();
		} else if (questNo == 14) {
			quest14();
		} else if (questNo == 15) {
			quest15();
		} else if (questNo == 16) {
			quest16();
		} else if (questNo == 17) {
			quest17();
		} else if (questNo == 18) {
			quest18();
		} else if (questNo == 19) {
			quest19();
		} else if (questNo == 20) {
			quest20();
		}
	}

	/// <summary>
	/// Quests 1 to 8 share one pattern. Each shows its target's icon at 0 / 1 and hides slots 2 and
	/// 3. On a matching kill it marks 1 / 1, saves the next quest number and calls the next quest,
	/// which overwrites the panel in the same call.
	/// </summary>
	void quest1() {
		questImg1.texture = animTexture [0];
		questTxt1.text = "0 / 1";
		questImg2.enabled = false;
		questImg3.enabled = false;
		questTxt2.enabled = false;
		questTxt3.enabled = false;
		if (diedAnimNo == 0) {
			questTxt1.text = "1 / 1";
			PlayerPrefs.SetInt("quest_number",2);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			// diedAnimNo still holds 0 here; quest2 waits for 4, so this kill cannot also complete
			// it.
			quest2();
		}
	}
	void quest2() {
		questImg1.texture = animTexture [4];
		questTxt1.text = "0 / 1";
		questImg2.enabled = false;
		questImg3.enabled = false;
		questTxt2.enabled = false;
		questTxt3.enabled = false;
		if (diedAnimNo == 4) {
			questTxt1.text = "1 / 1";
			PlayerPrefs.SetInt("quest_number",3);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			quest3();
		}
	}
	/// <summary>
	/// Targets for quests 1 to 8 run 0, 4, 2, 3, 1, 5, 6, 7; no two neighbours share a target, so
	/// one kill never finishes two of them.
	/// </summary>
	void quest3() {
		questImg1.texture = animTexture [2];
		questTxt1.text = "0 / 1";
		questImg2.enabled = false;
		questImg3.enabled = false;
		questTxt2.enabled = false;
		questTxt3.enabled = false;
		if (diedAnimNo == 2) {
			questTxt1.text = "1 / 1";
			PlayerPrefs.SetInt("quest_number",4);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			quest4();
		}
	}
	void quest4() {
		questImg1.texture = animTexture [3];
		questTxt1.text = "0 / 1";
		questImg2.enabled = false;
		questImg3.enabled = false;
		questTxt2.enabled = false;
		questTxt3.enabled = false;
		if (diedAnimNo == 3) {
			questTxt1.text = "1 / 1";
			PlayerPrefs.SetInt("quest_number",5);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			quest5();
		}
	}
	void quest5() {
		questImg1.texture = animTexture [1];
		questTxt1.text = "0 / 1";
		questImg2.enabled = false;
		questImg3.enabled = false;
		questTxt2.enabled = false;
		questTxt3.enabled = false;
		if (diedAnimNo == 1) {
			questTxt1.text = "1 / 1";
			PlayerPrefs.SetInt("quest_number",6);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			quest6();
		}
	}
	void quest6() {
		questImg1.texture = animTexture [5];
		questTxt1.text = "0 / 1";
		questImg2.enabled = false;
		questImg3.enabled = false;
		questTxt2.enabled = false;
		questTxt3.enabled = false;
		if (diedAnimNo == 5) {
			questTxt1.text = "1 / 1";
			PlayerPrefs.SetInt("quest_number",7);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString () + " / 20";
			quest7();
		}
	}
	void quest7() {
		questImg1.texture = animTexture [6];
		questTxt1.text = "0 / 1";
		questImg2.enabled = false;
		questImg3.enabled = false;
		questTxt2.enabled = false;
		questTxt3.enabled = false;
		if (diedAnimNo == 6) {
			questTxt1.text = "1 / 1";
			PlayerPrefs.SetInt("quest_number",8);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			quest8();
		}
	}
	void quest8() {
		questImg1.texture = animTexture [7];
		questTxt1.text = "0 / 1";
		questImg2.enabled = false;
		questImg3.enabled = false;
		questTxt2.enabled = false;
		questTxt3.enabled = false;
		if (diedAnimNo == 7) {
			questTxt1.text = "1 / 1";
			PlayerPrefs.SetInt("quest_number",9);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			// quest9 receives diedAnimNo 7, which neither of its targets uses.
			quest9();
		}
	}
	/// <summary>
	/// Quests 9 to 12 have two targets. The panel is drawn only while both counters are zero, so a
	/// slot already marked 1 / 1 keeps that mark on later calls. Both counters at 1 or more saves
	/// the next number and clears the counters, so the next quest's draw block runs.
	/// </summary>
	void quest9() {
		if (task1 == 0 && task2 == 0) {
			questImg1.texture = animTexture [0];
			questTxt1.text = "0 / 1";
			questImg2.enabled = true;
			questImg2.texture = animTexture [1];
			questImg3.enabled = false;
			questTxt2.enabled = true;
			questTxt2.text = "0 / 1";
			questTxt3.enabled = false;
		}
		// Example: a kill of 1 first sets task2 to 1 and slot 2 to 1 / 1, and a later kill of 0
		// completes the quest. A repeat kill of the same animal only raises its counter past 1.
		if (diedAnimNo == 0) {
			questTxt1.text = "1 / 1";
			task1++;
		} if (diedAnimNo == 1) {
			questTxt2.text = "1 / 1";
			task2++;
		}
		if (task1 >= 1 && task2 >= 1) {
			PlayerPrefs.SetInt ("quest_number", 10);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			// Clearing before the call is what lets quest10's draw block run.
			task1 = 0;
			task2 = 0;
			quest10 ();
		}
	}
	/// <summary>
	/// Targets 2 and 3; quest11 takes 4 and 5, and quest12 takes 6 and 7.
	/// </summary>
	void quest10() {
		if (task1 == 0 && task2 == 0) {
			questImg1.texture = animTexture [2];
			questTxt1.text = "0 / 1";
			questImg2.enabled = true;
			questImg2.texture = animTexture [3];
			questImg3.enabled = false;
			questTxt2.enabled = true;
			questTxt2.text = "0 / 1";
			questTxt3.enabled = false;
		}
		if (diedAnimNo == 2) {
			questTxt1.text = "1 / 1";
			task1++;
		} if (diedAnimNo == 3) {
			questTxt2.text = "1 / 1";
			task2++;
		}
		if (task1 >= 1 && task2 >= 1) {
			PlayerPrefs.SetInt ("quest_number", 11);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			task1 = 0;
			task2 = 0;
			quest11 ();
		}
	}
	void quest11() {
		if (task1 == 0 && task2 == 0) {
			questImg1.texture = animTexture [4];
			questTxt1.text = "0 / 1";
			questImg2.enabled = true;
			questImg2.texture = animTexture [5];
			questImg3.enabled = false;
			questTxt2.enabled = true;
			questTxt2.text = "0 / 1";
			questTxt3.enabled = false;
		}
		if (diedAnimNo == 4) {
			questTxt1.text = "1 / 1";
			task1++;
		} if (diedAnimNo == 5) {
			questTxt2.text = "1 / 1";
			task2++;
		}
		if (task1 >= 1 && task2 >= 1) {
			PlayerPrefs.SetInt ("quest_number", 12);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			task1 = 0;
			task2 = 0;
			quest12 ();
		}
	}
	void quest12() {
		if (task1 == 0 && task2 == 0) {
			questImg1.texture = animTexture [6];
			questTxt1.text = "0 / 1";
			questImg2.enabled = true;
			questImg2.texture = animTexture [7];
			questImg3.enabled = false;
			questTxt2.enabled = true;
			questTxt2.text = "0 / 1";
			questTxt3.enabled = false;
		}
		if (diedAnimNo == 6) {
			questTxt1.text = "1 / 1";
			task1++;
		} if (diedAnimNo == 7) {
			questTxt2.text = "1 / 1";
			task2++;
		}
		if (task1 >= 1 && task2 >= 1) {
			PlayerPrefs.SetInt ("quest_number", 13);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			task1 = 0;
			task2 = 0;
			// quest13's targets 0, 1 and 2 differ from 6 and 7, so the finishing kill is not
			// counted again.
			quest13 ();
		}
	}
	/// <summary>
	/// Quests 13 to 15 follow the two-target pattern with task3 and slot 3 added, and all three
	/// counters must reach 1.
	/// </summary>
	void quest13() {
		if (task1 == 0 && task2 == 0 && task3 == 0) {
			questImg1.texture = animTexture [0];
			questTxt1.text = "0 / 1";
			questImg2.enabled = true;
			questImg2.texture = animTexture [1];
			questTxt2.enabled = true;
			questTxt2.text = "0 / 1";
			questImg3.enabled = true;
			questImg3.texture = animTexture [2];
			questTxt3.enabled = true;
			questTxt3.text = "0 / 1";
		}
		if (diedAnimNo == 0) {
			questTxt1.text = "1 / 1";
			task1++;
		} if (diedAnimNo == 1) {
			questTxt2.text = "1 / 1";
			task2++;
		} if (diedAnimNo == 2) {
			questTxt3.text = "1 / 1";
			task3++;
		}
		if (task1 >= 1 && task2 >= 1 && task3 >= 1) {
			PlayerPrefs.SetInt ("quest_number", 14);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			task1 = 0;
			task2 = 0;
			task3 = 0;
			quest14 ();
		}
	}
	void quest14() {
		if (task1 == 0 && task2 == 0 && task3 == 0) {
			questImg1.texture = animTexture [3];
			questTxt1.text = "0 / 1";
			questImg2.enabled = true;
			questImg2.texture = animTexture [4];
			questTxt2.enabled = true;
			questTxt2.text = "0 / 1";
			questImg3.enabled = true;
			questImg3.texture = animTexture [5];
			questTxt3.enabled = true;
			questTxt3.text = "0 / 1";
		}
		if (diedAnimNo == 3) {
			questTxt1.text = "1 / 1";
			task1++;
		} if (diedAnimNo == 4) {
			questTxt2.text = "1 / 1";
			task2++;
		} if (diedAnimNo == 5) {
			questTxt3.text = "1 / 1";
			task3++;
		}
		if (task1 >= 1 && task2 >= 1 && task3 >= 1) {
			PlayerPrefs.SetInt ("quest_number", 15);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			task1 = 0;
			task2 = 0;
			task3 = 0;
			// The kill that ends this quest is spent: 500 keeps the next quest from counting it too.
			diedAnimNo = 500;
			quest15 ();
		}
	}
	void quest15() {
		if (task1 == 0 && task2 == 0 && task3 == 0) {
			questImg1.texture = animTexture [5];
			questTxt1.text = "0 / 1";
			questImg2.enabled = true;
			questImg2.texture = animTexture [6];
			questTxt2.enabled = true;
			questTxt2.text = "0 / 1";
			questImg3.enabled = true;
			questImg3.texture = animTexture [7];
			questTxt3.enabled = true;
			questTxt3.text = "0 / 1";
		}
		if (diedAnimNo == 5) {
			questTxt1.text = "1 / 1";
			task1++;
		} if (diedAnimNo == 6) {
			questTxt2.text = "1 / 1";
			task2++;
		} if (diedAnimNo == 7) {
			questTxt3.text = "1 / 1";
			task3++;
		}
		if (task1 >= 1 && task2 >= 1 && task3 >= 1) {
			PlayerPrefs.SetInt ("quest_number", 16);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			task1 = 0;
			task2 = 0;
			task3 = 0;
			// Same reset: the kill that finishes quest15 can be 5, which quest16 also counts.
			diedAnimNo = 500;
			quest16 ();
		}
	}
	/// <summary>
	/// Slot 2 needs two kills of animal 4. The first shows 1 / 2, and every later one shows 2 / 2
	/// and also raises taskCounter. Completion needs task2 at 2 or more.
	/// </summary>
	void quest16() {
		if (task1 == 0 && task2 == 0 && task3 == 0) {
			questImg1.texture = animTexture [3];
			questTxt1.text = "0 / 1";
			questImg2.enabled = true;
			questImg2.texture = animTexture [4];
			questTxt2.enabled = true;
			questTxt2.text = "0 / 2";
			questImg3.enabled = true;
			questImg3.texture = animTexture [5];
			questTxt3.enabled = true;
			questTxt3.text = "0 / 1";
		}
		if (diedAnimNo == 3) {
			questTxt1.text = "1 / 1";
			task1++;
		} if (diedAnimNo == 4) {
			if (task2 == 0) {
				questTxt2.text = "1 / 2";
				task2++;
			} else {
				questTxt2.text = "2 / 2";
				taskCounter++;
				task2++;
			}
		} if (diedAnimNo == 5) {
			questTxt3.text = "1 / 1";
			task3++;
		}
		if (task1 >= 1 && task2 >= 2 && task3 >= 1) {
			PlayerPrefs.SetInt ("quest_number", 17);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			task1 = 0;
			task2 = 0;
			task3 = 0;
			// Reset because quest17 counts animal 5, which quest16 also counts.
			diedAnimNo = 500;
			quest17 ();
		}
	}
	/// <summary>
	/// Quests 17 to 20 use slots that need two kills: a slot's first kill shows 1 / 2, any further
	/// kill shows 2 / 2, and its counter must reach 2. Example: kills 7, 5, 7, 2, 5 leave task1 at
	/// 2, task2 at 2 and task3 at 1, so the fifth kill completes quest17.
	/// </summary>
	void quest17() {
		if (task1 == 0 && task2 == 0 && task3 == 0) {
			questImg1.texture = animTexture [7];
			questTxt1.text = "0 / 2";
			questImg2.enabled = true;
			questImg2.texture = animTexture [5];
			questTxt2.enabled = true;
			questTxt2.text = "0 / 2";
			questImg3.enabled = true;
			questImg3.texture = animTexture [2];
			questTxt3.enabled = true;
			questTxt3.text = "0 / 1";
		}
		if (diedAnimNo == 7) {
			if (task1 == 0) {
				questTxt1.text = "1 / 2";
				task1++;
			} else {
				questTxt1.text = "2 / 2";
				task1++;
			}
		} if (diedAnimNo == 5) {
			if (task2 == 0) {
				questTxt2.text = "1 / 2";
				task2++;
			} else {
				questTxt2.text = "2 / 2";
				task2++;
			}
		} if (diedAnimNo == 2) {
			questTxt3.text = "1 / 1";
			task3++;
		}
		if (task1 >= 2 && task2 >= 2 && task3 >= 1) {
			PlayerPrefs.SetInt ("quest_number", 18);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			task1 = 0;
			task2 = 0;
			task3 = 0;
			// No reset is needed: quest18 targets 0, 1 and 4, none of which quest17 counts.
			quest18 ();
		}
	}
	void quest18() {
		if (task1 == 0 && task2 == 0 && task3 == 0) {
			questImg1.texture = animTexture [0];
			questTxt1.text = "0 / 2";
			questImg2.enabled = true;
			questImg2.texture = animTexture [1];
			questTxt2.enabled = true;
			questTxt2.text = "0 / 2";
			questImg3.enabled = true;
			questImg3.texture = animTexture [4];
			questTxt3.enabled = true;
			questTxt3.text = "0 / 1";
		}
		if (diedAnimNo == 0) {
			if (task1 == 0) {
				questTxt1.text = "1 / 2";
				task1++;
			} else {
				questTxt1.text = "2 / 2";
				task1++;
			}
		} if (diedAnimNo == 1) {
			if (task2 == 0) {
				questTxt2.text = "1 / 2";
				task2++;
			} else {
				questTxt2.text = "2 / 2";
				task2++;
			}
		} if (diedAnimNo == 4) {
			questTxt3.text = "1 / 1";
			task3++;
		}
		if (task1 >= 2 && task2 >= 2 && task3 >= 1) {
			PlayerPrefs.SetInt ("quest_number", 19);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			task1 = 0;
			task2 = 0;
			task3 = 0;
			quest19 ();
		}
	}
	/// <summary>
	/// All three slots here need two kills each.
	/// </summary>
	void quest19() {
		if (task1 == 0 && task2 == 0 && task3 == 0) {
			questImg1.texture = animTexture [2];
			questTxt1.text = "0 / 2";
			questImg2.enabled = true;
			questImg2.texture = animTexture [3];
			questTxt2.enabled = true;
			questTxt2.text = "0 / 2";
			questImg3.enabled = true;
			questImg3.texture = animTexture [6];
			questTxt3.enabled = true;
			questTxt3.text = "0 / 2";
		}
		if (diedAnimNo == 2) {
			if (task1 == 0) {
				questTxt1.text = "1 / 2";
				task1++;
			} else {
				questTxt1.text = "2 / 2";
				task1++;
			}
		} if (diedAnimNo == 3) {
			if (task2 == 0) {
				questTxt2.text = "1 / 2";
				task2++;
			} else {
				questTxt2.text = "2 / 2";
				task2++;
			}
		} if (diedAnimNo == 6) {
			if (task3 == 0) {
				questTxt3.text = "1 / 2";
				task3++;
			} else {
				questTxt3.text = "2 / 2";
				task3++;
			}
		}
		if (task1 >= 2 && task2 >= 2 && task3 >= 2) {
			PlayerPrefs.SetInt ("quest_number", 20);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			task1 = 0;
			task2 = 0;
			task3 = 0;
			quest20 ();
		}
	}
	void quest20() {
		if (task1 == 0 && task2 == 0 && task3 == 0) {
			questImg1.texture = animTexture [1];
			questTxt1.text = "0 / 2";
			questImg2.enabled = true;
			questImg2.texture = animTexture [5];
			questTxt2.enabled = true;
			questTxt2.text = "0 / 2";
			questImg3.enabled = true;
			questImg3.texture = animTexture [7];
			questTxt3.enabled = true;
			questTxt3.text = "0 / 2";
		}
		if (diedAnimNo == 1) {
			if (task1 == 0) {
				questTxt1.text = "1 / 2";
				task1++;
			} else {
				questTxt1.text = "2 / 2";
				task1++;
			}
		} if (diedAnimNo == 5) {
			if (task2 == 0) {
				questTxt2.text = "1 / 2";
				task2++;
			} else {
				questTxt2.text = "2 / 2";
				task2++;
			}
		} if (diedAnimNo == 7) {
			if (task3 == 0) {
				questTxt3.text = "1 / 2";
				task3++;
			} else {
				questTxt3.text = "2 / 2";
				task3++;
			}
		}
		if (task1 >= 2 && task2 >= 2 && task3 >= 2) {
			// Saving 0 makes the counter read 0 / 20 while quest1 is drawn; the next QuestManage
			// call turns the stored 0 into 1.
			PlayerPrefs.SetInt ("quest_number", 0);
			questNo = PlayerPrefs.GetInt("quest_number");
			questTxt0.text = questNo.ToString() + " / 20";
			task1 = 0;
			task2 = 0;
			task3 = 0;
			quest1 ();
		}
	}
}
