/*
 * Enums for gender, resource flow, progression status and error severity; each starts with
 * Undefined, which is zero and so the default value.
 */
namespace GameAnalyticsSDK
{
	public enum GAGender
	{
		Undefined,
		male,
		female
	}

	public enum GAResourceFlowType
	{
		Undefined,
		Source,
		Sink
	}

	public enum GAProgressionStatus
	{
		Undefined,
		Start,
		Complete,
		Fail
	}

	public enum GAErrorSeverity
	{
		Undefined,
		Debug,
		Info,
		Warning,
		Error,
		Critical
	}
}
