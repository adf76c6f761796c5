// Stand-in for the native engine's transporter: features cross a loopback TCP connection one a line in the stand-in's serialized form, or through a temporary file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace fme.v1_1
{
  internal unsafe partial struct ITransporter
  {
    private TransporterState S { get { return (TransporterState)Native.Target(data); } }

    public int getPortNumber() { return S.Port; }
    public bool status() { return !S.Failed && !S.Closed; }
    public void close() { S.Release(); }
    public bool startReceivingFeatures() { return S.Connection() != null; }
    public bool more(bool waitForData) { return S.More(waitForData); }
    public bool sendFeature(IFeature* feature) { return S.Send(Native.ToJson(Native.State<FeatureState>(feature))); }

    /// <summary>
    /// A file of features is announced by its path, then an empty line ends the data.
    /// </summary>
    public bool sendEndDataSignal()
    {
      string file = S.FilePath;
      S.FilePath = null;
      return (file == null || S.Write(file)) && S.Write("");
    }

    /// <summary>
    /// The next feature received goes into the feature given.
    /// </summary>
    public bool getFeature(IFeature* feature)
    {
      if (!S.More(true))
      {
        if (!S.Failed)
          Native.Fail("No more features: the end of the data came");
        return false;
      }
      Native.State<FeatureState>(feature).CopyFrom(S.Received.Dequeue());
      return true;
    }
  }

  internal sealed unsafe class TransporterState : NativeState
  {
    /// <summary>
    /// The session setting that maps service names to ports, each value NAME=PORT.
    /// </summary>
    internal const string ServicesKeyword = "TRANSPORTER_SERVICES";
    private const int FileTransferMode = 2;

    public int Port;
    public int Mode;
    internal bool Failed, Closed, Ended;
    internal TcpListener Listener;
    internal TcpClient Client;
    internal string FilePath;
    internal Queue<FeatureState> Received = new Queue<FeatureState>();
    private Decoder utf8_ = new UTF8Encoding(false).GetDecoder();
    private StringBuilder partial_ = new StringBuilder();

    internal static bool ServicePort(string serviceName, out int port)
    {
      List<string> services;
      SessionState.Current.Settings.TryGetValue(ServicesKeyword, out services);
      string entry = services == null ? null : services.LastOrDefault(s => s.StartsWith(serviceName + "="));
      port = -1;
      return (entry != null && int.TryParse(entry.Substring(serviceName.Length + 1), out port))
        || Native.Fail("Unknown transporter service '" + serviceName + "': no " + ServicesKeyword + " setting names it");
    }

    /// <summary>
    /// A server listening on loopback; port 0 takes a free one.
    /// </summary>
    internal static ITransporter* Listen(int port, int mode)
    {
      TransporterState state = new TransporterState { Mode = mode };
      return state.Open(() =>
      {
        state.Listener = new TcpListener(IPAddress.Loopback, port);
        state.Listener.Start();
        state.Port = ((IPEndPoint)state.Listener.LocalEndpoint).Port;
      }, "Cannot listen on port " + port);
    }

    internal static ITransporter* Connect(string host, int port, int mode)
    {
      IPAddress address;
      if (host != "localhost" && !(IPAddress.TryParse(host, out address) && IPAddress.IsLoopback(address)))
      {
        Native.Fail("The stand-in's transporters connect over loopback only, not to '" + host + "'");
        return null;
      }
      TransporterState state = new TransporterState { Mode = mode, Port = port };
      return state.Open(() => state.Client = new TcpClient(host, port), "Cannot connect to " + host + ":" + port);
    }

    private ITransporter* Open(Action open, string failure)
    {
      try
      {
        open();
        return Native.Create<ITransporter>(this);
      }
      catch (Exception e) when (e is SocketException || e is ArgumentOutOfRangeException)
      {
        Native.Fail(failure + ": " + e.Message);
        return null;
      }
    }

    private bool Lost(Exception e)
    {
      Failed = true;
      return Native.Fail("The transporter's connection failed: " + e.Message);
    }

    /// <summary>
    /// The connection; a server takes its client's on first use.
    /// </summary>
    internal TcpClient Connection()
    {
      try
      {
        if (Client == null && Listener != null)
          Client = Listener.AcceptTcpClient();
        return Client;
      }
      catch (Exception e) when (e is SocketException || e is InvalidOperationException)
      {
        Lost(e);
        return null;
      }
    }

    internal bool Write(string line)
    {
      try
      {
        byte[] bytes = Encoding.UTF8.GetBytes(line + "\n");
        TcpClient client = Connection();
        client?.GetStream().Write(bytes, 0, bytes.Length);
        return client != null;
      }
      catch (Exception e) when (e is IOException || e is InvalidOperationException)
      {
        return Lost(e);
      }
    }

    internal bool Send(string feature)
    {
      if (Mode != FileTransferMode)
        return Write(feature);
      FilePath = FilePath ?? Path.Combine(Path.GetTempPath(), "transporter_" + Guid.NewGuid().ToString("N") + ".json");
      File.AppendAllText(FilePath, feature + "\n");
      return true;
    }

    /// <summary>
    /// Whether a feature has come; with waitForData it waits for one or the end of the data.
    /// </summary>
    internal bool More(bool waitForData)
    {
      do
      {
        if (Received.Count > 0 || Ended || Failed || !Receive(waitForData))
          break;
      } while (waitForData);
      return Received.Count > 0;
    }

    /// <summary>
    /// Reads what has come (waiting for some when asked) and takes in the lines it completes.
    /// </summary>
    private bool Receive(bool wait)
    {
      try
      {
        if (!wait && Client == null && Listener != null && !Listener.Pending())
          return true;
        NetworkStream stream = Connection()?.GetStream();
        if (stream == null || (!wait && !stream.DataAvailable))
          return stream != null;
        byte[] bytes = new byte[65536];
        int count = stream.Read(bytes, 0, bytes.Length);
        if (count == 0)
          return Lost(new IOException("the other side closed before the end of the data"));
        char[] chars = new char[count];
        partial_.Append(chars, 0, utf8_.GetChars(bytes, 0, count, chars, 0));
        for (int end; !Ended && (end = partial_.ToString().IndexOf('\n')) >= 0; partial_.Remove(0, end + 1))
          Take(partial_.ToString(0, end));
        return true;
      }
      catch (Exception e) when (e is IOException || e is InvalidOperationException)
      {
        return Lost(e);
      }
    }

    /// <summary>
    /// A line is a feature, the path of a file of features, or empty at the end of the data.
    /// </summary>
    private void Take(string line)
    {
      if (line.Length == 0)
        Ended = true;
      else if (line.StartsWith("{"))
        Received.Enqueue(Native.FromJson<FeatureState>(line));
      else
      {
        foreach (string feature in File.ReadAllLines(line))
          Received.Enqueue(Native.FromJson<FeatureState>(feature));
        File.Delete(line);
      }
    }

    internal override void Release()
    {
      Client?.Close();
      Listener?.Stop();
      if (FilePath != null)
        File.Delete(FilePath);
      FilePath = null;
      Closed = true;
    }
  }
}
