/*
 * Drives the main menu. At start it locks landscape orientation, hides the exit, rate and settings
 * canvases, and, unless the boost purchase is recorded, asks the allAds object found in the scene
 * for the "entry" ad. Each button handler plays a click sound and may request an ad by moment
 * name, then loads a scene, opens a link, or shows or hides a canvas while enabling or disabling
 * the four main buttons. Steering choices are saved to PlayerPrefs under "optSteering".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.UI;



public class mainmenu : MonoBehaviour {
	public Canvas exitwind;
	public Canvas ratewind;
	public Canvas settingWind;
	public Button playbtn ;
	public Button morebtn;
	public Button ratebtn;
	public Button exitbtn;
	public Button volumeBtn ;
	int totalscore;

	public AudioClip sound_touch ;
	AudioSource audio ;
	AudioClip defaultClip;
	public bool adsOff;
	
	/// <summary>
	/// Set by the first menu whose Start runs; any later instance keeps it unchanged.
	/// </summary>
	public static mainmenu instance;
	public GameObject AdsBtn;
		
	public allAds allAdsObj;
	
	public GameObject btn1;

	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		exitwind = exitwind.GetComponent < Canvas >();
		ratewind = ratewind.GetComponent < Canvas >();
		settingWind = settingWind.GetComponent < Canvas >();
		audio = GetComponent <AudioSource>();
		audio.volume = 1f;
		defaultClip= audio.clip;
		Time.timeScale = 1;
		volumeBtn = volumeBtn.GetComponent<Button>();
		totalscore = PlayerPrefs.GetInt ("Totalscore");
		playbtn= playbtn.GetComponent<Button>();
		morebtn = morebtn.GetComponent<Button>();
		ratebtn = ratebtn.GetComponent<Button>();
		exitbtn = exitbtn.GetComponent<Button>();
		exitwind.enabled=false;
		ratewind.enabled=false;
		settingWind.enabled=false;
		
		// Canvas hiding and audio setup happen before this check, so a second instance still hides
		// its windows but returns before setting adsOff and allAdsObj.
		if (instance == null)
			instance = this;
		else
			return;


		// When the boost purchase flag is true, the ads button is hidden and no handler calls
		// showAllAds.
		adsOff=GameDataExample.IsBoostPurchased; 
		if (adsOff)
		{
			AdsBtn.SetActive(false);
		}
		
		// Looked up by type, replacing any value assigned in the inspector.
		allAdsObj = FindObjectOfType(typeof(allAds))as allAds;
		if(!adsOff){
			allAdsObj.showAllAds("entry");
		}
		
		
	}
	/// <summary>
	/// Switches global listener volume between 0 and 1; any volume above zero, such as 0.5, goes to
	/// 0.
	/// </summary>
	public void triggerAudio(){
		if (AudioListener.volume > 0)
			AudioListener.volume =0f;
		else
			AudioListener.volume =1f;
	}


	public void play () {
		Play_ButtonClickSound();
		if(!adsOff){
			allAdsObj.showAllAds("play");
		}
		// The scene load is requested right after showAllAds returns, while the ad choice is still
		// being fetched by the coroutine on the allAds object.
		Application.LoadLevel("MadLevel");
	}
    
    public void SettingWindowFalse () {
		Play_ButtonClickSound();
    	settingWind.enabled = false;                                                                                                                                                                        
		playbtn.enabled=true;
		exitbtn.enabled=true;
		ratebtn.enabled=true;
		morebtn.enabled=true;
	}

	public void ratewind1 () {
		Play_ButtonClickSound();
		ratewind.enabled=true;
		exitwind.enabled=true;
		playbtn.enabled=false;
		exitbtn.enabled=false;
		ratebtn.enabled=false;
		morebtn.enabled=false;
	}
	public void rateUrl () {
		
		Play_ButtonClickSound();
		if(!adsOff){
			allAdsObj.showAllAds("rate");
		}
		
		
		// The market scheme opens the store page for the package named in allAds.
		Application.OpenURL("market://details?id="+allAds.PACKAGE_NAME);
	}
	
	void Play_ButtonClickSound() {
		
		audio.PlayOneShot (sound_touch,5.7f);
		
	}

	IEnumerator waitSeconds(){
			yield return new WaitForSeconds(0.1f);
			audio.clip=defaultClip;
		audio.loop = true;
		audio.Play();
	}
	public void moregames () {
		Play_ButtonClickSound();
		if(!adsOff){
			allAdsObj.showAllAds("moregames");
		}
		Application.OpenURL(allAds.MORE_APPS_URL);
	}
	/// <summary>
	/// Exit first shows the rate window; later() swaps it for the exit window, where yespressed
	/// quits and Nopressed hides it and re-enables the main buttons.
	/// </summary>
	public void exit () {
		if(!adsOff){
			allAdsObj.showAllAds("exit");
		}
		Play_ButtonClickSound();
		ratewind.enabled=true;
		playbtn.enabled=false;
		exitbtn.enabled=false;
		ratebtn.enabled=false;
		morebtn.enabled=false;
	}

	public void yespressed () {
		Play_ButtonClickSound();
		Application.Quit ();
	}
	public void fbLink () {
		Play_ButtonClickSound();
		Application.OpenURL ("https://www.facebook.com/lorletor");
	}

	public void Nopressed () {
		Play_ButtonClickSound();
		exitwind.enabled = false;
		playbtn.enabled=true;
		exitbtn.enabled=true;
		ratebtn.enabled=true;
		morebtn.enabled=true;
		
	}

	public void back()
	{
		Application.LoadLevel("mainMenu");

	}
	public void later()
	{
		Play_ButtonClickSound();
		ratewind.enabled = false;
		exitwind.enabled=true;


	}



	/// <summary>
	/// Re-read every frame; PlayerPrefs returns 0 when the key is absent.
	/// </summary>
	void Update () {
		totalscore = PlayerPrefs.GetInt ("Totalscore");
	}
    public void SettingWindow()
    {
		Play_ButtonClickSound();
        settingWind.enabled = true;
		playbtn.enabled=false;
		exitbtn.enabled=false;
		ratebtn.enabled=false;
		morebtn.enabled=false;
    }
	/// <summary>
	/// The three steering options differ only in the string stored, "Tilt", "Touch" or "Steer";
	/// each also closes settings and re-enables the main buttons.
	/// </summary>
	public void optTilt()
	{
		Play_ButtonClickSound();
		settingWind.enabled = false; 
		PlayerPrefs.SetString("optSteering", "Tilt");
		playbtn.enabled=true;
		exitbtn.enabled=true;
		ratebtn.enabled=true;
		morebtn.enabled=true;

	}
	public void optTouch()
	{
		Play_ButtonClickSound();
		settingWind.enabled = false; 
		PlayerPrefs.SetString("optSteering", "Touch");
		playbtn.enabled=true;
		exitbtn.enabled=true;
		ratebtn.enabled=true;
		morebtn.enabled=true;

	}

	public void optSteer()
	{
		Play_ButtonClickSound();
		settingWind.enabled = false; 
		PlayerPrefs.SetString("optSteering", "Steer");
		playbtn.enabled=true;
		exitbtn.enabled=true;
		ratebtn.enabled=true;
		morebtn.enabled=true;

	}
	
	
}
