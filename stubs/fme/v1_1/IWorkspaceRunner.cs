// Stand-in for the native engine's workspace runner: it runs workspaces of its own text form, published parameters, a reader, factory definitions and a writer.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace fme.v1_1
{
  internal unsafe partial struct IWorkspaceRunner
  {
    public bool runWithParametersAndDirectives(string workspace, StringCollection parameters, StringCollection directives)
    {
      return WorkspaceRunnerState.Run(workspace, parameters, directives);
    }

    /// <summary>
    /// The stand-in's user accepts every default: the run is not cancelled.
    /// </summary>
    public bool promptRunWithParentHandle(string workspace, out bool cancelled)
    {
      cancelled = false;
      return WorkspaceRunnerState.Run(workspace, null, null);
    }

    public bool getPublishedParamNames(string workspace, StringCollection paramNames)
    {
      List<string[]> parameters = WorkspaceRunnerState.Parameters(workspace);
      if (parameters != null)
        paramNames.AddRange(parameters.Select(p => p[0]).ToArray());
      return parameters != null;
    }

    public bool getParamOptional(string workspace, string paramName, out bool optional)
    {
      string field = WorkspaceRunnerState.Field(workspace, paramName, 2);
      optional = field == "optional";
      return field != null;
    }

    public string getParamType(string workspace, string paramName) { return WorkspaceRunnerState.Field(workspace, paramName, 1); }
    public string getParamLabel(string workspace, string paramName) { return WorkspaceRunnerState.Field(workspace, paramName, 3); }
    public string getParamDefaultValue(string workspace, string paramName) { return WorkspaceRunnerState.Field(workspace, paramName, 4); }
    public string getParamValues(string workspace, string paramName) { return WorkspaceRunnerState.Field(workspace, paramName, 5); }
  }

  /// <summary>
  /// A workspace is a text file of lines PARAMETER name type optional|required "label" "default"
  /// "values", READER format dataset, WRITER format dataset, and factory definitions of the
  /// pipeline's form; $(name) stands for a parameter's value.
  /// </summary>
  internal sealed class WorkspaceRunnerState : NativeState
  {
    private static readonly Regex ParameterLine =
      new Regex(@"^\s*PARAMETER\s+(\S+)\s+(\S+)\s+(optional|required)\s+""([^""]*)""\s+""([^""]*)""\s+""([^""]*)""\s*$");

    private static string[] Lines(string workspace)
    {
      string[] lines = workspace != null && File.Exists(workspace) ? File.ReadAllLines(workspace) : null;
      string bad = lines == null ? null : lines.FirstOrDefault(l => Regex.IsMatch(l, @"^\s*PARAMETER\b") && !ParameterLine.IsMatch(l));
      if (lines == null || bad != null)
        Native.Fail(lines == null ? "Cannot read workspace '" + workspace + "'" : "Workspace '" + workspace + "' has a malformed line: " + bad);
      return bad == null ? lines : null;
    }

    /// <summary>
    /// The published parameters, each {name, type, optional|required, label, default, values}.
    /// </summary>
    private static List<string[]> Parameters(string[] lines)
    {
      return lines.Select(l => ParameterLine.Match(l)).Where(m => m.Success).Select(m => m.Groups.Cast<Group>().Skip(1).Select(g => g.Value).ToArray()).ToList();
    }

    internal static List<string[]> Parameters(string workspace)
    {
      string[] lines = Lines(workspace);
      return lines == null ? null : Parameters(lines);
    }

    internal static string Field(string workspace, string name, int field)
    {
      List<string[]> parameters = Parameters(workspace);
      string[] parameter = parameters == null ? null : parameters.Find(p => p[0] == name);
      if (parameters != null && parameter == null)
        Native.Fail("Workspace '" + workspace + "' publishes no parameter '" + name + "'");
      return parameter == null ? null : parameter[field];
    }

    /// <summary>
    /// {format, dataset} of the READER or WRITER line.
    /// </summary>
    private static string[] Endpoint(string[] lines, string keyword)
    {
      Match line = lines.Select(l => Regex.Match(l, @"^\s*" + keyword + @"\s+(\S+)\s+(.+?)\s*$")).FirstOrDefault(m => m.Success);
      return line == null ? null : new[] { line.Groups[1].Value, line.Groups[2].Value };
    }

    /// <summary>
    /// Reads every feature through the factories into the writer; values come in name and value
    /// pairs, and a parameter not given takes its default.
    /// </summary>
    internal static bool Run(string workspace, StringCollection values, StringCollection directives)
    {
      string[] lines = Lines(workspace);
      if (lines == null)
        return false;
      Dictionary<string, string> given = new Dictionary<string, string>();
      for (int i = 0; values != null && i + 1 < values.Count; i += 2)
        given[values[i]] = values[i + 1];
      foreach (string[] parameter in Parameters(lines))
      {
        string value = given.ContainsKey(parameter[0]) ? given[parameter[0]] : parameter[4];
        if (value.Length == 0 && parameter[2] == "required")
          return Native.Fail("Workspace '" + workspace + "' needs a value for its required parameter '" + parameter[0] + "'");
        lines = lines.Select(l => l.Replace("$(" + parameter[0] + ")", value)).ToArray();
      }
      string[] source = Endpoint(lines, "READER"), destination = Endpoint(lines, "WRITER");
      if (source == null || destination == null)
        return Native.Fail("Workspace '" + workspace + "' needs a READER line and a WRITER line");
      ReaderState reader = new ReaderState(source[0], false, directives);
      WriterState writer = new WriterState(destination[0], directives);
      PipelineState pipeline = new PipelineState(Path.GetFileNameWithoutExtension(workspace), directives);
      bool ok = CsvFormat.Check(source[0]) && CsvFormat.Check(destination[0])
        && lines.Where(l => l.Trim().Length > 0 && !Regex.IsMatch(l, @"^\s*(PARAMETER|READER|WRITER)\b"))
             .All(l => pipeline.AddDefinition(l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).ToList()))
        && reader.Open(source[1]) && writer.Open(destination[1]);
      for (FeatureState feature; ok && (feature = reader.Next()) != null; )
        ok = pipeline.Process(feature);
      for (FeatureState feature; ok && (feature = pipeline.NextOutput()) != null; )
        ok = writer.Write(feature);
      reader.Close();
      if (ok)
        writer.Close();
      else
        writer.Abort();
      return ok;
    }
  }
}
