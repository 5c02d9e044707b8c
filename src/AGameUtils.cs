using UnityEngine;

/// <summary>
/// Feedback mail and store links. The package, publisher and address are placeholders to be set
/// for a release.
/// </summary>
public class AGameUtils
{
	public const string PackageName = "com.Company.ProductName";
	public const string Publisher = "Company";
	public const string FeedbackAddress = "feedback@company.example";

	public static void SendFeedbackMail() { Application.OpenURL("mailto:" + FeedbackAddress + "?subject=Feedback"); }
	public static void moreAppsLink() { Application.OpenURL("market://search?q=pub:" + Publisher); }
	public static void rateUsLink() { Application.OpenURL("market://details?id=" + PackageName); }
}
