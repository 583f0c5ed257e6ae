using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's one scene in code, as the scene file does in the editor: each object is named
/// after the field that holds it, gets the components that the scripts look up, and the fields are set
/// as the inspector would. The scene's art and its fixed labels are not written.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Each object made, in order, with the object that must be active too for it to show (the ghost
    /// panel for its texts, else the object itself).
    /// </summary>
    public static readonly List<(GameObject shown, GameObject with)> objects = new List<(GameObject, GameObject)>();

    public static Scan Load()
    {
        foreach (GameObject old in Object.FindObjectsOfType<GameObject>(true))
        {
            Object.Destroy(old);
        }
        objects.Clear();
        Time.timeScale = 1f;

        Make("AndroidTool", true).AddComponent<AndroidTool>();
        Make("AdMainScreen", true).AddComponent<AdMainScreen>();

        GameObject moreGameButton = Make("MoreGameButton", false);
        Animator circleOutline = Make("CircleOutlineAnimator", true).AddComponent<Animator>();
        Animator bgCircle = Make("BgCircleAnimator", true).AddComponent<Animator>();
        Animator emfNeedle = Make("emfAnimator", false).AddComponent<Animator>();
        GameObject streaks = Make("streaks", false);
        GameObject locatorMain = Make("locatorMain", false);
        GameObject radar = Make("radar", false);
        GameObject scanAgain = Make("scanAgain", false);
        Text scanNowText = MakeText("scanNowText", true);
        Text scanningText = MakeText("scanningText", false);
        Text emfText = MakeText("emfText", false);
        emfText.gameObject.AddComponent<Animator>();
        Text ghostTextText = MakeText("ghostTextText", false);
        Text wordByGhost = MakeText("wordByGhost", false);
        Text randomNumbers = MakeText("randomNumbers", false);
        Button scanNowButton = Make("scanNowButton", true).AddComponent<Button>();
        GameObject ratingPanel = Make("ratingPanel", false);
        ratingPanel.AddComponent<RatingScript>();
        GameObject startPanel = Make("StartPanel", true);
        AudioSource audioWord = Make("audioWord", true).AddComponent<AudioSource>();

        GameObject ghostClickPanel = Make("ghostClickPanel", false);
        Text ghostNameText = MakeText("ghostNameText", true, ghostClickPanel);
        Text descriptionText = MakeText("descriptionText", true, ghostClickPanel);
        Text dangerText = MakeText("dangerText", true, ghostClickPanel);
        GameObject[] ghosts = new GameObject[4];
        for (int i = 0; i < ghosts.Length; i++)
        {
            ghosts[i] = Make("Ghost" + (i + 1), false);
            GhostClick ghostClick = ghosts[i].AddComponent<GhostClick>();
            ghostClick.ghostClickPanel = ghostClickPanel;
            ghostClick.ghostNameText = ghostNameText;
            ghostClick.descriptionText = descriptionText;
            ghostClick.dangerText = dangerText;
        }

        Scan scan = Make("Scan", true).AddComponent<Scan>();
        scan.MoreGameButton = moreGameButton;
        scan.CircleOutlineAnimator = circleOutline;
        scan.BgCircleAnimator = bgCircle;
        scan.emfAnimator = emfNeedle;
        scan.streaks = streaks;
        scan.locatorMain = locatorMain;
        scan.radar = radar;
        scan.scanAgain = scanAgain;
        scan.scanNowText = scanNowText;
        scan.scanningText = scanningText;
        scan.emfText = emfText;
        scan.ghostTextText = ghostTextText;
        scan.wordByGhost = wordByGhost;
        scan.randomNumbers = randomNumbers;
        scan.scanNowButton = scanNowButton;
        scan.ratingPanel = ratingPanel;
        scan.StartPanel = startPanel;
        scan.audioWord = audioWord;
        scan.ghost = ghosts;
        return scan;
    }

    private static GameObject Make(string name, bool active, GameObject with = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(active);
        objects.Add((gameObject, with ?? gameObject));
        return gameObject;
    }

    private static Text MakeText(string name, bool active, GameObject with = null)
    {
        return Make(name, active, with).AddComponent<Text>();
    }
}
