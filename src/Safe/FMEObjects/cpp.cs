using System;
using System.Security.Permissions;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System.Security;
using System.Security.Policy;

namespace Safe.FMEObjects
{
/// <summary>
/// Forwards messages and progress reported by the native library to the registered .Net callbacks.
/// </summary>
internal static class NativeCallbacks {

	/// <summary>
	/// The severity is cast by numeric value, so MsgLevel and FMEOMessageLevel must keep matching
	/// values. The message is read as a null-terminated ANSI string.
	/// </summary>
	internal static unsafe void LogMessage(fme.v1_1.MsgLevel severity, sbyte* message) {
		// Read the static callback once so the null check and the call use the same delegate even
		// if it is replaced in between.
		FMEO_LogCallbackFunc logCallback = FMEOLogFile.LogCallbackFunc;
		if (logCallback != null) {
			logCallback((FMEOMessageLevel)severity, new string(message));
		}
	}

	internal static bool ReaderProgress(ulong numFeaturesCached) {
		bool keepGoing;
		FMEO_ReaderCallbackFunc readerCallback = FMEOReader.ReaderCallbackFunc;
		// With no callback registered, reading always continues.
		keepGoing = true;
		if (readerCallback != null) {
			// The cast keeps only the low 32 bits, so counts above int.MaxValue arrive as
			// different, possibly negative, values.
			keepGoing = readerCallback((int)numFeaturesCached);
		}
		return keepGoing;
	}
}

/// <summary>
/// A single point in three dimensional space.
/// </summary>
public sealed class FMEOCoord3D {

	private double x;
	private double y;
	private double z;

	public FMEOCoord3D(double xValue, double yValue, double zValue) {
		x = xValue;
		y = yValue;
		z = zValue;
	}

	/// <summary>
	/// Every axis starts at FMEOUtilities.NotANumber rather than zero, so an unset point is not
	/// mistaken for the origin.
	/// </summary>
	public FMEOCoord3D() {
		x = FMEOUtilities.NotANumber;
		y = FMEOUtilities.NotANumber;
		z = FMEOUtilities.NotANumber;
	}

	public double X {
		get {
			return x;
		}
		set {
			x = value;
		}
	}

	public double Y {
		get {
			return y;
		}
		set {
			y = value;
		}
	}

	public double Z {
		get {
			return z;
		}
		set {
			z = value;
		}
	}
}

/// <summary>
/// A set of data concerning a non-native (non-FME) format.
/// </summary>
public sealed class FMEOFormatInfo {
	/// <summary>
	/// Both fields start empty rather than null; they become null only if a caller assigns null.
	/// </summary>
	string format_ = "";
	string dataset_ = "";

	public FMEOFormatInfo() {
	}

	public string Format {
		get {
			return format_;
		}
		set {
			format_ = value;
		}
	}

	public string Dataset {
		get {
			return dataset_;
		}
		set {
			dataset_ = value;
		}
	}
}

/// <summary>
/// Struct to store parameter and workspace file names.
/// </summary>
public sealed class FMEOGenerateInfo {

	/// <summary>
	/// Both names start empty rather than null until a caller assigns them.
	/// </summary>
	private string parameterFileName_ = "";
	private string workspaceFileName_ = "";

	public FMEOGenerateInfo() {
	}

	public string ParameterFileName {
		get {
			return parameterFileName_;
		}
		set {
			parameterFileName_ = value;
		}
	}

	public string WorkspaceFileName {
		get {
			return workspaceFileName_;
		}
		set {
			workspaceFileName_ = value;
		}
	}
}

/// <summary>
/// Exception Class for FMEObjects library usage.
/// </summary>
public sealed class FMEOException : System.Exception, IDisposable {

	private int errorNumber_;
	private string stackTrace_;
	private string errorMessage_;

	/// <summary>
	/// constructor for FMEObjects exception class.
	/// </summary>
	/// <param name="errorMessage">text specifying what has gone wrong.</param>
	public FMEOException(string errorMessage) {
		errorNumber_ = 0;
		stackTrace_ = "";
		errorMessage_ = errorMessage;
	}

	/// <summary>
	/// Internal constructor for FMEException.
	/// </summary>
	/// <param name="errorType">identifies the type of exception (ie what it must be).</param>
	/// <param name="errorMessage">text identifying what has gone wrong.</param>
	internal FMEOException(int errorType, string errorMessage) {
		// Neither constructor sets an error number or stack trace, so FmeErrorNumber is always 0
		// and FmeStackTrace is always empty.
		errorNumber_ = 0;
		stackTrace_ = "";
		// Only error type 0 is recognized; for any other type the supplied message is discarded.
		if (errorType == 0) {
	   	 System.Text.StringBuilder sb = new System.Text.StringBuilder("Object input parameter has not been set in method ");
	   	 sb.Append(errorMessage);
			errorMessage_ = sb.ToString();
		}
		else {
			errorMessage_ = "Error type was not recognized"; }
	}

	/// <summary>
	/// Gets the FME error number associated with the exception.
	/// </summary>
	public int FmeErrorNumber {
		get {
			return errorNumber_;
		}
	}

	/// <summary>
	/// Gets the FME stack trace associated with the error.
	/// </summary>
	public string FmeStackTrace {
		get {
			return stackTrace_;
		}
	}

	public string FmeErrorMessage {
		get {
			return errorMessage_;
		}
	}

	/// <summary>
	/// Gets the message that describes the exception: the same text as FmeErrorMessage.
	/// </summary>
	public override string Message {
		get {
			return errorMessage_;
		}
	}

	protected void Dispose(bool disposing) {
		if(disposing) {
			// Dispose any managed resources.
		}
	}

	public void Dispose() {
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}
}

/// <summary>
/// Struct to store large plane coordinates.
/// </summary>
public sealed class FMEOCoord2D {

	private double x;
	private double y;

	public FMEOCoord2D(double xValue, double yValue) {
		x = xValue;
		y = yValue;
	}

	/// <summary>
	/// Both axes start at FMEOUtilities.NotANumber rather than zero, so an unset point is not
	/// mistaken for the origin.
	/// </summary>
	public FMEOCoord2D() {
		x = FMEOUtilities.NotANumber;
		y = FMEOUtilities.NotANumber;
	}

	public double X {
		get {
			return x;
		}
		set {
			x = value;
		}
	}

	public double Y {
		get {
			return y;
		}
		set {
			y = value;
		}
	}
}

/// <summary>
/// In memory implementation of the interface that all Feature Vectors must implement
/// </summary>
internal sealed partial class FMEOFeatureVector : IFMEOFeatureVector {
	
	private FMEOSession  dotNetSession_;
	private System.Collections.ArrayList featureList_;
	private unsafe fme.v1_1.IFeatureVector* fmeFeatureVector_;
	public int pinIt;

	/// <summary>
	/// constructor for in memory feature vector
	/// </summary>
	/// <param name="nativeFeatureVector">the native feature vector to wrap</param>
	unsafe internal FMEOFeatureVector(FMEOSession session, fme.v1_1.IFeatureVector* nativeFeatureVector) {
		dotNetSession_ = session;
		featureList_ = new System.Collections.ArrayList();
		// The native pointer is stored as given, with no null check; NativeFMEFeatureVector
		// returns this same pointer.
		fmeFeatureVector_ = nativeFeatureVector;
	}

	/// <summary>
	/// Destroys the feature vector so it can be reclaimed by the garbage collector.
	/// </summary>
	protected void Dispose(bool disposing) {
		if(disposing) {
			// Dispose any managed resources.
			dispose();
		}
	}

	public void Dispose() {
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}
  /// <summary>
  /// C++ function call to get the native type from the .Net instance
  /// </summary>
	unsafe internal fme.v1_1.IFeatureVector* NativeFMEFeatureVector{
		get {		
			return fmeFeatureVector_;
		}
	}

}

/// <summary>
/// On disk implementation of the interface that all Feature Vectors must implement
/// </summary>
internal sealed partial class FMEOFeatureVectorOnDisk : IFMEOFeatureVectorOnDisk {

	private bool disposed_;
	private FMEOSession dotNetSession_;
	private unsafe fme.v1_1.IFeatureVectorOnDisk* fmeFeatureVectorOnDisk_;
	public int pinIt;

	unsafe internal FMEOFeatureVectorOnDisk(FMEOSession session, fme.v1_1.IFeatureVectorOnDisk* nativeFeatureVector) {
		dotNetSession_ = session;
		// The native pointer is stored as given, with no null check; NativeFMEFeatureVectorOnDisk
		// returns this same pointer.
		fmeFeatureVectorOnDisk_ = nativeFeatureVector;
	}


	/// <summary>
	/// Destroys the feature vector so it can be reclaimed by the garbage collector.
	/// </summary>
	protected void Dispose(bool disposing) {
		if(disposing) {
			// Dispose any managed resources.
			dispose();
		}
	}

	public void Dispose() {
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}
  /// <summary>
  /// C++ function call to get the native type from the .Net instance
  /// </summary>
	unsafe internal fme.v1_1.IFeatureVectorOnDisk* NativeFMEFeatureVectorOnDisk {
		get {
			return fmeFeatureVectorOnDisk_;
		}	 
	 }
}
}
