/*
 * Keeps one ad controller alive across scenes, starts the RevMob session in Start and reacts to
 * its listener callbacks. When the session starts, a fullscreen ad is requested. When an ad
 * arrives, AdDidReceive sets isFullScreenLoaded and shows the ad at once only if
 * canShowFullscreenAd was raised beforehand, while a received banner is always shown. The static
 * helpers act on the shared revmob, banner and fullscreen fields, so Start must have run and the
 * matching load call must have created the ad first. The remaining callbacks only log.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdMainScreen : MonoBehaviour, IRevMobListener
{
	private static readonly Dictionary<string, string> appIds = new Dictionary<string, string> {
		{ "Android", "YOUR_ANDROID_APP_ID" },
		{ "IOS", "YOUR_IOS_APP_ID" },
	};

	/// <summary>
	/// Set by other code to ask that the next received fullscreen ad be shown; it is cleared when
	/// that ad is shown or when the session fails to start.
	/// </summary>
	public static bool canShowFullscreenAd = false;
	public static bool isFullScreenLoaded = false;
	
	private static RevMob revmob;
	private static RevMobBanner banner;
	private static RevMobFullscreen fullscreen;
	
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
		
		// Each later copy finds itself plus the survivor and destroys itself, so the first
		// instance loaded is the one kept across scene changes.
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}
	
	void Start()
	{
		revmob = RevMob.Start(appIds, gameObject.name);
	}

	public void SessionIsStarted()
	{
		loadNewFullScreen();
	}

	public void SessionNotStarted(string message)
	{
		canShowFullscreenAd = false;
	}
	
	public static void loadNewFullScreen()
	{
		fullscreen = revmob.CreateFullscreen();
	}
	
	public static void loadNewBanner()
	{
		banner = revmob.CreateBanner();
	}
	
	public static void showFullScreen()
	{
		fullscreen.Show();
		// Showing consumes the ad, so the flag turns true again only after another
		// loadNewFullScreen and its AdDidReceive.
		isFullScreenLoaded = false;
	}
	
	public static void showBanner()
	{
		banner.Show();
	}
	
	public static bool showFullScreenAd()
	{
		showFullScreen();
		
		return true;
	}
	
	public static bool showBannerAd()
	{
		showBanner();
		
		return true;
	}
	
	public static void hideBannerAd()
	{
		banner.Hide();
	}
	
	// On AdDidReceive callback, use the RevMobAdsListener object to show your ads.
	public void AdDidReceive(string revMobAdType) {
		if (revMobAdType.Equals("Fullscreen") && fullscreen != null) {
			isFullScreenLoaded = true;
			
			if(canShowFullscreenAd)
			{
				canShowFullscreenAd = false;
				showFullScreenAd();
			}
		}
		if (revMobAdType.Equals("Banner") && banner != null) {
			showBannerAd();
		}
	}
	
	public void AdDidFail(string revMobAdType) {
		Debug.Log(">>> AdDidFail: " + revMobAdType);
	}
	
	public void AdDisplayed(string revMobAdType) {
		Debug.Log(">>> AdDisplayed: " + revMobAdType);
	}
	
	public void UserClickedInTheAd(string revMobAdType) {
		Debug.Log(">>> AdClicked: " + revMobAdType);
	}
	
	public void UserClosedTheAd(string revMobAdType) {
		Debug.Log(">>> AdClosed: " + revMobAdType);
	}
	
	public void VideoLoaded() {
		Debug.Log(">>> VideoLoaded");
	}
	
	public void VideoNotCompletelyLoaded() {
		Debug.Log(">>> VideoNotCompletelyLoaded");
	}
	
	public void VideoStarted() {
		Debug.Log(">>> VideoStarted");
	}
	
	public void VideoFinished() {
		Debug.Log(">>> VideoFinished");
	}
	
	public void RewardedVideoLoaded() {
		Debug.Log(">>> RewardedVideoLoaded");
	}
	
	public void RewardedVideoNotCompletelyLoaded() {
		Debug.Log(">>> RewardedVideoNotCompletelyLoaded");
	}
	
	public void RewardedVideoStarted() {
		Debug.Log(">>> RewardedVideoStarted");
	}
	
	public void RewardedVideoFinished() {
		Debug.Log(">>> RewardedVideoFinished");
	}
	
	public void RewardedVideoCompleted() {
		Debug.Log(">>> RewardedVideoCompleted");
	}
	
	public void RewardedPreRollDisplayed() {
		Debug.Log(">>> RewardedPreRollDisplayed");
	}
}
