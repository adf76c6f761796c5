// Stand-in for the native engine's dialogs: no window opens; they answer as a user who accepts the defaults.
using System;
using System.Collections.Specialized;
using System.IO;

namespace fme.v1_1
{
  internal unsafe partial struct IDialog
  {
    private DialogState S { get { return (DialogState)Native.Target(data); } }

    /// <summary>
    /// The default format and dataset are chosen; false when there is no default format.
    /// </summary>
    public bool prompt(string defaultFormat, string defaultDataset, StringCollection userDirectives, out string format, out string dataset)
    {
      format = defaultFormat;
      dataset = defaultDataset;
      return !string.IsNullOrEmpty(defaultFormat);
    }

    // The about box is closed unread.
    public void about(string applicationName) { }
    public bool generate(string parameterFileName, string workspaceFileName) { return false; }
    public string guessFormat(string fileName) { return CsvFormat.Guess(fileName); }
    public string coordinateSystemPrompt(string coordinateSystemName) { return coordinateSystemName; }
    public bool parameterPrompt(string fileName) { return File.Exists(fileName); }
    public bool featTypeProperties(string format, bool source, IFeature* schemaFeature) { return CsvFormat.Known(format); }

    public bool getAvailableFormats(StringCollection formats)
    {
      formats.Add(CsvFormat.Name);
      return true;
    }

    public bool getFormatInfo(string format, bool extended, StringCollection formatInfo)
    {
      if (CsvFormat.Known(format))
        formatInfo.AddRange(CsvFormat.Info(extended));
      return CsvFormat.Known(format);
    }

    public bool setParentWindow(IntPtr parentHandle)
    {
      S.ParentWindow = parentHandle;
      return true;
    }
  }

  internal sealed class DialogState : NativeState
  {
    public long ParentWindow;
  }
}
