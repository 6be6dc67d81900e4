/// <summary>
/// Contract for an ad agent: lifecycle calls, user age and gender, and init, show and availability
/// methods for rewarded video, interstitial and offerwall ads, plus a credits request.
/// </summary>
public interface SupersonicIAgent
{
	void start();
	
	void onResume();
	
	void onPause();
	
	void setAge(int age);
	
	void setGender(string gender);		
	
	/**
	*RewardedVideo api
	*/
	void initRewardedVideo(string userId);	
	void showRewardedVideo();	
	bool isRewardedVideoAvailable();
	
	/**
	*Interstitial api
	*/
	void initInterstitial(string userId);
	
	void showInterstitial();
	
	bool isInterstitialAdAvailalbe();
	/**
	*Offerwall api
	*/
	void initOfferwall(string userId);
	
	void showOfferwall();
	
	bool isOfferwallAvailable();
	
	void getOfferwallCredits();
}
