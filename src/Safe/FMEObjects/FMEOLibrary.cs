using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
/// <summary>
/// <para>Description: Serves as a conduit to access all free-standing FME objects (<c>IFMEOSURFACE</c>,
///    <c>IFMEOSolid</c>, etc.)</para>
/// <para>Purpose: To act as a library access object for free-standing FME resources.</para>
/// </summary>
internal sealed class FMEOLibrary : IFMEOLibrary
  {
  private FMEOSession dotNetSession_;
  private unsafe fme.v1_1.ILibrary* fmeLibrary_;

  /// <summary>
  /// <para>Description: Retrieves the native FME Object library from this 
  ///    Open API object.</para>
  /// <para>Purpose: To retrieve the library behind the object.</para>
  /// </summary>
  internal unsafe fme.v1_1.ILibrary* NativeFMELibrary 
    {
    get 
      {
      return fmeLibrary_;
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  public void Dispose()
    {
    Dispose(true);
    // Suppressing finalization after an explicit dispose stops the finalizer from releasing the
    // native object a second time.
    GC.SuppressFinalize(this);
    // Keeps the wrapper reachable through the dispose call, so the finalizer cannot run on it
    // partway through.
    GC.KeepAlive(this);
    }

  private void DestroyNative() {}

  internal unsafe FMEOLibrary(FMEOSession session, fme.v1_1.ILibrary* fmeLibrary)
    {
    dotNetSession_ = session;
    fmeLibrary_ = fmeLibrary;
    }

  public unsafe IFMEOAppearance GetAppearanceCopy(uint appearanceReference)
    {
    fme.v1_1.IAppearance* appearance = fmeLibrary_->getAppearanceCopy(appearanceReference);
    Check(appearance != null);
    return new FMEOAppearance(dotNetSession_, appearance, true);
    }

  public unsafe IFMEOGeometry GetGeometryDefinitionCopy(uint geometryDefinitionReference)
    {
    return FMEOGeometryTools.Wrap(dotNetSession_, fmeLibrary_->getGeometryDefinitionCopy(geometryDefinitionReference),
                                  true);
    }

  public unsafe IFMEOTexture GetTextureCopy(uint textureReference)
    {
    fme.v1_1.ITexture* texture = fmeLibrary_->getTextureCopy(textureReference);
    Check(texture != null);
    return new FMEOTexture(dotNetSession_, texture, true);
    }

  public unsafe IFMEOLibraryIterator GetIterator()
    {
    return new FMEOLibraryIterator(dotNetSession_, this, fmeLibrary_->getIterator());
    }

  public unsafe uint AddAppearance(IFMEOAppearance appearance)
    {
    if (appearance == null)
      {
      throw new FMEOException(0, "AddAppearance()");
      }
    return fmeLibrary_->addAppearance(((FMEOAppearance)appearance).NativeFMEAppearance);
    }

  public unsafe uint AddGeometryDefinition(IFMEOGeometry geometryDefinition)
    {
    return fmeLibrary_->addGeometryDefinition(FMEOGeometryBase.NativeGeometry(geometryDefinition,
                                                                              "AddGeometryDefinition"));
    }

  public unsafe uint AddTexture(IFMEOTexture texture)
    {
    if (texture == null)
      {
      throw new FMEOException(0, "AddTexture()");
      }
    return fmeLibrary_->addTexture(((FMEOTexture)texture).NativeFMETexture);
    }

  public unsafe void DeleteAppearance(uint appearanceReference)
    {
    Check(fmeLibrary_->deleteAppearance(appearanceReference));
    }

  public unsafe void DeleteGeometryDefinition(uint geometryDefinitionReference)
    {
    Check(fmeLibrary_->deleteGeometryDefinition(geometryDefinitionReference));
    }

  public unsafe void DeleteTexture(uint textureReference)
    {
    Check(fmeLibrary_->deleteTexture(textureReference));
    }

  public void DestroyIterator(IFMEOLibraryIterator iterator)
    {
    if (iterator == null)
      {
      throw new FMEOException(0, "DestroyIterator()");
      }
    iterator.Dispose();
    }

  public unsafe bool HasEntry(uint referenceToCheck)
    {
    return fmeLibrary_->hasEntry(referenceToCheck);
    }

  public unsafe FMEOLibraryObjectType GetEntryType(uint referenceToCheck)
    {
    int type;
    Check(fmeLibrary_->getEntryType(referenceToCheck, out type));
    return (FMEOLibraryObjectType)type;
    }

  public unsafe bool HasType(uint referenceToCheck, System.Enum objectType)
    {
    return fmeLibrary_->hasType(referenceToCheck, Convert.ToInt32(objectType));
    }

  public unsafe void ReplaceAppearance(uint appearanceReference, IFMEOAppearance newAppearance)
    {
    if (newAppearance == null)
      {
      throw new FMEOException(0, "ReplaceAppearance()");
      }
    Check(fmeLibrary_->replaceAppearance(appearanceReference, ((FMEOAppearance)newAppearance).NativeFMEAppearance));
    }

  public unsafe void ReplaceGeometryDefinition(uint geometryDefinitionReference, IFMEOGeometry newGeometryDefinition)
    {
    Check(fmeLibrary_->replaceGeometryDefinition(geometryDefinitionReference,
                                                 FMEOGeometryBase.NativeGeometry(newGeometryDefinition,
                                                                                 "ReplaceGeometryDefinition")));
    }

  public unsafe void ReplaceTexture(uint textureReference, IFMEOTexture newTexture)
    {
    if (newTexture == null)
      {
      throw new FMEOException(0, "ReplaceTexture()");
      }
    Check(fmeLibrary_->replaceTexture(textureReference, ((FMEOTexture)newTexture).NativeFMETexture));
    }

  private void Check(bool succeeded)
    {
    if (!succeeded)
      {
      throw dotNetSession_.NativeError();
      }
    }
  } // End of FMEOLibrary


/// <summary>
/// <para>Description: Provides basic functionality to run workspaces</para>
/// <para>Purpose: Runs any workspace that conforms to FME workspace rules.</para>
/// </summary>
internal sealed partial class FMEOWorkspaceRunner : IFMEOWorkspaceRunner
  {
  private FMEOSession dotNetSession_;
  private unsafe fme.v1_1.IWorkspaceRunner* fmeWorkspaceRunner_;
  /// <summary>
  /// When this flag is false, the native runner belongs to someone else and this wrapper must not
  /// destroy it.
  /// </summary>
  private bool ownsNative_;

  /// <summary>
  /// <para>Description: Allows a user to select a workspace from the system using the file dialog.</para>
  /// <para>Purpose: To run a workspace and be prompted for the workspace.</para>
  /// </summary>
  /// <param name="workspace">the name of the <c>IFMEOWorkspaceRunner</c> selected</param>
  /// <returns><c>true</c> if the dialog was cancelled, <c>false</c> otherwise.</returns>
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool PromptRun(String workspace)
    {
    // A zero handle means the prompt opens with no parent window; PromptRunWithParentHandle takes
    // the real handle when the caller has one.
    bool result = PromptRunWithParentHandle(workspace, IntPtr.Zero);
    // Keeps this object reachable until the native call has returned, so the finalizer cannot run
    // while the native runner is still in use.
    GC.KeepAlive(this);
    return result;
    }

  /// <summary>
  /// <para>Description: Runs the workspace without any prompting. If the workspace
  ///    is not found in the location that the name specifies it will search along
  ///    FME_HOME path (provided the path has not been overriden.</para>
  /// <para>Purpose: To run the workspace</para>
  /// </summary>
  /// <param name="workspace">the name of the <c>IFMEOWorkspaceRunner</c></param>
  /// <returns><c>true</c> if the call executed, <c>false</c> otherwise.</returns>
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool Run(String workspace)
    {
    // A zero handle means no parent window is passed to the run.
    bool result = RunWithParentHandle(workspace, IntPtr.Zero);
    GC.KeepAlive(this);
    return result;
    }

  internal unsafe FMEOWorkspaceRunner(FMEOSession session, 
                                      fme.v1_1.IWorkspaceRunner* fmeWorkspaceRunner, 
                                      [MarshalAs(UnmanagedType.U1)] bool ownsNative)
    {
    dotNetSession_       = session;
    fmeWorkspaceRunner_  = fmeWorkspaceRunner;
    ownsNative_          = ownsNative;
    }

  /// <summary>
  /// <para>Description: Retrieves the native FME WorkspaceRunner from this 
  ///    Open API object.</para>
  /// <para>Purpose: To retrieve the workspace runner behind the object.</para>
  /// </summary>
  internal unsafe fme.v1_1.IWorkspaceRunner* NativeFMEWorkspaceRunner 
    {
    get 
      {
      return fmeWorkspaceRunner_;
      }
    }

  /// <summary>
  /// <para>Description: Tells whether this object owns its native FME counterpart.</para>
  /// <para>Purpose: To assist in destroying the native object if this OpenAPI object is not
  ///    properly disposed of.</para>
  /// </summary>
  internal bool OwnsNative
    {
    [return: MarshalAs(UnmanagedType.U1)]
    get
      {
      return ownsNative_;
      }
    // The setter lets ownership pass to or from the native side, for example when another object
    // takes over the native runner.
    [param: MarshalAs(UnmanagedType.U1)]
    set
      {
      ownsNative_ = value;
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    // Native cleanup happens only on an explicit Dispose. The disposing=false path does nothing
    // here.
    if (disposing)
      {
      DestroyNative();
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  public void Dispose()
    {
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
    }
  } // End of FMEOWorkspaceRunner


/// <summary>
/// <para>Description: Serves as a conduit to access an FME Session's <c>IFMEOTransporterManager</c></para>
/// <para>Purpose:To provide access to an FME transporter manager object.</para>
/// </summary>
internal sealed class FMEOTransporterManager : IFMEOTransporterManager
  {
  private FMEOSession dotNetSession_;
  private unsafe fme.v1_1.ITransporterManager* fmeTransporterManager_;

  /// <summary>
  /// <para>Description: Retrieves the native FME Transporter Manager from this 
  ///    Open API object.</para>
  /// <para>Purpose: To retrieve the transporter manager behind the object.</para>
  /// </summary>
  internal unsafe fme.v1_1.ITransporterManager* NativeFMETransporterManager 
    {
    get 
      {
      return fmeTransporterManager_;
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  public void Dispose()
    {
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
    }

  private void DestroyNative() {}

  internal unsafe FMEOTransporterManager(FMEOSession session, fme.v1_1.ITransporterManager* fmeTransporterManager)
    {
    dotNetSession_ = session;
    fmeTransporterManager_ = fmeTransporterManager;
    }

  private unsafe IFMEOTransporter Wrap(fme.v1_1.ITransporter* nativeTransporter)
    {
    if (nativeTransporter == null)
      {
      throw dotNetSession_.NativeError();
      }
    return new FMEOTransporter(dotNetSession_, nativeTransporter, true);
    }

  public unsafe IFMEOTransporter CreateTransporterClientByPort(string host, int port,
                                                               FMETransporterTransferMode transferMode,
                                                               StringCollection parms)
    {
    return Wrap(fmeTransporterManager_->createTransporterClientByPort(host, port, (int)transferMode, parms));
    }

  public unsafe IFMEOTransporter CreateTransporterClientByServiceName(string host, string serviceName,
                                                                      FMETransporterTransferMode transferMode,
                                                                      StringCollection parms)
    {
    return Wrap(fmeTransporterManager_->createTransporterClientByServiceName(host, serviceName, (int)transferMode,
                                                                             parms));
    }

  public unsafe IFMEOTransporter CreateTransporterServerByPort(int port, FMETransporterTransferMode transferMode,
                                                               StringCollection parms)
    {
    return Wrap(fmeTransporterManager_->createTransporterServerByPort(port, (int)transferMode, parms));
    }

  public unsafe IFMEOTransporter CreateTransporterServerByServiceName(string serviceName,
                                                                      FMETransporterTransferMode transferMode,
                                                                      StringCollection parms)
    {
    return Wrap(fmeTransporterManager_->createTransporterServerByServiceName(serviceName, (int)transferMode, parms));
    }
  } // End of FMEOTransporterManager


/// <summary>
/// <para>Description: Serves as a conduit to access an FME Session's <c>IFMEOTemporaryFileManager</c></para>
/// <para>Purpose:To provide access to an FME temporary file manager object.</para>
/// </summary>
internal sealed class FMEOTemporaryFileManager : IFMEOTemporaryFileManager
  {
  private FMEOSession dotNetSession_;
  private unsafe fme.v1_1.ITemporaryFileManager* fmeTemporaryFileManager_;

  /// <summary>
  /// <para>Description: Retrieves the native FME Temporary File Manager from this 
  ///    Open API object.</para>
  /// <para>Purpose: To retrieve the temporary file manager behind the object.</para>
  /// </summary>
  internal unsafe fme.v1_1.ITemporaryFileManager* NativeFMETemporaryFileManager 
    {
    get 
      {
      return fmeTemporaryFileManager_;
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  public void Dispose()
    {
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
    }

  private void DestroyNative() {}

  internal unsafe FMEOTemporaryFileManager(FMEOSession session, fme.v1_1.ITemporaryFileManager* fmeTemporaryFileManager)
    {
    dotNetSession_ = session;
    fmeTemporaryFileManager_ = fmeTemporaryFileManager;
    }

  public unsafe void RegisterTempFile(string filename)
    {
    fmeTemporaryFileManager_->registerTempFile(filename);
    }

  public unsafe void DeregisterTempFile(string filename)
    {
    fmeTemporaryFileManager_->deregisterTempFile(filename);
    }
  } // End of FMEOTemporaryFileManager
  

/// <summary>
/// <para>Description: This is the session, and the first API object that any user of the
///    Open API should construct.</para>
/// <para>Purpose: To provide a portal to all the various capabilities of the Open API objects.</para>
/// </summary>
internal sealed partial class FMEOSession : IFMEOSession
  {
  private unsafe fme.v1_1.ISession* fmeSession_;

  // dot net variables
  private FMEOLogFile fmeLogFile_;
  private FMEOCoordinateSystemManager fmeCoordSysManager_;
  /// <summary>
  /// Each table records the live wrappers of one kind created by this session. The matching
  /// Remove*Ref methods take a wrapper out when it goes away, so the session no longer holds it.
  /// </summary>
  private Hashtable    readerHash_;
  private Hashtable    writerHash_;
  private Hashtable    dialogHash_;
  private Hashtable    featureVectorHash_;
  private Hashtable    featureHash_;
  private Hashtable    pipelineHash_;
  private Hashtable    spatialIndexHash_;
  private Hashtable    rectangleHash_;
  private Hashtable    rectangleVectorHash_;
  private Hashtable    featureVectorOnDiskHash_;
  private Hashtable    workspaceRunnerHash_;
  private FMEOLicenseManager fmeLicenseManager_;
  private FMEOTransformerManager fmeTransformerManager_;
  private FMEOPersistentCache fmePersistentCache_;
  private FMEOGeometryTools fmeGeometryTools_;

  private FMEOLibrary         fmeLibrary_;
  private FMEOTransporterManager fmeTransporterManager_;
  private FMEOTemporaryFileManager fmeTempFileMgr_;

  /// <summary>
  /// <para>Description: Retrieves the wrapped FME Native Session from a .NET FME Session.</para>
  /// <para>Purpose: To access a native FME session from this .NET FME Session and to allow
  /// the other objects to retrieve the implementation.</para>
  /// </summary>
  internal unsafe fme.v1_1.ISession* NativeFMESession 
    {
    get
      {
      return fmeSession_;
      }
    }

  /// <summary>
  /// The buffer comes from Marshal.StringToHGlobalAnsi and is owned by the caller, who must release
  /// it with Marshal.FreeHGlobal. A null string gives a null pointer. Characters outside the ANSI
  /// code page are replaced during conversion.
  /// </summary>
  internal unsafe sbyte* CreateCharPtrFromString(String stringObj)
    {
    sbyte* cString = (sbyte*)Marshal.StringToHGlobalAnsi(stringObj).ToPointer();
    // Keeps the session reachable until the pointer is handed back.
    GC.KeepAlive(this);
    return cString;
    }

  /// <summary>
  /// Removal goes through the shared RemoveRef helper with the table for that wrapper type. The
  /// wrong table would leave the wrapper registered.
  /// </summary>
  internal void RemoveReaderRef(FMEOReader reader)
  {
    RemoveRef(readerHash_, reader);
  }

  internal void RemoveWriterRef(FMEOWriter writer)
  {
    RemoveRef(writerHash_, writer);
  }
  
  internal void RemoveDialogRef(FMEODialog dialog)
  {
    RemoveRef(dialogHash_, dialog);
  }

  internal void RemoveFeatureRef(FMEOFeature feature)
  {
    RemoveRef(featureHash_, feature);
  }
  
  internal void RemoveFeatureVectorRef(FMEOFeatureVector featureVector)
  {
    RemoveRef(featureVectorHash_, featureVector);
  }
  internal void RemoveFeatureVectorOnDiskRef(FMEOFeatureVectorOnDisk featureVectorOnDisk)
  {
    RemoveRef(featureVectorOnDiskHash_, featureVectorOnDisk);
  }
  
  internal void RemovePipelineRef(FMEOPipeline pipeline)
  {
    RemoveRef(pipelineHash_, pipeline);
  }
  
  internal void RemoveRectangleRef(FMEORectangle rectangle)
  {
    RemoveRef(rectangleHash_, rectangle);
  }
  internal void RemoveRectangleVectorRef(FMEORectangleVector rectangleVector)
  {
    RemoveRef(rectangleVectorHash_, rectangleVector);
  }
  
  
  internal void RemoveSpatialIndexRef(FMEOSpatialIndex spatialIndex)
  {
    RemoveRef(spatialIndexHash_, spatialIndex);
  }
  
  internal  void RemoveWorkspaceRunnerRef(FMEOWorkspaceRunner runnerObj)
  {
     RemoveRef(workspaceRunnerHash_, runnerObj);
  }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    if (disposing)
      {
      DestroyNative();
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  public void Dispose()
    {
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
    }
  } // End of FMEOSession


/// <summary>
/// <para>Description: This class implements and Aggregate geometry object.</para>
/// </summary>
internal sealed partial class FMEOAggregate : IFMEOAggregate
  {
  private FMEOSession dotNetSession_;
  private unsafe fme.v1_1.IAggregate* fmeAggregate_;
  private Hashtable   iterators_;
  private bool ownsNative_;

  /// <summary>
  /// <para>
  /// Description: Accept a geometry visitor so that the visitor can operate on us
  /// </para>
  /// <para>
  /// Purpose: To adhere to the visitor pattern.
  /// </para>
  /// </summary>
  /// <param name="visitor">the geometry visitor to accept</param>
  public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
    {
    if (visitor == null)
      {
      throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
      }
    // Only visitor version 1 is accepted. The version check runs before any visit so a visitor
    // built against another interface layout never gets called.
    if (visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1)
      {
      StringBuilder message = new StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
      message.Append(IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1);
      message.Append(" expected. Version ");
      message.Append(visitor.Version);
      message.Append(" received");
      throw new FMEOException(message.ToString());
      }
    // This dispatches to the aggregate overload. The visitor then decides whether to walk the
    // parts.
    visitor.VisitAggregate(this);
    }
 
  internal unsafe FMEOAggregate(FMEOSession session, fme.v1_1.IAggregate* fmeAggregate, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
    {
    dotNetSession_ = session;
    fmeAggregate_ = fmeAggregate;
    ownsNative_ = ownsNative;
    // The iterators table starts small (capacity 5) with load factor 1.0, so it only grows once it
    // is completely full.
    iterators_ = new Hashtable(5, 1.0f);

    // Each new wrapper registers with the session's geometry tools, so the session's
    // GeometryTools() must already work before any geometry is wrapped. This constructor casts its
    // result to the concrete FMEOGeometryTools type, and any other implementation would fail the
    // cast.
    ((FMEOGeometryTools)session.GeometryTools()).AddAggregateReference(this);
    }

  /// <summary>
  /// <para>Description: Retrieves the native FME Aggregate from this 
  ///    Open API object.</para>
  /// <para>Purpose: To retrieve the aggregate behind the object.</para>
  /// </summary>
  internal unsafe fme.v1_1.IAggregate* NativeFMEAggregate 
    {
    get 
      {
      return fmeAggregate_;
      }
    }

  /// <summary>
  /// <para>Description: Tells whether this object owns its native FME counterpart.</para>
  /// <para>Purpose: To assist in destroying the native object if this OpenAPI object is not
  ///    properly disposed of.</para>
  /// </summary>
  internal bool OwnsNative
    {
    [return: MarshalAs(UnmanagedType.U1)]
    get
      {
      return ownsNative_;
      }
    // Ownership can change after construction, for example when the aggregate is handed to or
    // taken from another native container.
    [param: MarshalAs(UnmanagedType.U1)]
    set
      {
      ownsNative_ = value;
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    if (disposing)
      {
      DestroyNative();
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  public void Dispose()
    {
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
    }
  } // End of FMEOAggregate


/// <summary>
/// <para>Description: This class implements an FME Point Geometry Object</para>
/// </summary>
internal sealed partial class FMEOPoint : IFMEOPoint
  {
  private FMEOSession dotNetSession_;
  private unsafe fme.v1_1.IPoint* fmePoint_;
  private bool ownsNative_;

  /// <summary>
  /// <para>
  /// Description: Accept a geometry visitor so that the visitor can operate on us
  /// </para>
  /// <para>
  /// Purpose: To adhere to the visitor pattern.
  /// </para>
  /// </summary>
  /// <param name="visitor">the geometry visitor to accept</param>
  public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
    {
    if (visitor == null)
      {
      throw new FMEOException("AcceptGeometryVisitor() was supplied with a NULL IFMEOGeometryVisitor.");
      }
    if (visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1)
      {
      StringBuilder message = new StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
      message.Append(IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1);
      message.Append(" expected. Version ");
      message.Append(visitor.Version);
      message.Append(" received");
      throw new FMEOException(message.ToString());
      }
    visitor.VisitPoint(this);
    }

  internal unsafe FMEOPoint(FMEOSession session, fme.v1_1.IPoint* fmePoint, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
    {
    dotNetSession_   = session;
    fmePoint_        = fmePoint;
    ownsNative_      = ownsNative;

    // The point is registered with the geometry tools when it is built, whether or not it owns its
    // native point.
    ((FMEOGeometryTools)session.GeometryTools()).AddPointReference(this);
    }

  /// <summary>
  /// <para>Description: Retrieves the native FME Point from this 
  ///    Open API object.</para>
  /// <para>Purpose: To retrieve the point behind the object.</para>
  /// </summary>
  internal unsafe fme.v1_1.IPoint* NativeFMEPoint 
    {
    get 
      {
      return fmePoint_;
      }
    }

  /// <summary>
  /// <para>Description: Tells whether this object owns its native FME counterpart.</para>
  /// <para>Purpose: To assist in destroying the native object if this OpenAPI object is not
  ///    properly disposed of.</para>
  /// </summary>
  internal bool OwnsNative
    {
    [return: MarshalAs(UnmanagedType.U1)]
    get
      {
      return ownsNative_;
      }
    [param: MarshalAs(UnmanagedType.U1)]
    set
      {
      ownsNative_ = value;
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    if (disposing)
      {
      DestroyNative();
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  public void Dispose()
    {
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
    }
  } // End of FMEOPoint


/// <summary>
/// <para>Description: A geometry iterator to iterate over the geometries of an <c>IFMEOAggregate</c></para>
/// </summary>
internal sealed partial class FMEOGeometryIterator : IFMEOGeometryIterator
  {
  private FMEOSession dotNetSession_;
  private FMEOAggregate parentAggregate_;
  private unsafe fme.v1_1.IGeometryIterator* fmeGeometryIterator_;

  /// <summary>
  /// The iterator holds its parent aggregate so the aggregate stays reachable for as long as the
  /// iterator is, since the native iterator walks that aggregate's parts.
  /// </summary>
  internal unsafe FMEOGeometryIterator(FMEOSession session, FMEOAggregate parentAggregate, fme.v1_1.IGeometryIterator* fmeGeometryIterator)
    {
    dotNetSession_       = session;
    parentAggregate_     = parentAggregate;
    fmeGeometryIterator_ = fmeGeometryIterator;
    }

  /// <summary>
  /// <para>Description: Retrieves the parent aggregate (IFMEOAggregate) object that
  /// this iterator belongs to.</para>
  /// </summary>
  internal FMEOAggregate ParentAggregate
    {
    get
      {
      return parentAggregate_;
      }
    }

  /// <summary>
  /// <para>Description: Retrieves the native FME GeometryIterator from this 
  ///    Open API object.</para>
  /// <para>Purpose: To retrieve the geometry iterator behind the object.</para>
  /// </summary>
  internal unsafe fme.v1_1.IGeometryIterator* NativeFMEGeometryIterator 
    {
    get 
      {
      return fmeGeometryIterator_;
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    if (disposing)
      {
      DestroyNative();
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  public void Dispose()
    {
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
    }
  } // End of FMEOGeometryIterator


/// <summary>
/// <para>Description: Provides utility functions that are used within the Safe.FMEObjects namespace.</para>
/// <para>Purpose: To assist in performing common tasks for the Safe.FMEObjects class.</para>
/// </summary>
public sealed class FMEOUtilities : IDisposable
  {
  /// <summary>
  /// The code pages of ConvertToDotNetValueEncoding's list (cp1252, shift_jis, iso-8859-2, ...)
  /// resolve only once the runtime's code-pages provider is registered.
  /// </summary>
  static FMEOUtilities()
    {
    Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

  /// <summary>
  /// <para>Description: Appends multiple values that are separated by commas to
  ///    an existing collection.</para>
  /// <para>Purpose: To read multi-element values that may be quoted from a standard
  ///    encoding configuration file.</para>
  /// <para>Notes:
  ///    This function assumes that the delimiter is a unique character.
  /// </para>
  /// </summary>
  /// <param name="destination">the collection to append the comma delimited entries to</param>
  /// <param name="csvString">a string of comma separated values</param>
  /// <param name="delimiter">the delimiter used to separate tokens</param>
  public void AppendCSVStringToStringCollection(StringCollection destination, String csvString, String delimiter)
    {
	char[] chars;
    // Every character of the delimiter is its own separator: with delimiter ",;" the string
    // "a,b;c" gives "a", "b", "c". Empty tokens are kept, so "a,,b" adds "a", "", "b". A null
    // csvString or delimiter throws before anything is added.
    String[] tokens = csvString.Split(delimiter.ToCharArray());

    for (int i = 0; i < tokens.Length; i++)
      {
      // The token is added first and checked for an embedded NUL afterwards. So a token holding
      // '\0' is still stored, and everything after it is dropped.
      destination.Add(tokens[i]);
      chars = tokens[i].ToCharArray();
      for (int j = 0; j < tokens[i].Length; j++)
        {
        // The first NUL ends the whole input. This treats the managed string as a C buffer whose
        // content stops at the terminator.
        if (chars[j] == '\0')
          return;
        }
      }
    }

  /// <summary>
  /// <para>
  /// Description: Appends multiple values that are separated by tokens to
  /// an existing collection.
  /// </para>
  /// <para>
  /// Purpose: To read multi-element values that may be quoted from a standard
  /// encoding configuration file.
  /// </para>
  /// <para>
  /// Notes:
  /// <list type="table">
  ///   <item>
  /// This function assumes that the delimiter is a unique character.
  ///   </item>
  /// </list>
  /// </para>
  /// </summary>
  /// <param name="destination">the collection that the tokenized entries will be added to</param>
  /// <param name="tokenString">the string of tokens</param>
  /// <param name="tokenSeparators">the separators used to separate tokens</param>
  public void AppendTokenizeStringToStringCollection(StringCollection destination, String tokenString, String tokenSeparators)
    {
    char[] chars;
    // Splitting works as in AppendCSVStringToStringCollection. Here, though, empty tokens are
    // skipped: "a,,b" adds only "a" and "b".
    String[] tokens = tokenString.Split(tokenSeparators.ToCharArray());

    for (int i = 0; i < tokens.Length; i++)
      {
      chars = tokens[i].ToCharArray();
      if (chars.Length == 0)
        continue;
      // A token that starts with NUL is not added and ends the scan. A NUL later in a token still
      // lets that token be added and then ends the scan.
      if (chars[0] == '\0')
        break;
      destination.Add(tokens[i]);
      // The check starts at index 1 because index 0 was already checked above.
      for (int j = 1; j < tokens[i].Length; j++)
        {
        if (chars[j] == '\0')
          return;
        }
      }
    }

  /// <summary>
  /// <para>Description: Convert a character encoding to an MS .NET Framework Encoding class.</para>
  /// <para>Purpose: To convert a character encoding to an MS .NET Framework Encoding class.</para>
  /// </summary>
  /// <param name="encoding">char encoding to set</param>
  public static Encoding ConvertToDotNetValueEncoding(String encoding)
    {
     // A null name returns null. So does any name not listed below, and the caller must handle
     // that null result.
     Encoding enc = null;
     if (encoding == null)
         return enc;
     // Names are matched exactly and case-sensitively with String.Equals, so "UTF-8" or " utf-8"
     // gives null.
     if(encoding.Equals("utf-8"))
         enc = new UTF8Encoding(false);
     else if (encoding.Equals("utf-16"))
        enc = new UnicodeEncoding(false, false);
     else if (encoding.Equals("utf-16le"))
        enc = new UnicodeEncoding(false, false);
     else if (encoding.Equals("utf-16be"))
        enc = new UnicodeEncoding(true, false);
     else if (encoding.Equals("utf-32"))
        enc = new UTF32Encoding(false, false);
     else if (encoding.Equals("utf32-le"))
        enc = new UTF32Encoding(false, false);
     else if (encoding.Equals("utf32-be"))
        enc = new UTF32Encoding(true, false);
     else if (encoding.Equals("iso-8859-1"))
        enc = Encoding.GetEncoding(28591);
     else if (encoding.Equals("iso-8859-2"))
        enc = Encoding.GetEncoding(28592);
     else if (encoding.Equals("iso-8859-3"))
        enc = Encoding.GetEncoding(28593);
     else if (encoding.Equals("iso-8859-4"))
        enc = Encoding.GetEncoding(28594);
     else if (encoding.Equals("iso-8859-5"))
        enc = Encoding.GetEncoding(28595);
     else if (encoding.Equals("iso-8859-6"))
        enc = Encoding.GetEncoding(28596);
     else if (encoding.Equals("iso-8859-8"))
        enc = Encoding.GetEncoding(28598);
     else if (encoding.Equals("iso-8859-9"))
        enc = Encoding.GetEncoding(28599);
     else if (encoding.Equals("iso-8859-13"))
        enc = Encoding.GetEncoding(28603);
     else if (encoding.Equals("iso-8859-15"))
        enc = Encoding.GetEncoding(28605);
     else if (encoding.Equals("big5"))
        enc = Encoding.GetEncoding(950);
     else if (encoding.Equals("cp950"))
        enc = Encoding.GetEncoding(950);
     else if (encoding.Equals("shift_jis"))
        enc = Encoding.GetEncoding(932);
     else if (encoding.Equals("cp932"))
        enc = Encoding.GetEncoding(932);
     else if (encoding.Equals("cp037"))
        enc = Encoding.GetEncoding(37);
     else if (encoding.Equals("cp437"))
        enc = Encoding.GetEncoding(437);
     else if (encoding.Equals("cp708"))
        enc = Encoding.GetEncoding(708);
     else if (encoding.Equals("cp720"))
        enc = Encoding.GetEncoding(720);
     else if (encoding.Equals("cp737"))
        enc = Encoding.GetEncoding(737);
     else if (encoding.Equals("cp775"))
        enc = Encoding.GetEncoding(775);
     else if (encoding.Equals("cp850"))
        enc = Encoding.GetEncoding(850);
     else if (encoding.Equals("cp852"))
        enc = Encoding.GetEncoding(852);
     else if (encoding.Equals("cp855"))
        enc = Encoding.GetEncoding(855);
     else if (encoding.Equals("cp857"))
        enc = Encoding.GetEncoding(857);
     else if (encoding.Equals("cp860"))
        enc = Encoding.GetEncoding(860);
     else if (encoding.Equals("cp861"))
        enc = Encoding.GetEncoding(861);
     else if (encoding.Equals("cp862"))
        enc = Encoding.GetEncoding(862);
     else if (encoding.Equals("cp863"))
        enc = Encoding.GetEncoding(863);
     else if (encoding.Equals("cp864"))
        enc = Encoding.GetEncoding(864);
     else if (encoding.Equals("cp865"))
        enc = Encoding.GetEncoding(865);
     else if (encoding.Equals("cp866"))
        enc = Encoding.GetEncoding(866);
     else if (encoding.Equals("cp869"))
        enc = Encoding.GetEncoding(869);
     else if (encoding.Equals("cp936"))
        enc = Encoding.GetEncoding(936);
     else if (encoding.Equals("windows-874"))
        enc = Encoding.GetEncoding(874);
     else if (encoding.Equals("cp874"))
        enc = Encoding.GetEncoding(874);
     else if (encoding.Equals("windows-1250"))
        enc = Encoding.GetEncoding(1250);
     else if (encoding.Equals("cp1250"))
        enc = Encoding.GetEncoding(1250);
     else if (encoding.Equals("windows-1251"))
        enc = Encoding.GetEncoding(1251);
     else if (encoding.Equals("cp1251"))
        enc = Encoding.GetEncoding(1251);
     else if (encoding.Equals("windows-1252"))
        enc = Encoding.GetEncoding(1252);
     else if (encoding.Equals("cp1252"))
        enc = Encoding.GetEncoding(1252);
     else if (encoding.Equals("windows-1253"))
        enc = Encoding.GetEncoding(1253);
     else if (encoding.Equals("cp1253"))
        enc = Encoding.GetEncoding(1253);
     else if (encoding.Equals("windows-1254"))
        enc = Encoding.GetEncoding(1254);
     else if (encoding.Equals("cp1254"))
        enc = Encoding.GetEncoding(1254);
     else if (encoding.Equals("windows-1255"))
        enc = Encoding.GetEncoding(1255);
     else if (encoding.Equals("cp1255"))
        enc = Encoding.GetEncoding(1255);
     else if (encoding.Equals("windows-1256"))
        enc = Encoding.GetEncoding(1256);
     else if (encoding.Equals("cp1256"))
        enc = Encoding.GetEncoding(1256);
     else if (encoding.Equals("windows-20127"))
        enc = Encoding.GetEncoding(20127);
     return enc;
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    if (disposing)
      {
      DestroyNative();
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  public void Dispose()
    {
    // Unlike the other wrappers, this does not call GC.KeepAlive after suppressing finalization,
    // because it holds no native pointer.
    Dispose(true);
    GC.SuppressFinalize(this);
    }

  /// <summary>
  /// The value is built from a fixed bit pattern rather than from arithmetic. Because any
  /// comparison with NaN is false, callers must test with double.IsNaN, not ==.
  /// </summary>
  public static double NotANumber = BitConverter.Int64BitsToDouble(0x7FF8000000000000);

  private void DestroyNative() {}
  } // End of FMEOUtilities


/// <summary>
/// <para>
/// Description: This class implements an FME Appearance Geometry Object
/// </para>
/// </summary>
internal sealed partial class FMEOAppearance : IFMEOAppearance
  {
  private FMEOSession dotNetSession_;
  private unsafe fme.v1_1.IAppearance* fmeAppearance_;
  private bool ownsNative_;

  internal unsafe FMEOAppearance(FMEOSession session, fme.v1_1.IAppearance* fmeAppearance, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
    {
    dotNetSession_    = session;
    fmeAppearance_    = fmeAppearance;
    ownsNative_       = ownsNative;

    // The appearance is registered the same way, though it takes no visitor.
    ((FMEOGeometryTools)session.GeometryTools()).AddAppearanceReference(this);
    }

  /// <summary>
  /// <para>
  /// Description: Retrieves the native FME Appearance from this
  /// Open API object.
  /// </para>
  /// <para>
  /// Purpose: To retrieve the appearance behind the object.
  /// </para>
  /// </summary>
  internal unsafe fme.v1_1.IAppearance* NativeFMEAppearance
    {
    get
      {
      return fmeAppearance_;
      }
    }

  /// <summary>
  /// <para>Description: Tells whether this object owns its native FME counterpart.</para>
  /// <para>Purpose: To assist in destroying the native object if this OpenAPI object is not
  ///    properly disposed of.</para>
  /// </summary>
  internal bool OwnsNative
    {
    [return: MarshalAs(UnmanagedType.U1)]
    get
      {
      return ownsNative_;
      }
    [param: MarshalAs(UnmanagedType.U1)]
    set
      {
      ownsNative_ = value;
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    if (disposing)
      {
      DestroyNative();
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  public void Dispose()
    {
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
    }
  } // End of FMEOAppearance


/// <summary>
/// <para>Description: This class implements an FME Arc Geometry Object</para>
/// </summary>
internal sealed partial class FMEOArc : IFMEOArc
  {
  private FMEOSession dotNetSession_;
  private unsafe fme.v1_1.IArc* fmeArc_;
  private bool ownsNative_;

  /// <summary>
  /// <para>
  /// Description: Accept a geometry visitor so that the visitor can operate on us
  /// </para>
  /// <para>
  /// Purpose: To adhere to the visitor pattern.
  /// </para>
  /// </summary>
  /// <param name="visitor">the geometry visitor to accept</param>
  public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
    {
    if (visitor == null)
      {
      throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
      }
    if (visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1)
      {
      StringBuilder message = new StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
      message.Append(IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1);
      message.Append(" expected. Version ");
      message.Append(visitor.Version);
      message.Append(" received");
      throw new FMEOException(message.ToString());
      }
    visitor.VisitArc(this);
    }

  /// <summary>
  /// <para>
  /// Description: Accept a curve visitor so that the visitor can operate on us
  /// </para>
  /// <para>
  /// Purpose: To adhere to the visitor pattern.
  /// </para>
  /// </summary>
  /// <param name="visitor">the curve visitor to accept</param>
  public void AcceptCurveVisitor(IFMEOCurveVisitor visitor)
    {
    if (visitor == null)
      {
      throw new FMEOException("AcceptCurveVisitor(): The supplied IFMEOCurveVisitor was NULL.");
      }
    if (visitor.Version != IFMEOCurveVisitor.IFMEOCURVEVISITOR_VERSION_1)
      {
      StringBuilder message = new StringBuilder("Incorrect visitor version for IFMEOCurveVisitor. Version ");
      message.Append(IFMEOCurveVisitor.IFMEOCURVEVISITOR_VERSION_1);
      message.Append(" expected. Version ");
      message.Append(visitor.Version);
      message.Append(" received");
      throw new FMEOException(message.ToString());
      }
    // The arc accepts three visitor kinds, geometry, curve and segment. Each is checked separately
    // for null and version, but each ends in that visitor's VisitArc.
    visitor.VisitArc(this);
    }

  /// <summary>
  /// <para>
  /// Description: Accept a segment visitor so that the visitor can operate on us
  /// </para>
  /// <para>
  /// Purpose: To adhere to the visitor pattern.
  /// </para>
  /// </summary>
  /// <param name="visitor">the segment visitor to accept</param>
  public void AcceptSegmentVisitor(IFMEOSegmentVisitor visitor)
    {
    if (visitor == null)
      {
      throw new FMEOException("AcceptSegmentVisitor(): The supplied IFMEOSegmentVisitor was NULL.");
      }
    if (visitor.Version != IFMEOSegmentVisitor.IFMEOSEGMENTVISITOR_VERSION_1)
      {
      StringBuilder message = new StringBuilder("Incorrect visitor version for IFMEOSegmentVisitor. Version ");
      message.Append(IFMEOSegmentVisitor.IFMEOSEGMENTVISITOR_VERSION_1);
      message.Append(" expected. Version ");
      message.Append(visitor.Version);
      message.Append(" received");
      throw new FMEOException(message.ToString());
      }
    visitor.VisitArc(this);
    }

  internal unsafe FMEOArc(FMEOSession session, fme.v1_1.IArc* fmeArc, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
    {
    dotNetSession_       = session;
    fmeArc_              = fmeArc;
    ownsNative_          = ownsNative;

    // The arc registers itself like every other geometry wrapper, so the geometry tools keep a
    // reference to it.
    ((FMEOGeometryTools)session.GeometryTools()).AddArcReference(this);
    }

  /// <summary>
  /// <para>Description: Retrieves the native FME Arc from this 
  ///    Open API object.</para>
  /// <para>Purpose: To retrieve the arc behind the object.</para>
  /// </summary>
  internal unsafe fme.v1_1.IArc* NativeFMEArc 
    {
    get 
      {
      return fmeArc_;
      }
    }

  /// <summary>
  /// <para>Description: Tells whether this object owns its native FME counterpart.</para>
  /// <para>Purpose: To assist in destroying the native object if this OpenAPI object is not
  ///    properly disposed of.</para>
  /// </summary>
  internal bool OwnsNative
    {
    [return: MarshalAs(UnmanagedType.U1)]
    get
      {
      return ownsNative_;
      }
    [param: MarshalAs(UnmanagedType.U1)]
    set
      {
      ownsNative_ = value;
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    if (disposing)
      {
      DestroyNative();
      }
    }

  /// <summary>
  ///   <para>
  ///   Disposes of this resource.
  ///   </para>
  /// </summary>
  public void Dispose()
    {
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
    }
  } // End of FMEOArc
} // namespace Safe.FMEObjects
