public class AndroidNativeConstants
{
	/// <summary>
	/// The store page the rate dialog opens; set per build.
	/// </summary>
	public static string ratepopubUrl = "market://details?id=com.gamesgraphicsandmedia.basketball";
}
