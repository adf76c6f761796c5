namespace Safe.FMEObjects
{
    /// <summary>
    /// Enumerates the different severity levels that can be sent in a
    /// callback to handle messages from the FME, though it is not
    /// limited to just messages from the FME.
    /// </summary> 
    public enum FMEOMessageLevel
    {
        Inform = 0, /*!< a routine message that can be safely ignored or logged*/
        Warn = 1,   /*!< a very important message that must be displayed to the user or stored in a log*/
        Error = 2,  /*!< an error that occured in processing that may cause data or process problems, but does not cause the current translation to terminate */
        Fatal = 3,  /*!< an error that occured that will terminate the current translation.  Stop Processing*/
        Statistic = 4, /*!< this message is a statistic*/
        /// <summary>
        /// Values rise with severity only from Inform to Fatal. Statistic and StatusReport sit
        /// above Fatal numerically, so a "&gt;= Error" test on the number would catch them too.
        /// </summary>
        StatusReport = 5
    }
}
