using System;
using UnityEngine;

/// <summary>
/// The bridge to the Android activity. The activity answers with
/// UnitySendMessage("AndroidTool", "CallBack", an AndroidToolEnum value by name or number).
/// </summary>
public class AndroidTool : MonoBehaviour
{
    public static AndroidTool single;

    private AndroidJavaObject activity;

    private void Awake()
    {
        single = this;
        activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void IniVersion()
    {
        activity.Call("IniVersion");
    }

    public void Ad2Func()
    {
        activity.Call("Ad2Func");
    }

    public void MoreGame()
    {
        activity.Call("MoreGame");
    }

    public void YinSi()
    {
        activity.Call("YinSi");
    }

    public void KeFu()
    {
        activity.Call("KeFu");
    }

    // Sends "<value>_CallBack" to every object, so Qudao reaches Scan.Qudao_CallBack.
    public void CallBack(string message)
    {
        AndroidToolEnum value = (AndroidToolEnum)Enum.Parse(typeof(AndroidToolEnum), message);
        foreach (GameObject receiver in FindObjectsOfType<GameObject>())
        {
            receiver.SendMessage(value + "_CallBack", null, SendMessageOptions.DontRequireReceiver);
        }
    }
}
