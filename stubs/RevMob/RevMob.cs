// Stand-in for the RevMob ad SDK: it reaches no ad network. Every answer goes to the listener object
// through Player.UnitySendMessage, so it arrives on the next frame, as the SDK's native answers do.
using System.Collections.Generic;
using UnityEngine;

public interface IRevMobListener
{
    void SessionIsStarted();
    void SessionNotStarted(string message);
    void AdDidReceive(string revMobAdType);
    void AdDidFail(string revMobAdType);
    void AdDisplayed(string revMobAdType);
    void UserClickedInTheAd(string revMobAdType);
    void UserClosedTheAd(string revMobAdType);
    void VideoLoaded();
    void VideoNotCompletelyLoaded();
    void VideoStarted();
    void VideoFinished();
    void RewardedVideoLoaded();
    void RewardedVideoNotCompletelyLoaded();
    void RewardedVideoStarted();
    void RewardedVideoFinished();
    void RewardedVideoCompleted();
    void RewardedPreRollDisplayed();
}

public class RevMob
{
    private readonly string listener;

    private RevMob(string listener)
    {
        this.listener = listener;
    }

    public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
    {
        Player.UnitySendMessage(gameObjectName, "SessionIsStarted", "");
        return new RevMob(gameObjectName);
    }

    public RevMobFullscreen CreateFullscreen()
    {
        return new RevMobFullscreen(listener);
    }

    public RevMobBanner CreateBanner()
    {
        return new RevMobBanner(listener);
    }
}

public class RevMobFullscreen
{
    private readonly string listener;

    internal RevMobFullscreen(string listener)
    {
        this.listener = listener;
        Player.UnitySendMessage(listener, "AdDidReceive", "Fullscreen");
    }

    public void Show()
    {
        Player.UnitySendMessage(listener, "AdDisplayed", "Fullscreen");
    }
}

public class RevMobBanner
{
    private readonly string listener;

    internal RevMobBanner(string listener)
    {
        this.listener = listener;
        Player.UnitySendMessage(listener, "AdDidReceive", "Banner");
    }

    public void Show()
    {
        Player.UnitySendMessage(listener, "AdDisplayed", "Banner");
    }

    public void Hide()
    {
        Debug.Log("RevMobBanner.Hide");
    }
}
