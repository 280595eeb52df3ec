/// <summary>
/// Preference keys for the saved play count and level, the number 3 for plays before ads, and the
/// Android store page address.
/// </summary>
public class Constants
{
	public const string PREF_SAVED_NO_OF_PLAYS = "savedNoOfPlays";
	public const int NO_OF_PLAYS_ADS = 3;
	public const string PREF_SAVED_LEVEL = "savedLevel";
	public const string URL_APP_ANDROID = "https://play.google.com/store/apps/details?id=com.game.aa";
}
