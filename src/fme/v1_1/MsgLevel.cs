namespace fme.v1_1
{
    /// <summary>
    /// The native message level; NativeCallbacks.LogMessage casts it to FMEOMessageLevel by value,
    /// so both keep the same numbers.
    /// </summary>
    internal enum MsgLevel
    {
        Inform = 0,
        Warn = 1,
        Error = 2,
        Fatal = 3,
        Statistic = 4,
        StatusReport = 5
    }
}
