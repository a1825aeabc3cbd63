// Stand-in for the Facebook Android plug-in, a sign-in service that is not rebuilt: the login dialog
// signs in at once, and a post is printed. The manager's events are plain delegates, so that a caller
// can raise a failed sign-in or post.
using System;

public static class FacebookAndroid
{
	static bool _signedIn;

	public static bool init(string appId) { return _signedIn; }

	public static void showLoginDialog()
	{
		Console.WriteLine("[facebook] signed in");
		_signedIn = true;
		FacebookAndroidManager.authDidSucceedEvent?.Invoke();
	}

	public static void showPostMessageDialogWithOptions(string link, string linkName, string linkToImage, string caption)
	{
		Console.WriteLine("[post] " + caption);
		FacebookAndroidManager.dialogDidSucceedEvent?.Invoke("");
	}
}

public static class FacebookAndroidManager
{
	public static Action<string> authDidFailEvent;
	public static Action authDidSucceedEvent;
	public static Action<string> dialogDidFailEvent;
	public static Action<string> dialogDidSucceedEvent;
}
