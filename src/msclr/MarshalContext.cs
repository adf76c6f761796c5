using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr
{
    namespace interop
    {
        internal class context_node_base
        {
            public context_node_base() {}

            /// <summary>
            /// The flag is static, so every context node shares this one value.
            /// </summary>
            public static bool _Needs_Context = true;
        }

        /// <summary>
        /// **Windows-Only** Class that calls 'fme_free' on what it holds
        /// </summary>
        internal class unicharBufferContextNode2 : context_node_base, IDisposable
        {
            /// <summary>
            /// Native buffer that is released with fme_free.
            /// </summary>
            private unsafe sbyte* _ptr;

            /// <summary>
            /// The finalizer also frees the buffer, so it is released even if Dispose is never
            /// called.
            /// </summary>
            ~unicharBufferContextNode2()
            {
                Dispose(false);
            }

            private unsafe void freeBuffer()
            {
                // _ptr is cleared after the free, so a second call frees nothing.
                if (_ptr != null) Native.fme_free(_ptr);
                _ptr = null;
            }

            protected virtual void Dispose(bool disposing)
            {
                freeBuffer();
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Context node that owns a wide-character copy of a string in unmanaged memory.
        /// </summary>
        internal class auto_delete_unicode_char_array : context_node_base, IDisposable
        {
            private IntPtr _ip;

            /// <summary>
            /// Copies the string into global memory as UTF-16 and writes the start address into the
            /// caller's pointer. The caller's pointer is valid only until this node is disposed.
            /// </summary>
            public unsafe auto_delete_unicode_char_array(char** _to_object, string _from_object)
            {
                _ip = Marshal.StringToHGlobalUni(_from_object);
                *_to_object = (char*)_ip.ToPointer();
            }

            ~auto_delete_unicode_char_array()
            {
                Dispose(false);
            }

            /// <summary>
            /// IntPtr.Zero is skipped, and _ip is reset after the free, so a second call frees
            /// nothing.
            /// </summary>
            private void freeString()
            {
                if (_ip != IntPtr.Zero) Marshal.FreeHGlobal(_ip);
                _ip = IntPtr.Zero;
            }

            /// <summary>
            /// Frees the string whether Dispose or the finalizer calls it.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                freeString();
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Holds context nodes and disposes them when it is disposed.
        /// </summary>
        internal class marshal_context : IDisposable
        {
            /// <summary>
            /// Every node added to this list is owned by the context and is freed when the context
            /// is disposed.
            /// </summary>
            internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

            public marshal_context()
            {
            }

            private void cleanUp()
            {
                foreach (object _object in _clean_up_list)
                {
                    // Entries that do not implement IDisposable are passed over without any
                    // action.
                    IDisposable disposable = _object as IDisposable;

                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }

            protected virtual void Dispose(bool disposing)
            {
                // Cleanup runs only on an explicit dispose. The nodes' own finalizers free their
                // memory otherwise.
                if (disposing)
                {
                    cleanUp();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
