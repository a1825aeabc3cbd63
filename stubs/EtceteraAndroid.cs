// Stand-in for the Etcetera Android plug-in: its dialogs and toasts are printed, and AnswerPrompt
// gives the player's answer to the prompt shown, as the phone's dialog would.
using System;

public static class EtceteraAndroid
{
	internal static bool _prompting;

	public static void showProgressDialog(string title, string message) { Console.WriteLine("[dialog] " + message); }
	public static void hideProgressDialog() { Console.WriteLine("[dialog] hidden"); }
	public static void showToast(string text, bool useShortDuration) { Console.WriteLine("[toast] " + text); }
	public static void showAlert(string title, string message, string positiveButton) { Console.WriteLine("[alert] " + title + ": " + message); }

	public static void showAlertPrompt(string title, string message, string promptHint, string promptText, string positiveButton, string negativeButton)
	{
		_prompting = true;
		Console.WriteLine("[prompt] " + title + " " + message + " " + promptHint + " " + positiveButton + "/" + negativeButton);
	}
}

public static class EtceteraAndroidManager
{
	public static event Action promptCancelledEvent;
	public static event Action<string> promptFinishedWithTextEvent;

	// A name and Ok, or null for Cancel; nothing when no prompt is shown.
	public static void AnswerPrompt(string name)
	{
		if (!EtceteraAndroid._prompting) return;
		EtceteraAndroid._prompting = false;
		if (name == null) promptCancelledEvent?.Invoke();
		else promptFinishedWithTextEvent?.Invoke(name);
	}
}
