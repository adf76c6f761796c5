/*
 * Declares the callback signature that receives a message string with its severity.
 */
namespace Safe.FMEObjects
{
    public delegate void FMEO_LogCallbackFunc(FMEOMessageLevel severity, string message);
}
