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

// A fullscreen and a banner alike are received as soon as they are made, and answer Show.
public abstract class RevMobAd
{
    private readonly string listener;
    private readonly string type;

    protected RevMobAd(string listener, string type)
    {
        this.listener = listener;
        this.type = type;
        Player.UnitySendMessage(listener, "AdDidReceive", type);
    }

    public void Show()
    {
        Player.UnitySendMessage(listener, "AdDisplayed", type);
    }
}

public class RevMobFullscreen : RevMobAd
{
    internal RevMobFullscreen(string listener) : base(listener, "Fullscreen") { }
}

public class RevMobBanner : RevMobAd
{
    internal RevMobBanner(string listener) : base(listener, "Banner") { }

    public void Hide()
    {
        Debug.Log("RevMobBanner.Hide");
    }
}
