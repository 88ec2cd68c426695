/*
 * Enumerations for progression status, error severity, resource flow direction and gender, each
 * starting with an Undefined member that takes the value zero.
 */
namespace GameAnalyticsSDK
{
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

    public enum GAResourceFlowType
    {
        Undefined,
        Source,
        Sink
    }

    public enum GAGender
    {
        Undefined,
        male,
        female
    }
}
