// Stand-in for the Android native plug-in (not its code): analytics, the rate-us dialog, messages,
// the share sheet and the +1 button. Each prints what the phone would show.
using System;
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
    static T _instance;
    public static T instance { get { if (_instance == null) _instance = new T(); return _instance; } }
    public static T Instance { get { return instance; } }
}

/// <summary>Analytics show nothing on the phone, so nothing is printed.</summary>
public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
    public void StartTracking() { }
    public void SendView(string screen) { }
    public void SendEvent(string category, string action, string label) { }
}

public enum AndroidDialogResult { RATED, REMIND, DECLINED, CLOSED }

/// <summary>The dialog stays open until the player answers it (the console player's dialog line).</summary>
public class AndroidRateUsPopUp
{
    public static AndroidRateUsPopUp Open { get; private set; }
    public event Action<AndroidDialogResult> ActionComplete;

    public static AndroidRateUsPopUp Create(string title, string message, string yes, string later, string no)
    {
        Debug.Log("Dialog: " + title + " - " + message + " [" + yes + "] [" + later + "] [" + no + "]");
        Open = new AndroidRateUsPopUp();
        return Open;
    }

    public void Answer(AndroidDialogResult result)
    {
        Open = null;
        if (ActionComplete != null) ActionComplete(result);
    }
}

public class AndroidMessage
{
    public static AndroidMessage Create(string title, string message)
    {
        Debug.Log("Message: " + title + " " + message);
        return new AndroidMessage();
    }
}

public static class AndroidSocialGate
{
    public static void StartShareIntent(string text, string link, Texture2D image, string subject)
    {
        Debug.Log("Share: " + text + " " + link);
    }
}

public enum AN_PlusBtnSize { SIZE_SMALL, SIZE_MEDIUM, SIZE_TALL, SIZE_STANDARD }
public enum AN_PlusBtnAnnotation { ANNOTATION_NONE, ANNOTATION_INLINE, ANNOTATION_BUBBLE }

public class AN_PlusButton
{
    public Action ButtonClicked;

    public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
    {
        Debug.Log("+1 button: " + url);
    }

    public void SetGravity(TextAnchor gravity) { }
    public void Hide() { Debug.Log("+1 button hidden"); }
}

public class PlusButtonsAPIExample
{
    public static PlusButtonsAPIExample current;
    public AN_PlusButton PlusButton;
    public void CreateRandomPostButton() { }
}
