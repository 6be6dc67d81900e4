/*
 * Runs the main menu. Start configures the ad SDK once, keeps the screen awake, creates the
 * Android exit dialog, wires the button handlers and requests an interstitial ad. Touch-down
 * handlers play a click sound. Touch-up handlers load the environment selection scene or open
 * store pages. Each frame, the ch-1 object is moved until it reaches its spot, and the Android
 * back key shows the exit dialog. The network callbacks pass the fetched data to the SDK's init,
 * or null on failure.
 */
using UnityEngine;
using SelteMex;
public class MainMenuScript :GSSNetworkHandlerDelegate {


	private Camera camera ;
	public GameObject play ;
	public GameObject moreapps ;
	public GameObject rateus ;

	AndroidJavaClass exitClass ;
	AndroidJavaObject exitClassObject ;

	// Use this for initialization
	void Start () {

		// The SDK config is set here, before callAds requests an interstitial at the end of Start.
		initializeSDK ();

		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		
		if( Application.platform == RuntimePlatform.Android ){
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			// CreateExitDialog runs on the Java instance before Update calls ShowExitDialog.
			// exitClassObject is only assigned on Android, which matches the platform check in
			// Update.
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}


		// The action waits for touch-up; touch-down only plays the click sound.
		play.GetComponent<DialogButton>().TouchDown_Click_Event += playClickListener;
		
		play.GetComponent<DialogButton>().TouchUp_Click_Event += playupClickListener;
		
		rateus.GetComponent<DialogButton>().TouchDown_Click_Event += rateusClickListener;
		
		rateus.GetComponent<DialogButton>().TouchUp_Click_Event += rateusUpClickListener;
		
		moreapps.GetComponent<DialogButton>().TouchDown_Click_Event += moreappsClickListener;
		
		moreapps.GetComponent<DialogButton>().TouchUp_Click_Event += moreappsUpClickListener;

		camera = GameObject.Find ("HUDCamera").camera;
		this.callAds ();
		
	}

	private void playClickListener(GameObject sender)
	{


		GameObject.Find("buttonsound").audio.Play();

	}
	
	private void playupClickListener(GameObject sender)
	{

		// The loading sprite is enabled just before the scene load starts.
		GameObject.Find("Loading").GetComponent<SpriteRenderer>().enabled = true;
		Application.LoadLevel("EnvironmentSelection"); 
	}
	
	
	private void rateusClickListener(GameObject sender)
	{

		GameObject.Find("buttonsound").audio.Play();
	}
	
	private void rateusUpClickListener(GameObject sender)
	{

		
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME); 
	}
	
	
	private void moreappsClickListener(GameObject sender)
	{

		GameObject.Find("buttonsound").audio.Play();
	}
	
	private void moreappsUpClickListener(GameObject sender)
	{
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL); 
	}
	
	
	// Update is called once per frame
	void Update () {
		
		// While ch-1's world z stays above 279.5, it moves 0.01 along its own z axis each frame,
		// which is 0.6 units per second at 60 fps. After that, its idle animation plays.
		if(GameObject.Find ("ch-1").transform.position.z > 279.5) {
			GameObject.Find ("ch-1").transform.Translate(new Vector3(0f,0f,0.01f));
		} else {
			GameObject.Find ("ch-1").animation.Play("idle");
		}
		
		if (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
			
			if(Utils.isInternetConnected()) {
				exitClassObject.Call("ShowExitDialog");
			} else {
				exitClassObject.Call("ShowExitDialog");
			}
			
		}
	}



	public override void NetworkCallFailure(string errorMsg){
		// On failure, init is still called, but with null instead of fetched data.
		SelteMex.MelrovikAds.init (null);
	}
	
	public override void NetworkCallSuccess(string data){
		SelteMex.MelrovikAds.init (data);

	}
	
	// Called when unitycontroller is destroyed, basically when the app exits ...
	void OnApplicationQuit() {
		MelrovikAds.onApplicationQuit ();
	}
	
	void onApplicationPause(bool isPaused){
		
	}
	
	
	void onApplicationResume(bool isPaused){
		
	}
	
	
	private void initializeSDK(){
		// The static initialized flag stops setConfig from running again when the menu scene
		// reloads. NetworkHandler(this) routes the results to the two callbacks above.
		if (!MelrovikAds.melrovikAdsSdk_initialized) {
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			
			//The SDK will initialize based on the below parameters.
			MelrovikAds.setConfig (false, AdNetworkID_Android.PACKAGE_NAME, "Steam Train 3D", "3",
				new NetworkHandler (this));
		}
	}




	
	private void callAds(){

		MelrovikAds.getInterestitial ("GamePlay1");
	}
}
