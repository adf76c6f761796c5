/*
 * Wraps a native dialog pointer for an FMEOSession. The source, destination and translate prompts
 * all go through the private Prompt, which runs the native prompt and copies the chosen format and
 * dataset into the caller's FMEOFormatInfo only when it succeeds. The other members forward
 * straight to the native dialog and return its result without turning failure into an exception.
 * Disposal destroys the native dialog, removes this wrapper from the session's dialog references
 * and then clears the pointer.
 */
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
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive keeps this wrapper reachable until disposal has finished with the native dialog.
      GC.KeepAlive(this);
    }

    #endregion

    #region Class Members (Private)------------------------------------------------

    /// <summary>
    /// Needed by dispose to remove this wrapper from the session's dialog references.
    /// </summary>
    private FMEOSession dotNetSession_;
    /// <summary>
    /// Set to null by dispose; any member called afterwards dereferences a null pointer.
    /// </summary>
    unsafe private fme.v1_1.IDialog* fmeDialog_;
    #endregion
  }

  internal sealed unsafe partial class FMEODialog
  {
    /// <summary>
    /// Stores the session and the native dialog as given, with no checks.
    /// </summary>
    internal FMEODialog(FMEOSession session, fme.v1_1.IDialog* fmeDialog)
    {
      dotNetSession_ = session;
      fmeDialog_ = fmeDialog;
    }

    public bool SourcePrompt(string defaultSourceFormat, string defaultSourceDataset, FMEOFormatInfo sourceInfo,
                             StringCollection userDirectives)
    {
      // Source and destination prompts differ only in their parameter names; both use the same
      // Prompt.
      return Prompt(defaultSourceFormat, defaultSourceDataset, sourceInfo, userDirectives);
    }

    public bool DestinationPrompt(string defaultDestinationFormat, string defaultDestinationDataset,
                                  FMEOFormatInfo destinationInfo, StringCollection userDirectives)
    {
      return Prompt(defaultDestinationFormat, defaultDestinationDataset, destinationInfo, userDirectives);
    }

    public void About(string applicationName)
    {
      fmeDialog_->about(applicationName);
    }

    public bool Generate(FMEOGenerateInfo generateInfo)
    {
      // Only the two file names from generateInfo reach the native call; a null generateInfo
      // throws NullReferenceException before the native dialog is reached.
      return fmeDialog_->generate(generateInfo.ParameterFileName, generateInfo.WorkspaceFileName);
    }

    public string GuessFormat(string fileName)
    {
      return fmeDialog_->guessFormat(fileName);
    }

    public string CoordinateSystemPrompt(string coordinateSystemName)
    {
      return fmeDialog_->coordinateSystemPrompt(coordinateSystemName);
    }

    public bool ParameterPrompt(string fileName)
    {
      return fmeDialog_->parameterPrompt(fileName);
    }

    public bool XlatePrompt(string defaultSourceFormat, string defaultSourceDataset, string defaultDestinationFormat,
                            string defaultDestinationDataset, FMEOFormatInfo sourceInfo,
                            StringCollection sourceUserDirectives, FMEOFormatInfo destinationInfo,
                            StringCollection destinationUserDirectives)
    {
      // The && short-circuits: if the source prompt returns false, the destination prompt is never
      // shown and destinationInfo stays untouched, while sourceInfo is filled only when its own
      // prompt succeeded.
      return Prompt(defaultSourceFormat, defaultSourceDataset, sourceInfo, sourceUserDirectives)
        && Prompt(defaultDestinationFormat, defaultDestinationDataset, destinationInfo, destinationUserDirectives);
    }

    public bool GetAvailableFormats(StringCollection availableFormats)
    {
      return fmeDialog_->getAvailableFormats(availableFormats);
    }

    public bool GetFormatInfo(string format, StringCollection formatInfo)
    {
      // Passes false to the shared native getFormatInfo; GetFormatInfoEx is the same call with
      // true.
      return fmeDialog_->getFormatInfo(format, false, formatInfo);
    }

    public bool GetFormatInfoEx(string format, StringCollection formatInfo)
    {
      return fmeDialog_->getFormatInfo(format, true, formatInfo);
    }

    public bool SetParentWindow(IntPtr parentHandle)
    {
      return fmeDialog_->setParentWindow(parentHandle);
    }

    public bool FeatTypeProperties(string format, bool source, IFMEOFeature schemaFeature)
    {
      // The schema feature is unwrapped to its native pointer; the source flag is passed through
      // unchanged.
      return fmeDialog_->featTypeProperties(format, source,
                                            FMEOGeometryBase.NativeFeature(schemaFeature, "FeatTypeProperties"));
    }

    /// <summary>
    /// A format and dataset prompt: fills the format info with the choice.
    /// </summary>
    private bool Prompt(string defaultFormat, string defaultDataset, FMEOFormatInfo info,
                        StringCollection userDirectives)
    {
      string format, dataset;
      // format and dataset are out values; on a false return they are discarded and info keeps
      // whatever it held before.
      if (!fmeDialog_->prompt(defaultFormat, defaultDataset, userDirectives, out format, out dataset))
      {
        return false;
      }
      // Both fields are assigned only after success, so info never receives half of a choice.
      info.Format = format;
      info.Dataset = dataset;
      return true;
    }

    private void dispose()
    {
      // Destroys the native dialog first, then unregisters from the session, then nulls the
      // pointer.
      Native.Destroy(fmeDialog_);
      dotNetSession_.RemoveDialogRef(this);
      fmeDialog_ = null;
    }
  }
}
