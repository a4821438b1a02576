// Stand-in for the native rate dialog plug-in (MobileNativeRateUs): Start prints the dialog and
// keeps it open until the player delivers one of its three buttons.
using System;

public enum MNDialogResult
{
    RATE,
    REMIND,
    NO
}

public class MobileNativeRateUs
{
    /// <summary>
    /// The dialog on screen, or null.
    /// </summary>
    public static MobileNativeRateUs open;

    public event Action<MNDialogResult> OnComplete;

    private readonly string title;
    private readonly string message;
    private readonly string[] buttons;
    private string appUrl;

    public MobileNativeRateUs(string title, string message, string yes, string later, string no)
    {
        this.title = title;
        this.message = message;
        buttons = new string[] { yes, later, no };
    }

    public void SetAndroidAppUrl(string url)
    {
        appUrl = url;
    }

    public void Start()
    {
        Console.WriteLine(title);
        Console.WriteLine(message);
        Console.WriteLine("rate: " + buttons[0] + ", later: " + buttons[1] + ", never: " + buttons[2]);
        open = this;
    }

    public void Press(MNDialogResult result)
    {
        open = null;
        if (result == MNDialogResult.RATE)
        {
            Console.WriteLine("opening " + appUrl);
        }
        OnComplete?.Invoke(result);
    }
}
