// Stand-in for the mobile native dialogs plug-in (MNP, MobileNativeDialog, MobileNativeMessage):
// the preloader's state is kept, and the dialog shown last waits where a test or the example can
// answer it.
using System;

public enum MNDialogResult { YES, NO }

public static class MNP
{
	public static bool preloaderShown { get; private set; }
	public static void ShowPreloader(string title, string message) => preloaderShown = true;
	public static void HidePreloader() => preloaderShown = false;
}

public class MobileNativeDialog
{
	/// <summary>The dialog shown last, until answered.</summary>
	public static MobileNativeDialog last { get; private set; }
	public string title, message, yes, no;
	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog(string title, string message, string yes, string no)
	{
		this.title = title; this.message = message; this.yes = yes; this.no = no;
		last = this;
		UnityEngine.Debug.Log("Dialog: " + title);
	}

	/// <summary>The player's answer: closes the dialog and raises OnComplete.</summary>
	public void Answer(MNDialogResult result)
	{
		if (last == this) last = null;
		OnComplete?.Invoke(result);
	}

	public static void Reset() { last = null; MobileNativeMessage.last = null; }
}

public class MobileNativeMessage
{
	public static MobileNativeMessage last { get; internal set; }
	public string title, message;

	public MobileNativeMessage(string title, string message)
	{
		this.title = title; this.message = message;
		last = this;
		UnityEngine.Debug.Log("Message: " + title + ": " + message);
	}
}
