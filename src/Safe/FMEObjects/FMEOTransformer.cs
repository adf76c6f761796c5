using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
    /// <summary>
    /// Implementation of IFMEOTransformer.
    /// </summary>
    internal sealed partial class FMEOTransformer : IFMEOTransformer
    {
        /// <summary>
        /// Session wrapper used for calls on the native transformer.
        /// </summary>
        private FMEOSession dotNetSession_;
        private unsafe fme.v1_1.ITransformer* fmeTransformer_;
        private string lastErrMsg_;

        /// <param name="session">The session wrapper object.</param>
        /// <param name="fmeTransformer">The native fme transformer.</param>
        internal unsafe FMEOTransformer(FMEOSession session, fme.v1_1.ITransformer* fmeTransformer)
        {
            dotNetSession_ = session;
            fmeTransformer_ = fmeTransformer;
            // Starts as an empty string, so LastErrorMsg never returns null before the first
            // error.
            lastErrMsg_ = "";
        }
        internal unsafe fme.v1_1.ITransformer* NativeFMETransformer
        {
            get
            {
                return fmeTransformer_;
            }
        }

        /// <summary>
        /// Only an explicit dispose releases the native transformer. A call with false does nothing
        /// here.
        /// </summary>
        protected void Dispose(bool disposing) {
            if (disposing) {
                this.dispose();
            }
        }

        public void Dispose() {
            Dispose(true /* Is explicitly disposing */);
            System.GC.SuppressFinalize(this);
            // KeepAlive keeps the wrapper reachable until the native release above has finished.
            System.GC.KeepAlive(this);
        }

        public string LastErrorMsg {
            get {
                return lastErrMsg_;
            }
        }

        /// <summary>
        /// Always returns false and never reads either argument.
        /// </summary>
        public bool EditPrompt(IntPtr parentWnd, System.Collections.Specialized.StringCollection directives) {
            return false;
        }
    }

    internal sealed unsafe partial class FMEOTransformer
    {
        public string Name { get { throw new NotImplementedException(); } }
        public int Version { get { throw new NotImplementedException(); } }
        public string Identifier { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public StringCollection InputGroups { get { throw new NotImplementedException(); } }
        public StringCollection OutputGroups { get { throw new NotImplementedException(); } }
        public bool SetInputFeatureTypeNames(string inputGroup, StringCollection featureTypeNames) { throw new NotImplementedException(); }
        public bool SetInputFeatureTypeName(string inputGroup, string featureTypeName) { throw new NotImplementedException(); }
        public bool SetInputAttributeNames(string inputGroup, StringCollection attribNames) { throw new NotImplementedException(); }
        public bool SetInputSchemas(string inputGroup, IFMEOFeatureVector schemas) { throw new NotImplementedException(); }
        public bool SetInputSchema(string inputGroup, IFMEOFeature schema) { throw new NotImplementedException(); }
        public bool SetOutputFeatureTypeName(string outputGroup, string featureTypeName) { throw new NotImplementedException(); }
        public bool GetOutputAttributeNames(string outputGroup, StringCollection attribNames) { throw new NotImplementedException(); }
        public bool GetOutputSchema(string outputGroup, IFMEOFeature schema) { throw new NotImplementedException(); }
        public bool IsValid() { throw new NotImplementedException(); }
        public IFMEOPipeline CreatePipeline(StringCollection directives) { throw new NotImplementedException(); }
        public string Serialize(StringCollection directives) { throw new NotImplementedException(); }
        public bool GetProperty(string propertyCategory, string name, StringCollection values) { throw new NotImplementedException(); }
        public bool GetProperty(string propertyCategory, StringCollection values) { throw new NotImplementedException(); }

        private void dispose()
        {
            Native.Destroy(fmeTransformer_);
            fmeTransformer_ = null;
        }
    }
}
