/*
 * Gives the host of the page's URL, empty when the URL doesn't parse, and whether it is y8.com or
 * a subdomain of it.
 */
using UnityEngine;

public static class CheckURL
{
	public static string subUrl
	{
		get
		{
			System.Uri uri;
			return System.Uri.TryCreate(Application.absoluteURL, System.UriKind.Absolute, out uri) ? uri.Host : string.Empty;
		}
	}
	
	public static bool onUrl
	{
		get
		{
			string domain = subUrl;
			return domain == "y8.com" || domain.EndsWith(".y8.com");
		}
	}
}
