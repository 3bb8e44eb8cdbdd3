/*
 * Sets up several ad SDKs at start and picks which one to show for a named moment in the game.
 * showAllAds starts a coroutine that downloads a rules text keyed by package name, splits it into
 * entries on '^' and each entry into a moment name and an ad choice on '|', and calls sendAd with
 * the choice of each entry that matches the moment. sendAd maps that choice to one of the static
 * show helpers, each of which shows an ad only when its SDK reports one ready, some falling back
 * to a second network. The event handlers wired in Start set and clear the static
 * interstitial-ready flag.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;
using UnityEngine.Advertisements;
using AppTrackerUnitySDK;

public class allAds : MonoBehaviour {

	string suggestedAdName;
	private GoogleMobileAdBanner banner2;
	private int count = -1;
	private int adNum = 1 ;

	/// <summary>
	/// Used both to build the rules download address and, in mainmenu, the store page link.
	/// </summary>
	public static string PACKAGE_NAME="com.lorletor.pet.delivery.van";
	public static string PetDelivery_REMOVE_ADS = "pet_delivery_van";
	public static string GAME_FULLNAME="Pet Home Van Delivery";
	public static string MORE_APPS_URL="https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID";
		

	private const string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	
	/// <summary>
	/// Each SDK is initialized and asked to load or cache an interstitial here, so the show helpers
	/// find ads ready only after these loads complete.
	/// </summary>
	void Start () {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
			
			//ADmob start
			SA_Singleton<AndroidAdMobController>.instance.Init (MY_INTERSTISIALS_AD_UNIT_ID);
			SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID (MY_INTERSTISIALS_AD_UNIT_ID);

			SA_Singleton<AndroidAdMobController>.instance.SetGender(GoogleGender.Male);
			SA_Singleton<AndroidAdMobController>.instance.AddKeyword ("game");
			SA_Singleton<AndroidAdMobController>.instance.SetBirthday (1989, AndroidMonth.MARCH, 18);
			SA_Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment (false);

			// Handlers are subscribed before LoadInterstitialAd so the events for this first
			// request are not missed.
			SA_Singleton<AndroidAdMobController>.instance.OnInterstitialLoaded += OnInterstisialsLoaded;
			SA_Singleton<AndroidAdMobController>.instance.OnInterstitialOpened += OnInterstisialsOpen;
			SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd ();
			
			


			//Applovin start

			AppLovin.InitializeSdk();
			AppLovin.PreloadInterstitial();
			
			
			//leadbolt start

			AppTrackerAndroid.startSession("YOUR_LEADBOLT_API_KEY");

			// These handlers track whether an "inapp" placement is cached, in hasInterstitial.
			AppTrackerAndroid.onModuleClosedEvent += onModuleClosedEvent;
			AppTrackerAndroid.onModuleFailedEvent += onModuleFailedEvent;
			AppTrackerAndroid.onModuleLoadedEvent += onModuleLoadedEvent;
			AppTrackerAndroid.onModuleCachedEvent += onModuleCachedEvent;
			AppTrackerAndroid.loadModuleToCache("inapp");
			
			//chartboost start
			
			Chartboost.setAutoCacheAds(true);
			Chartboost.cacheInterstitial(CBLocation.Default);
			Chartboost.cacheMoreApps(CBLocation.Default);
			
			
			
			
	}
	
	void Awake () {
		
	}


	/// <summary>
	/// Returns at once; any ad appears later, when the download in adCheck finishes, and more than
	/// once if several entries match.
	/// </summary>
	public void showAllAds (string adName) {		
		
		StartCoroutine(adCheck(adName));

	}
	
public void sendAd (string sugAdName) {		
		// A null or empty choice picks one of these seven names with equal odds; Random.Range with
		// int bounds excludes the upper bound, so choice runs from 0 to 6.
		string[] adsArr = {"admobInt","rewardedUnity","applovin", "chartboost","unityWadmob","unityWleadbolt", "leadbolt"};
		string adNameToLoad=sugAdName;
		if (adNameToLoad == null || adNameToLoad==string.Empty)
		{
			int choice=Random.Range( 0, adsArr.Length );
			adNameToLoad=adsArr[choice];
		}
		
		
		// A name that matches no branch shows nothing.
		if (adNameToLoad == "admobInt") {
			
			adMobInt();
				
			 
		}else if (adNameToLoad == "rewardedUnity") {
			ShowAd("rewardedVideo");
		}else if (adNameToLoad == "admobInt") {
			
			adMobInt();
				
			 
		}else if (adNameToLoad == "applovin") {
				
			appLovinAd();

		}else if (adNameToLoad == "leadbolt") {

				leadboltAds();

		}else if (adNameToLoad == "chartboost") {

				chartboostAdsInter();
		}else if (adNameToLoad == "unityWadmob") {
				
			adMobIntWithUnity();
		}else if (adNameToLoad == "unityWleadbolt") {
			
			unityAdsWLeadbolt();
		} 
	}
	
	IEnumerator waitSec(float sec){
		yield return new WaitForSeconds(sec);

	}
	
	
	
	IEnumerator adCheck(string adName){
		
		
		string url ="http://www.veldalix.com/Ads/"+PACKAGE_NAME+".txt";
		WWW w = new WWW(url);
		// Yielding the WWW suspends the coroutine until the download ends, so the checks below run
		// on a finished request.
		yield return w;
		if (w.isDone){
			// On a download error a toast shows the message and no ad is requested.
			if (w.error != null){
				AndroidToast.ShowToastNotification("Error " + w.error);
				suggestedAdName=null;

			}else{
				
				// For example, the text "entry|chartboost^play|" with adName "play" yields a
				// second entry that splits into "play" and "", so sendAd receives an empty string
				// and picks a network at random.
				string[] linesInFile = w.text.Split('^');

				foreach(string line in linesInFile) {

					string[] sectionInLine = line.Split('|');
					string remoteAdName = sectionInLine[0].Trim();

					// The comparison is exact and case-sensitive after trimming, and every
					// matching entry triggers its own sendAd call.
					if(adName == remoteAdName) {
						suggestedAdName=sectionInLine[1].Trim();

						sendAd(suggestedAdName);

					}
				}

			}
			
		
			
			
			
			
		}
	}
	
	

	
	void Update () {
		
	}
	
	
	/// <summary>
	/// Shows a Unity Ads placement only when it is ready; the result goes to AdCallbackHandler,
	/// which only logs a skip or a failure.
	/// </summary>
	public void ShowAd(string zone = "rewardedVideo"){
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackHandler;

		if(Advertisement.IsReady(zone))
		{
			Advertisement.Show(zone, options);
		}
	}
	private void AdCallbackHandler(ShowResult result){
		switch(result){ 
		case ShowResult.Finished:
			break;
			
		case ShowResult.Skipped:
			
			Debug.Log("Ad Skipped");
			break;
		case ShowResult.Failed:
			
			Debug.Log("Ad failed");
			break;
			
		}
		
	}
	
	
	
	//Admob functions start

	private bool hasInterstitial;
	
	
	/// <summary>
	/// Static so the static show helpers can read it; OnInterstisialsLoaded sets it and
	/// OnInterstisialsOpen clears it.
	/// </summary>
	private static bool IsInterstisialsAdReady  = false;


		
	 public void LoadAdsInterstitial () {
		
	}
	
  
    /// <summary>
    /// Calls StartInterstitialAd when the flag is false, and ShowInterstitialAd on the controller
    /// when it is true.
    /// </summary>
    public static void adMobInt () {
			if(!IsInterstisialsAdReady) {
				
				SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
				
			} else{
				
				SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
				
			}
		
		
    }
	
	
	//show unity video, or the admob interstitial when unity has none
	
	public static void adMobIntWithUnity () {
			// IsReady with no argument checks the default placement.
			if(Advertisement.IsReady()) {
				Advertisement.Show();
			} else if(IsInterstisialsAdReady) {
				
						SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
				
			}
		
		
    }
	
	
	//Admob functions end
	
	
	//AppLovin show ad functions starts

	public static void appLovinAd () {
		
		//leadbolt with exception 

		
			if(AppLovin.HasPreloadedInterstitial()) {			
				AppLovin.ShowInterstitial();
				
            } else {
				// Without a preloaded interstitial, falls back to the "inapp" placement, which is
				// loaded only when reported ready.
				if (AppTrackerAndroid.isAdReady("inapp")){
					AppTrackerAndroid.loadModule("inapp");
					//leadbolt interstitial show
					
				}

            }	

		
		
    }
	
	


	public static void leadboltAds () {
		
		//leadbolt without exception 
		if(AppTrackerAndroid.isAdReady("inapp")){
			AppTrackerAndroid.loadModule("inapp");
			//leadbolt interstitial show
		}
		
		
	}


	public static void leadboltVideoAds () {
		//leadbolt without exception 
		if(Application.platform == RuntimePlatform.Android && AppTrackerAndroid.isAdReady("video")){
			AppTrackerAndroid.loadModule("video");
			//leadbolt interstitial show
		}
	}


	public static void unityAds () {
		
		if(Advertisement.IsReady()) {
			Advertisement.Show();
		} 
		
	}
		
	public static void unityAdsWLeadbolt () {
		if(Advertisement.IsReady()) {
			Advertisement.Show();
		} else if(AppTrackerAndroid.isAdReady("inapp")){
				AppTrackerAndroid.loadModule("inapp");
				//leadbolt interstitial show
			}			
	}


	public static void chartboostAdsInter () {

		// Shows only when an interstitial is cached for the default location.
		if(Chartboost.hasInterstitial(CBLocation.Default)) {
			


			Chartboost.showInterstitial(CBLocation.Default);			
			
		} 
		
	}
		
		
	public static void CBMoreAppsAds () {
			


		if(Chartboost.hasMoreApps(CBLocation.Default)) {
				
			Chartboost.showMoreApps(CBLocation.Default);
					
		}
		
	}




	


	/*Function Created for AdMob start*/

	void OnInterstisialsLoaded() {


		IsInterstisialsAdReady = true;


	}
	
	/// <summary>
	/// After an interstitial opens, the flag is cleared and the next one is requested, so the flag
	/// stays false until that load completes.
	/// </summary>
	void OnInterstisialsOpen() {

		IsInterstisialsAdReady = false;
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd ();

	}
	
	private void OnInterstitialLoaded() {
		Debug.Log("OnInterstitialLoaded catched with C# Actions usage");
		
	}

	
	
	void OnInAppRequest(string productId) {
		AN_PoupsProxy.showMessage("In App Request", "In App Request for product Id: " + productId + " received");
		SA_Singleton<AndroidAdMobController>.instance.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);
	}
	
	
	/*ADMOB END*/



	/*LEADBOLT START*/
	void onModuleClosedEvent(string placement) {
		print("onModuleClosed:" + placement);
	}
	
	void onModuleFailedEvent(string placement, string error, bool cached) {
		print("onModuleFailed:" + placement + ":" + error + ":" + cached);
		
		// A failure reported with cached set to true for "inapp" still marks an interstitial as
		// available.
		if (cached && placement.Equals("inapp")) {
			hasInterstitial = true;
		}
	}
	
	void onModuleLoadedEvent(string placement) {
		print("onModuleLoaded:" + placement);
		
		// Once the "inapp" module is loaded the flag is cleared until the next cached event sets
		// it again.
		if (placement.Equals("inapp")) {
			hasInterstitial = false;
		}
	}
	
	void onModuleCachedEvent(string placement) {
		if (placement.Equals("inapp")) {
			hasInterstitial = true;
		}
		
		print("onModuleCached:" + placement);
	}
	
	void onModuleClickedEvent(string placement) {
		print("onModuleClicked:" + placement);
	}
	
	void onMediaFinishedEvent(bool viewCompleted) {
		print("onMediaFinished:" + viewCompleted);
	}
	
	
	/*LEADBOLT END*/

	
}
