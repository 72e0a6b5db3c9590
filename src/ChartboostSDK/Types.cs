/*
 * Groups enums for level tracking, click errors and status bar handling, plus two analytics enums
 * declared outside the namespace.
 */
namespace ChartboostSDK {
	public enum CBLevelType {
		/// <summary>
		/// The trailing comments name the value type, integer or string, that goes with each level
		/// kind.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1, //Integer
		CURRENT_AREA = 2, //String
		CHARACTER_LEVEL = 3, //Integer
		OTHER_SEQUENTIAL = 4, //Integer
		OTHER_NONSEQUENTIAL = 5 //String
	};

	public enum CBClickError
	{
		UriInvalid = 0,
		UriUnrecognized = 1,
		AgeGateFailure = 2,
		Internal = 3,
	}

	public enum CBStatusBarBehavior
	{
		Ignore = 0,
		RespectButtons = 1,
		Respect = 2,
	};
}

public enum CAAnalytics
{
    FireBaseAnalytics = 1,

    GoogleAnalytics = 2,

    FlurryAnalytics = 3,
}

/// <summary>
/// The members here use different numbers from the similarly named members of CAAnalytics, so a
/// value of one enum does not map to the other by number.
/// </summary>
public enum Analytics
{
    NoAnalytics = 0,

    Google = 16,

    Flurry = 17,
}
