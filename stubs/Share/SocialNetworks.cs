// Stand-in for the phone's share sheet: hands a title and address on, and prints one line.
public static class SocialNetworks
{
	public static void ShareURL(string title, string url) => UnityEngine.Debug.Log("[Share] " + title + " " + url);
}
