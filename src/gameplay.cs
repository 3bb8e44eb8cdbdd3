/*
 * Runs one timed level: a countdown from 300 seconds, score labels read from PlayerPrefs, and
 * success, fail and pause canvases. Each frame, Update picks the level's script by the string
 * MadLevelManager.MadLevel.arguments. Using the static stage counter count and the AssignValues
 * toggle, that script turns numbered slots of pickup, delivery, civilian and parking objects on
 * and off stage by stage. When the last stage raises levelComplete, Update stops the timer, adds a
 * score band chosen by time left, marks the level completed in the MadLevel profile, and
 * successwind shows the success canvas two seconds later. The public methods pause, resume,
 * restart, continue to the next level or leave the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Linq;

public class gameplay : MonoBehaviour {

	/// <summary>
	/// Cached copy of the persisted "Totalscore" PlayerPrefs value, re-read every frame in Update
	/// so all four score labels follow any change written there.
	/// </summary>
	int totalscore;
	public Text txtscore;
	public Text successScore;
	public Canvas success;
	public Canvas failed;
	public Canvas paused;

	public Text TxtTimer; 
	public Text levelScore;
	public Text PauseTotalScore;
	public Text FailTotalScore;
	/// <summary>
	/// Once true the countdown stops; it is set on completion and never cleared in this class, so
	/// the time left at that moment is what the score bands compare.
	/// </summary>
	bool stoptimer;
	
	/// <summary>
	/// Seconds left, lowered by Time.deltaTime each frame; because deltaTime is 0 while timeScale
	/// is 0, pausing or failing freezes it.
	/// </summary>
	float myTimer = 300;
	float newTimer = 1;

	/// <summary>
	/// Static signal read near the end of Update; set by a level's final stage or by waitForCamera,
	/// and cleared after the score is added, so scoring runs once per signal.
	/// </summary>
	public static bool levelComplete = false;
	public bool completed = false;
	/// <summary>
	/// Static stage index for the current level; this class resets it to 0 in Start and otherwise
	/// only reads it, comparing it with 0 to 3 to pick the stage to set up.
	/// </summary>
	public static int count;
	/// <summary>
	/// Arrays addressed by shared slot numbers: the level scripts use slots up to 10 in civilian,
	/// parkings and PickUpObj and up to 7 in DeliverObj, so those need at least 11 and 8 entries.
	/// </summary>
	public GameObject[] parkings;
	public GameObject[] civilian;
	/// <summary>
	/// Makes each stage run once. Every stage block requires one value and flips it, so the next
	/// frame it no longer matches. For example, with three stages, count 0 needs false and sets
	/// true, count 1 needs true and sets false, and count 2 needs false and sets true.
	/// </summary>
	public bool AssignValues;
	public GameObject Playertruck;
	public Parking parkObj;
	public GameObject plyr;
	public GameObject dummyPlyer;
	public GameObject[] DeliverObj;
	public GameObject[] PickUpObj;
	public AudioClip sound_touch;
	AudioSource audio;
	
	AudioClip defaultClip; 

	public GameObject dummycam;
	public GameObject maincamera;
	/// <summary>
	/// Static request to show the fail screen; Update clears it in the same frame it is seen, so
	/// levelFailFunc starts once per request.
	/// </summary>
	public static bool levelFail;


	public bool adsOff;
	public allAds allAdsObj;
	/// <summary>
	/// Shared by both result checks in Update, so only the first of the success and fail screens to
	/// appear in this scene shows an ad.
	/// </summary>
	bool AdsTrig;

	void Start () {
		// With the boost bought, every ad call in this class is skipped; otherwise the "loading"
		// ad is requested at once.
		adsOff = GameDataExample.IsBoostPurchased;
		allAdsObj = FindObjectOfType(typeof(allAds)) as allAds;
		if(!adsOff){
			allAdsObj.showAllAds("loading");
		}
		levelFail = false;
		   count = 0;
		  AssignValues = false;
		// The main camera stays off until ActiveMainCamera swaps it in three seconds later;
		// dummycam is the view meanwhile.
		maincamera.SetActive (false);
		StartCoroutine (ActiveMainCamera());
	
		audio = GetComponent<AudioSource> ();
		audio.volume = 1.0f; 
		defaultClip = audio.clip; 
		Screen.orientation = ScreenOrientation.Landscape;
		// Reset here because a fail or pause leaves timeScale at 0, and Restart reloads the scene
		// without touching it.
		Time.timeScale = 1.0f;	
		totalscore=	PlayerPrefs.GetInt("Totalscore");
		success = success.GetComponent<Canvas> ();
		success.enabled = false;

		paused = paused.GetComponent<Canvas> ();
		paused.enabled = false;

		failed = failed.GetComponent<Canvas> ();
		failed.enabled = false;

		parkObj = FindObjectOfType(typeof(Parking)) as Parking;
	

		// Both arrays are walked with civilian.Length, so parkings must be at least as long as
		// civilian or this loop throws.
		for (int i=0; i < civilian.Length; i++) {
			civilian[i].SetActive(false);
			parkings[i].SetActive(false);
		}

		// All slots start hidden; the first Update then shows only the stage-0 objects of the
		// current level.
		for (int i=0; i < PickUpObj.Length; i++) {
			PickUpObj[i].SetActive(false);		
		}

		for (int i=0; i < DeliverObj.Length; i++) {
			DeliverObj[i].SetActive(false);
		}
	}



	/// <summary>
	/// Hands the view from dummycam to the main camera after three seconds of scaled time.
	/// </summary>
	IEnumerator ActiveMainCamera()
	{
		yield return new WaitForSeconds(3);
		dummycam.SetActive(false);
		maincamera.SetActive (true);
	}
	
	/// <summary>
	/// Lets the fail screen stay visible for three scaled seconds before freezing the game through
	/// timeScale.
	/// </summary>
	IEnumerator levelFailFunc()
	{
		yield return new WaitForSeconds(3);
		Time.timeScale = 0.0f;	
	}

	/// <summary>
	/// Order each frame: one ad per result screen, score labels, timer and fail checks, the current
	/// level's stage script, then completion and scoring. The fail checks come before the stage
	/// scripts so that the failed-canvas test below sees a fail raised in this same frame.
	/// </summary>
	void Update () {

		if(success.enabled)
		{
			if(!AdsTrig)
			{
				if(!adsOff){
					allAdsObj.showAllAds("success");
				}
				AdsTrig = true;
			}
		}

		if(failed.enabled)
		{
			if(!AdsTrig)
			{
				if(!adsOff){
					allAdsObj.showAllAds("fail");
				}

				AdsTrig = true;
			}
		}
		totalscore=	PlayerPrefs.GetInt("Totalscore");
		txtscore.text = totalscore.ToString ();
		successScore.text = totalscore.ToString ();
		PauseTotalScore.text = totalscore.ToString ();
		FailTotalScore.text =  totalscore.ToString ();

		if(!stoptimer)
		{
			myTimer -= Time.deltaTime;
		}
		// The fail canvas appears immediately, while time keeps running for the three seconds
		// levelFailFunc waits.
		if(levelFail)
		{
			StartCoroutine (levelFailFunc());
			failed.enabled = true;
			levelFail = false;
		}


		// Displayed rounded down; for example, 127.8 seconds left shows 127.
		int timer = Mathf.FloorToInt(myTimer);
		TxtTimer.text = timer.ToString ();
		// Checked every frame, so once time is up the fail canvas and zero timeScale are reapplied
		// each frame; the success test keeps a success screen already shown from being joined by
		// the fail screen.
		if(myTimer < 0 && !success.enabled)
		{
			failed.enabled = true;
			Time.timeScale = 0.0f;	
		}

		


		// Single-stage script on slot 0. Stage 0 shows the slot's four objects. At count 1 they
		// are hidden, plyr is parented to Playertruck at dummyPlyer's position and hidden, and
		// levelComplete is raised at once.
		if(MadLevelManager.MadLevel.arguments == "L1")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[0].SetActive(true);
				DeliverObj[0].SetActive(true);


				civilian[0].SetActive(true);
				parkings[0].SetActive(true);
				AssignValues = true;
			}

			if(count == 1 && AssignValues)
			{
				PickUpObj[0].SetActive(false);
				DeliverObj[0].SetActive(false);
				// plyr becomes a child of the truck so it follows it from here, then is placed at
				// dummyPlyer's world position before being hidden.
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				civilian[0].SetActive(false);
				parkings[0].SetActive(false);
				AssignValues = false;
				levelComplete = true;			
			}
		}



		// Same single-stage script as L1, on slot 1.
		if(MadLevelManager.MadLevel.arguments == "L2")
		{
			if(count == 0 && AssignValues == false)
			{		
				PickUpObj[1].SetActive(true);
				DeliverObj[1].SetActive(true);
				civilian[1].SetActive(true);
				parkings[1].SetActive(true);
				AssignValues = true;
			}
	
			if(count == 1 && AssignValues)
			{		
				PickUpObj[1].SetActive(false);
				DeliverObj[1].SetActive(false);
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				civilian[1].SetActive(false);
				parkings[1].SetActive(false);
				AssignValues = false;
				levelComplete = true;		

			}
		}



		// Two-stage script on slots 2 then 3. At count 1, slot 2 is swapped for slot 3, parkObj's
		// bar is shown and the truck's body is freed. At count 2 the slot-3 civilian, parking and
		// pickup are hidden and the level completes.
		if(MadLevelManager.MadLevel.arguments == "L3")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[2].SetActive(true);
				DeliverObj[2].SetActive(true);
				civilian[2].SetActive(true);
				parkings[2].SetActive(true);
				AssignValues = true;
			}

			if(count ==1 && AssignValues)
			{
				PickUpObj[3].SetActive(true);
				DeliverObj[3].SetActive(true);
				PickUpObj[2].SetActive(false);
				DeliverObj[2].SetActive(false);


				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);

				parkObj.bar.gameObject.SetActive(true);
				civilian[3].SetActive(true);
				civilian[2].SetActive(false);
			
				parkings[2].SetActive(false);
				parkings[3].SetActive(true);
				AssignValues = false;
				// RigidbodyConstraints.None clears every position and rotation lock on the truck's
				// Rigidbody.
				Playertruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}

			if(count == 2 && AssignValues == false)
			{
				civilian[3].SetActive(false);
				
				parkings[3].SetActive(false);
				plyr.SetActive(false);
				levelComplete = true;
				AssignValues = true;
				PickUpObj[3].SetActive(false);

			}
		}	
	

		// Same two-stage script as L3, shifted to slots 3 then 4.
		if(MadLevelManager.MadLevel.arguments == "L4")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[3].SetActive(true);
				DeliverObj[3].SetActive(true);
				civilian[3].SetActive(true);
				parkings[3].SetActive(true);
				AssignValues = true;
			}
			
			if(count ==1 && AssignValues)
			{
				PickUpObj[4].SetActive(true);
				DeliverObj[4].SetActive(true);
				PickUpObj[3].SetActive(false);
				DeliverObj[3].SetActive(false);
				
				
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);

				parkObj.bar.gameObject.SetActive(true);
				civilian[4].SetActive(true);
				civilian[3].SetActive(false);
				
				parkings[3].SetActive(false);
				parkings[4].SetActive(true);
				AssignValues = false;
				Playertruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}
			
			if(count == 2 && AssignValues == false)
			{
				civilian[4].SetActive(false);
				parkings[4].SetActive(false);
				PickUpObj[4].SetActive(false);
				plyr.SetActive(false);
				levelComplete = true;
				AssignValues = true;
			}
		}


		// Pickup-only script on slot 8 with no delivery object. Count 1 starts waitForCamera
		// instead of completing, and levelComplete follows four seconds later. AssignValues is
		// false afterwards, so this block cannot start the coroutine a second time.
		if(MadLevelManager.MadLevel.arguments == "L5")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[8].SetActive(true);
				civilian[8].SetActive(true);
				parkings[8].SetActive(true);
				AssignValues = true;
			}
			
			if(count == 1 && AssignValues)
			{
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				civilian[8].SetActive(false);
				parkings[8].SetActive(false);
				AssignValues = false;
				StartCoroutine(waitForCamera());
			}
		}



		// Three-stage script walking slots 5, 6 and 7. Each middle stage hides the previous slot,
		// shows the next, re-parents plyr and frees the truck. Count 3 completes the level.
		if(MadLevelManager.MadLevel.arguments == "L6")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[5].SetActive(true);
				DeliverObj[5].SetActive(true);
				civilian[5].SetActive(true);
				parkings[5].SetActive(true);
				AssignValues = true;
			}

			if(count ==1 && AssignValues)
			{
				PickUpObj[6].SetActive(true);
				DeliverObj[6].SetActive(true);
				PickUpObj[5].SetActive(false);
				DeliverObj[5].SetActive(false);


				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				
				parkObj.bar.gameObject.SetActive(true);
				civilian[6].SetActive(true);
				civilian[5].SetActive(false);
		
				parkings[5].SetActive(false);
				parkings[6].SetActive(true);
				AssignValues = false;
				Playertruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}


			if(count == 2 && AssignValues == false)
			{
				PickUpObj[6].SetActive(false);
				DeliverObj[6].SetActive(false);
				PickUpObj[7].SetActive(true);
				DeliverObj[7].SetActive(true);
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				
				parkObj.bar.gameObject.SetActive(true);
				civilian[7].SetActive(true);
				civilian[6].SetActive(false);
			
				parkings[6].SetActive(false);
				parkings[7].SetActive(true);
				AssignValues = true;
				Playertruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}

			// Needs AssignValues true because the count 2 stage left it true; flipping it back
			// keeps this block from firing again.
			if(count == 3 && AssignValues == true)
			{
				civilian[7].SetActive(false);
				parkings[7].SetActive(false);
				PickUpObj[7].SetActive(false);
				plyr.SetActive(false);
				AssignValues = false;
				levelComplete = true;

			}
		}	



		// Same single-stage script as L2, on slot 1.
		if(MadLevelManager.MadLevel.arguments == "L7")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[1].SetActive(true);
				DeliverObj[1].SetActive(true);
				civilian[1].SetActive(true);
				parkings[1].SetActive(true);
				AssignValues = true;
			}
			
			if(count == 1 && AssignValues)
			{	
				PickUpObj[1].SetActive(false);
				DeliverObj[1].SetActive(false);
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				civilian[1].SetActive(false);
				parkings[1].SetActive(false);
				AssignValues = false;
				levelComplete = true;	
				
			}
		}

		// Same three-stage script as L6, on slots 2, 3 and 4.
		if(MadLevelManager.MadLevel.arguments == "L8")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[2].SetActive(true);
				DeliverObj[2].SetActive(true);
				civilian[2].SetActive(true);
				parkings[2].SetActive(true);
				AssignValues = true;
			}
			
			if(count ==1 && AssignValues)
			{
				PickUpObj[3].SetActive(true);
				DeliverObj[3].SetActive(true);
				PickUpObj[2].SetActive(false);
				DeliverObj[2].SetActive(false);
				
				
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				
				parkObj.bar.gameObject.SetActive(true);
				civilian[3].SetActive(true);
				civilian[2].SetActive(false);
				
				parkings[2].SetActive(false);
				parkings[3].SetActive(true);
				AssignValues = false;
				Playertruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}
					
			if(count == 2 && AssignValues == false)
			{			
				PickUpObj[3].SetActive(false);
				DeliverObj[3].SetActive(false);
				PickUpObj[4].SetActive(true);
				DeliverObj[4].SetActive(true);
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				
				parkObj.bar.gameObject.SetActive(true);
				civilian[4].SetActive(true);
				civilian[3].SetActive(false);
				
				parkings[3].SetActive(false);
				parkings[4].SetActive(true);
				AssignValues = true;
				Playertruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}
			
			if(count == 3 && AssignValues == true)
			{
				civilian[4].SetActive(false);
				parkings[4].SetActive(false);
				PickUpObj[4].SetActive(false);
				plyr.SetActive(false);
				AssignValues = false;
				levelComplete = true;
				
			}
		}	



		// Same pickup-only script as L5, on slot 9, with completion delayed by waitForCamera.
		if(MadLevelManager.MadLevel.arguments == "L9")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[9].SetActive(true);
				civilian[9].SetActive(true);
				parkings[9].SetActive(true);
				AssignValues = true;
			}
			
			if(count == 1 && AssignValues)
			{
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				civilian[9].SetActive(false);
				parkings[9].SetActive(false);
				AssignValues = false;
				StartCoroutine(waitForCamera());
			}
		}


		// Same two-stage script as L3, on slots 2 then 3.
		if(MadLevelManager.MadLevel.arguments == "L10")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[2].SetActive(true);
				DeliverObj[2].SetActive(true);
				civilian[2].SetActive(true);
				parkings[2].SetActive(true);
				AssignValues = true;
			}
			
			if(count ==1 && AssignValues)
			{
				PickUpObj[3].SetActive(true);
				DeliverObj[3].SetActive(true);
				PickUpObj[2].SetActive(false);
				DeliverObj[2].SetActive(false);
				
				
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				
				parkObj.bar.gameObject.SetActive(true);
				civilian[3].SetActive(true);
				civilian[2].SetActive(false);
				
				parkings[2].SetActive(false);
				parkings[3].SetActive(true);
				AssignValues = false;
				Playertruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}
			
			if(count == 2 && AssignValues == false)
			{
				civilian[3].SetActive(false);
				
				parkings[3].SetActive(false);
				plyr.SetActive(false);
				levelComplete = true;
				AssignValues = true;
				PickUpObj[3].SetActive(false);
			}
		}	



		// Pickup-only script on slot 10, completed four seconds after count reaches 1.
		if(MadLevelManager.MadLevel.arguments == "L11")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[10].SetActive(true);
				civilian[10].SetActive(true);
				parkings[10].SetActive(true);
				AssignValues = true;
			}
			
			if(count == 1 && AssignValues)
			{
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				civilian[10].SetActive(false);
				parkings[10].SetActive(false);
				AssignValues = false;
				StartCoroutine(waitForCamera());
			}
		}	




		// Same script as L5 on slot 8.
		if(MadLevelManager.MadLevel.arguments == "L12")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[8].SetActive(true);
				civilian[8].SetActive(true);
				parkings[8].SetActive(true);
				AssignValues = true;
			}
			
			if(count == 1 && AssignValues)
			{
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				civilian[8].SetActive(false);
				parkings[8].SetActive(false);
				AssignValues = false;
				StartCoroutine(waitForCamera());
			}
		}	



		// Same three-stage script as L6, on slots 5, 6 and 7.
		if(MadLevelManager.MadLevel.arguments == "L13")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[5].SetActive(true);
				DeliverObj[5].SetActive(true);
				civilian[5].SetActive(true);
				parkings[5].SetActive(true);
				AssignValues = true;
			}
			
			if(count ==1 && AssignValues)
			{
				PickUpObj[6].SetActive(true);
				DeliverObj[6].SetActive(true);
				PickUpObj[5].SetActive(false);
				DeliverObj[5].SetActive(false);
				
				
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				
				parkObj.bar.gameObject.SetActive(true);
				civilian[6].SetActive(true);
				civilian[5].SetActive(false);
				
				parkings[5].SetActive(false);
				parkings[6].SetActive(true);
				AssignValues = false;
				Playertruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}
			
			
			if(count == 2 && AssignValues == false)
			{
				PickUpObj[6].SetActive(false);
				DeliverObj[6].SetActive(false);
				PickUpObj[7].SetActive(true);
				DeliverObj[7].SetActive(true);
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				
				parkObj.bar.gameObject.SetActive(true);
				civilian[7].SetActive(true);
				civilian[6].SetActive(false);
				
				parkings[6].SetActive(false);
				parkings[7].SetActive(true);
				AssignValues = true;
				Playertruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}
			
			if(count == 3 && AssignValues == true)
			{
				civilian[7].SetActive(false);
				parkings[7].SetActive(false);
				PickUpObj[7].SetActive(false);
				plyr.SetActive(false);
				AssignValues = false;
				levelComplete = true;
				
			}
		}	



		// Three-stage script on slots 0, 1 and 2, in the pattern of L6.
		if(MadLevelManager.MadLevel.arguments == "L14")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[0].SetActive(true);
				DeliverObj[0].SetActive(true);
				civilian[0].SetActive(true);
				parkings[0].SetActive(true);
				AssignValues = true;
			}
			
			if(count ==1 && AssignValues)
			{
				PickUpObj[1].SetActive(true);
				DeliverObj[1].SetActive(true);
				PickUpObj[0].SetActive(false);
				DeliverObj[0].SetActive(false);
				
				
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				
				parkObj.bar.gameObject.SetActive(true);
				civilian[1].SetActive(true);
				civilian[0].SetActive(false);
				
				parkings[0].SetActive(false);
				parkings[1].SetActive(true);
				AssignValues = false;
				Playertruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}
			
			
			if(count == 2 && AssignValues == false)
			{
				PickUpObj[1].SetActive(false);
				DeliverObj[1].SetActive(false);
				PickUpObj[2].SetActive(true);
				DeliverObj[2].SetActive(true);
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				
				parkObj.bar.gameObject.SetActive(true);
				civilian[2].SetActive(true);
				civilian[1].SetActive(false);
				
				parkings[1].SetActive(false);
				parkings[2].SetActive(true);
				AssignValues = true;
				Playertruck.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}
			
			if(count == 3 && AssignValues == true)
			{
				civilian[2].SetActive(false);
				parkings[2].SetActive(false);
				PickUpObj[2].SetActive(false);
				plyr.SetActive(false);
				AssignValues = false;
				levelComplete = true;
				
			}
		}	




		// Same pickup-only script as L11, on slot 10.
		if(MadLevelManager.MadLevel.arguments == "L15")
		{
			if(count == 0 && AssignValues == false)
			{
				PickUpObj[10].SetActive(true);
				civilian[10].SetActive(true);
				parkings[10].SetActive(true);
				AssignValues = true;
			}
			
			if(count == 1 && AssignValues)
			{
				plyr.transform.SetParent(Playertruck.transform);
				plyr.transform.position = dummyPlyer.transform.position;
				plyr.SetActive(false);
				civilian[10].SetActive(false);
				parkings[10].SetActive(false);
				AssignValues = false;
				StartCoroutine(waitForCamera());
			}
		}



		// A run that has already failed is not completed, so a stage reached after the fail screen
		// adds no score and marks nothing.
		if(failed.enabled)
		{
			levelComplete = false;
		}
		// Runs in the frame levelComplete is raised; clearing it at the end means the score is
		// added to PlayerPrefs once per completion.
		if(levelComplete)
		{
			stoptimer = true;	
			MarkLevelCompleted ();
			StartCoroutine (successwind ());

			// Bands on seconds left out of 300: above 130 gives 1500, above 110 gives 1300, above
			// 90 gives 1200, above 70 gives 1000, otherwise 800. For example, 115.2 seconds left
			// fails the first test and adds 1300.
			if(myTimer > 130)
			{
				int mynewscore = 1500;
				levelScore.text = mynewscore.ToString();
				// Adds to the stored total rather than to the cached totalscore, so the new sum
				// reaches the labels on the next frame's read.
				PlayerPrefs.SetInt ("Totalscore",PlayerPrefs.GetInt("Totalscore") + mynewscore);
			}
		
			else if(myTimer > 110)
			{
				int mynewscore = 1300;
				levelScore.text = mynewscore.ToString();
				PlayerPrefs.SetInt ("Totalscore",PlayerPrefs.GetInt("Totalscore") + mynewscore);
			}
			else if(myTimer > 90)
			{
				int mynewscore = 1200;
				levelScore.text = mynewscore.ToString();
				PlayerPrefs.SetInt ("Totalscore",PlayerPrefs.GetInt("Totalscore") + mynewscore);
			}
			else if (myTimer > 70)
			{
				int mynewscore = 1000;
				levelScore.text = mynewscore.ToString();
				PlayerPrefs.SetInt ("Totalscore",PlayerPrefs.GetInt("Totalscore") + mynewscore);
			}
			else
			{
				int mynewscore = 800;
				levelScore.text = mynewscore.ToString();
				PlayerPrefs.SetInt ("Totalscore",PlayerPrefs.GetInt("Totalscore") + mynewscore);
			}

			levelComplete = false;
		}
	}
	
	/// <summary>
	/// Uses scaled time, so a pause during the four seconds delays completion; the timer keeps
	/// running in this window because stoptimer is still false.
	/// </summary>
	IEnumerator waitForCamera()
	{
		yield return new WaitForSeconds(4);
		levelComplete = true;
	}



	/// <summary>
	/// Hides the success canvas at once and leaves the scene two seconds later through
	/// WaitForAnimation.
	/// </summary>
	public void nextlevel()
	{
		StartCoroutine (WaitForAnimation ());
		success.enabled = false;
	}

	/// <summary>
	/// Reloads the active scene; its Start then resets timeScale, count, levelFail and the
	/// canvases.
	/// </summary>
	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
		failed.enabled = false;
	}

	public void Resume()
	{
		Time.timeScale = 1.0f;
		paused.enabled = false;
	}
	
	/// <summary>
	/// Zeroing timeScale also stops the countdown, since Update subtracts Time.deltaTime, which is
	/// 0 while time is stopped; Update itself keeps running.
	/// </summary>
	public void pause()
	{
		paused.enabled = true;
		Time.timeScale = 0.0f;
	}

	public void mainmenu()
	{
		Application.LoadLevel("mainmenu");
	}
	
	/// <summary>
	/// Opens the store listing of the package named by allAds.PACKAGE_NAME through a market: URI,
	/// which Android store apps handle.
	/// </summary>
	public void rateus()
	{
		Application.OpenURL ("market://details?id=" + allAds.PACKAGE_NAME);
	}



	/// <summary>
	/// Waits two scaled seconds, shows success only if the fail canvas has not appeared in the
	/// meantime, then marks the level completed again after Update's earlier call.
	/// </summary>
	IEnumerator successwind()
	{
		stoptimer = true;
		yield return new WaitForSeconds(2);
		if (!failed.enabled) 
		{
			success.enabled = true;	
		}
		MarkLevelCompleted ();
	}

	/// <summary>
	/// Records the current level as completed in the MadLevel profile and sets completed, which
	/// WaitForAnimation checks before moving on.
	/// </summary>
	void MarkLevelCompleted ()
	{
		MadLevelManager.MadLevelProfile.SetCompleted (MadLevelManager.MadLevel.currentLevelName, true);
		completed = true;
	}
	
	/// <summary>
	/// For a marked level, prefers the MadLevel extension's continue step, then the next level of
	/// type Level in the group, and falls back to the level select screen. An unmarked level always
	/// returns to the select screen.
	/// </summary>
	IEnumerator WaitForAnimation ()
	{
		yield return new WaitForSeconds(2);
		if (completed)
		{
			if (MadLevelManager.MadLevel.hasExtension && MadLevelManager.MadLevel.CanContinue ())
			{
				MadLevelManager.MadLevel.Continue ();
			} 
			else if (MadLevelManager.MadLevel.HasNextInGroup (MadLevelManager.MadLevel.Type.Level))
			{
				MadLevelManager.MadLevel.LoadNextInGroup (MadLevelManager.MadLevel.Type.Level);
			}
			else
			{
				LoadLevelSelectScreen ();
			}
		} 
		else 
		{		
			LoadLevelSelectScreen ();
		}
	}
	
	/// <summary>
	/// Loads a level named MainLevel if the configuration has one; otherwise it loads the first
	/// level of type Other in the current group, and logs an error when the group has none.
	/// </summary>
	public void LoadLevelSelectScreen ()
	{
		if (MadLevelManager.MadLevel.activeConfiguration.FindLevelByName ("MainLevel") != null)
		{
			MadLevelManager.MadLevel.LoadLevelByName ("MainLevel");
		} else 
		{
			string groupName = MadLevelManager.MadLevel.currentGroupName;
			MadLevelManager.MadLevelConfiguration.Group group = MadLevelManager.MadLevel.activeConfiguration.FindGroupByName (groupName);
			
			// OrderBy on order followed by FirstOrDefault picks the smallest; for example, Other
			// levels with order 4 and 2 yield the one with 2. An empty set yields null, which is
			// handled below.
			var levels = MadLevelManager.MadLevel.activeConfiguration.levels.Where (level => level.groupId == group.id && level.type == MadLevelManager.MadLevel.Type.Other).OrderBy (level => level.order);
			
			MadLevelManager.MadLevelConfiguration.Level results = levels.FirstOrDefault ();
			
			if (results != null)
			{
				MadLevelManager.MadLevel.LoadLevelByName (results.name);		
			} 
			else 
			{
				Debug.LogError ("Cannot found level to get back to :-(");
			}
		}
	}
}
