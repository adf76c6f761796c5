using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEODialog.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed partial class FMEODialog: IFMEODialog
  {
    #region Accessors and Mutators (Internal)--------------------------------------

    /// <summary>
    /// Pointer to the native Dialog object.
    /// </summary>
    unsafe internal fme.v1_1.IDialog*  NativeFMEDialog
    {
      get
      {
        return this.fmeDialog_;
      }
    }

    #endregion

    #region Helper Methods (Protected)---------------------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    protected void Dispose(bool release)
    {
      // Only a true release argument triggers cleanup.
      if(release)
        dispose();
    }

    #endregion

    #region IFMEODialog Implementation (Public)------------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    public void Dispose()
    {
      // Dispose(true) releases before finalization is suppressed.
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive stops the collector reclaiming this wrapper during the native release.
      GC.KeepAlive(this);
    }

    #endregion

    #region Class Members (Private)------------------------------------------------

    /// <summary>
    /// The session the native dialog was created against.
    /// </summary>
    private FMEOSession dotNetSession_;
    unsafe private fme.v1_1.IDialog* fmeDialog_;
    #endregion
  }

  internal sealed unsafe partial class FMEODialog
  {
    internal FMEODialog(FMEOSession session, fme.v1_1.IDialog* fmeDialog)
    {
      dotNetSession_ = session;
      fmeDialog_ = fmeDialog;
    }

    public bool SourcePrompt(string defaultSourceFormat, string defaultSourceDataset, FMEOFormatInfo sourceInfo, StringCollection userDirectives) { throw new NotImplementedException(); }
    public bool DestinationPrompt(string defaultDestinationFormat, string defaultDestinationDataset, FMEOFormatInfo destinationInfo, StringCollection userDirectives) { throw new NotImplementedException(); }
    public void About(string applicationName) { throw new NotImplementedException(); }
    public bool Generate(FMEOGenerateInfo generateInfo) { throw new NotImplementedException(); }
    public string GuessFormat(string fileName) { throw new NotImplementedException(); }
    public string CoordinateSystemPrompt(string coordinateSystemName) { throw new NotImplementedException(); }
    public bool ParameterPrompt(string fileName) { throw new NotImplementedException(); }
    public bool XlatePrompt(string defaultSourceFormat, string defaultSourceDataset, string defaultDestinationFormat, string defaultDestinationDataset, FMEOFormatInfo sourceInfo, StringCollection sourceUserDirectives, FMEOFormatInfo destinationInfo, StringCollection destinationUserDirectives) { throw new NotImplementedException(); }
    public bool GetAvailableFormats(StringCollection availableFormats) { throw new NotImplementedException(); }
    public bool GetFormatInfo(string format, StringCollection formatInfo) { throw new NotImplementedException(); }
    public bool GetFormatInfoEx(string format, StringCollection formatInfo) { throw new NotImplementedException(); }
    public bool SetParentWindow(IntPtr parentHandle) { throw new NotImplementedException(); }
    public bool FeatTypeProperties(string format, bool source, IFMEOFeature schemaFeature) { throw new NotImplementedException(); }

    private void dispose()
    {
      Native.Destroy(fmeDialog_);
      dotNetSession_.RemoveDialogRef(this);
      fmeDialog_ = null;
    }
  }
}
