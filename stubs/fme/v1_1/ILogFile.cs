// Stand-in for the native engine's log file: its file, message table, held messages and callback.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace fme.v1_1
{
  internal unsafe partial struct ILogFile
  {
    private LogFileState S { get { return (LogFileState)Native.Target(data); } }

    public string fileName() { return S.FileName; }

    public bool setFileName(string fileName, bool append)
    {
      try
      {
        using (new FileStream(fileName, append ? FileMode.Append : FileMode.Create)) { }
      }
      catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
      {
        return Native.Fail("Cannot open log file '" + fileName + "': " + e.Message);
      }
      S.FileName = fileName;
      return true;
    }

    public void logMessageString(string message, MsgLevel severity) { S.Log(severity, message); }
    public void logMessage(int number, StringCollection parameters, MsgLevel severity) { S.Log(severity, getMessage(number, parameters)); }

    /// <summary>
    /// The feature's type, its attributes and at most maxCoordinates of its coordinates, a line each.
    /// </summary>
    public void logFeature(IFeature* feature, MsgLevel severity, int maxCoordinates)
    {
      FeatureState f = Native.State<FeatureState>(feature);
      List<double[]> coords = f.Geometry.Outline().ToList();
      S.Log(severity, "Feature Type: `" + f.FeatureType + "'");
      foreach (AttributeValue a in f.Attributes.Values)
        S.Log(severity, "Attribute: `" + a.Name + "' has value `" + (a.IsNull ? "<null>" : a.Value) + "'");
      S.Log(severity, "Coordinates: " + coords.Count);
      foreach (double[] c in coords.Take(maxCoordinates))
        S.Log(severity, "(" + string.Join(",", c.Take(f.Geometry.Is3D() ? 3 : 2).Select(v => v.ToString("R", System.Globalization.CultureInfo.InvariantCulture))) + ")");
    }

    public void holdMessages(bool hold) { S.Hold = hold; }

    public void getHeldMessages(StringCollection messages)
    {
      messages.AddRange(S.Held.ToArray());
      S.Held.Clear();
    }

    public bool allowDuplicateMessages() { return S.AllowDuplicates; }
    public void setAllowDuplicateMessages(bool allow) { S.AllowDuplicates = allow; }
    public void silent(bool silent) { S.Silent = silent; }
    public void setCallBack(bool on) { S.CallBack = on; }

    public string getMessage(int number, StringCollection parameters)
    {
      string[] p = parameters == null ? new string[0] : parameters.Cast<string>().ToArray();
      string text;
      if (!LogFileState.Messages.TryGetValue(number, out text))
        return "Message " + number + " is not in the message table; parameters: " + string.Join(", ", p);
      return Regex.Replace(text, @"%(\d+)", m => int.Parse(m.Groups[1].Value) < p.Length ? p[int.Parse(m.Groups[1].Value)] : m.Value);
    }
  }

  internal unsafe partial struct ISession
  {
    /// <summary>
    /// Logs each setting the session holds for the keyword (every one when it is empty), a line a keyword.
    /// </summary>
    public void logSettings(string keyword)
    {
      foreach (KeyValuePair<string, List<string>> setting in S.Settings)
        if (string.IsNullOrEmpty(keyword) || setting.Key == keyword)
          S.Manager<LogFileState>().Log(MsgLevel.Inform, setting.Key + ": " + string.Join(", ", setting.Value));
    }
  }

  /// <summary>
  /// The session's log. A message goes to the callback when one is set, else to the held messages
  /// while holding, else to the file when one is set; a silent log drops it.
  /// </summary>
  internal sealed unsafe class LogFileState : NativeState
  {
    internal static readonly Dictionary<int, string> Messages = new Dictionary<int, string>
    {
      { 1, "Opened log file `%0'" },
      { 2, "Reading features from `%0' in format `%1'" },
      { 3, "%0 features written to `%1'" },
      { 4, "Translation FAILED: %0" }
    };

    public string FileName;
    public bool Hold;
    public bool Silent;
    public bool AllowDuplicates = true;
    public bool CallBack;
    public List<string> Held = new List<string>();
    internal HashSet<string> Seen = new HashSet<string>();

    internal void Log(MsgLevel severity, string message)
    {
      if (Silent || (!Seen.Add(message) && !AllowDuplicates))
        return;
      if (CallBack)
      {
        IntPtr ansi = Marshal.StringToHGlobalAnsi(message);
        try
        {
          Safe.FMEObjects.NativeCallbacks.LogMessage(severity, (sbyte*)ansi);
        }
        finally
        {
          Marshal.FreeHGlobal(ansi);
        }
      }
      else if (Hold)
        Held.Add(message);
      else if (FileName != null)
        File.AppendAllText(FileName, severity.ToString().ToUpperInvariant() + "|" + message + Environment.NewLine);
    }
  }
}
