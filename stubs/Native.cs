// Stand-in for the native engine's runtime: the handles that tie each native object to its state, the engine's buffer release and its copies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

/// <summary>
/// A native object is 8 bytes of unmanaged memory holding a GCHandle to the stand-in's managed
/// state object; each native struct's data field is that handle.
/// </summary>
internal static unsafe class Native
{
  /// <summary>
  /// Gives the native object of a state, making it on first use, so one state always has one
  /// address. Null gives null.
  /// </summary>
  internal static T* Create<T>(fme.v1_1.NativeState state) where T : unmanaged
  {
    if (state == null)
      return null;
    if (state.Ptr == IntPtr.Zero)
    {
      state.Ptr = Marshal.AllocHGlobal(8);
      *(IntPtr*)state.Ptr = GCHandle.ToIntPtr(GCHandle.Alloc(state));
    }
    return (T*)state.Ptr;
  }

  /// <summary>
  /// The state behind a native struct's data field.
  /// </summary>
  internal static object Target(long data)
  {
    return GCHandle.FromIntPtr((IntPtr)data).Target;
  }

  /// <summary>
  /// The state behind a native pointer; null gives null.
  /// </summary>
  internal static T State<T>(void* native) where T : fme.v1_1.NativeState
  {
    return native == null ? null : (T)Target(*(long*)native);
  }

  /// <summary>
  /// Destroys a native object: its state releases what it holds, and the handle and memory go.
  /// </summary>
  internal static void Destroy(void* native)
  {
    if (native == null)
      return;
    GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)native);
    fme.v1_1.NativeState state = (fme.v1_1.NativeState)handle.Target;
    state.Ptr = IntPtr.Zero;
    handle.Free();
    Marshal.FreeHGlobal((IntPtr)native);
    state.Release();
  }

  /// <summary>
  /// Frees a buffer that the native side allocated.
  /// </summary>
  internal static void fme_free(sbyte* buffer)
  {
    Marshal.FreeHGlobal((IntPtr)buffer);
  }

  /// <summary>
  /// Leaves a message on the native session and gives false, for a native method that failed.
  /// </summary>
  internal static bool Fail(string message)
  {
    fme.v1_1.SessionState.LastError = message;
    return false;
  }

  private static JsonSerializerOptions json_;

  /// <summary>
  /// The stand-in's own serialized form of a state: JSON of its public fields, with the concrete
  /// type of every state it holds.
  /// </summary>
  internal static string ToJson(fme.v1_1.NativeState state)
  {
    return JsonSerializer.Serialize(state, Json());
  }

  internal static T FromJson<T>(string text) where T : fme.v1_1.NativeState
  {
    return (T)JsonSerializer.Deserialize<fme.v1_1.NativeState>(text, Json());
  }

  /// <summary>
  /// A deep copy of a state, without its native object.
  /// </summary>
  internal static T Copy<T>(T state) where T : fme.v1_1.NativeState
  {
    return state == null ? null : FromJson<T>(ToJson(state));
  }

  private static JsonSerializerOptions Json()
  {
    if (json_ == null)
    {
      List<Type> states = typeof(Native).Assembly.GetTypes()
        .Where(t => typeof(fme.v1_1.NativeState).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericType).ToList();
      DefaultJsonTypeInfoResolver resolver = new DefaultJsonTypeInfoResolver();
      resolver.Modifiers.Add(info =>
      {
        if (!typeof(fme.v1_1.NativeState).IsAssignableFrom(info.Type) || info.Type.IsSealed)
          return;
        info.PolymorphismOptions = new JsonPolymorphismOptions();
        foreach (Type t in states.Where(t => info.Type.IsAssignableFrom(t)))
          info.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(t, t.Name));
      });
      json_ = new JsonSerializerOptions
      {
        IncludeFields = true,
        TypeInfoResolver = resolver,
        NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals
      };
    }
    return json_;
  }
}

namespace fme.v1_1
{
  /// <summary>
  /// Base of every state object of the stand-in. Public fields are its data (copied and
  /// serialized); internal ones are runtime only.
  /// </summary>
  internal abstract class NativeState
  {
    internal IntPtr Ptr;

    /// <summary>
    /// Called when the native object is destroyed; a state that holds files, sockets or other
    /// native objects releases them here.
    /// </summary>
    internal virtual void Release()
    {
    }
  }
}
