/*
 * Wraps a native transformer. Name, version and identifier come straight from it, input and output
 * groups are copied into new StringCollections, and the set and get methods for feature types,
 * attributes and schemas pass through to it. Failures here do not throw: Check stores the native
 * error message in lastErrMsg_, which LastErrorMsg exposes, and returns the flag. CreatePipeline
 * is the exception. It builds a pipeline through the session, lets the native transformer fill it,
 * and throws after disposing it if that fails.
 */
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
    /// <summary>
    /// Implementation of IFMEOTransformer.
    /// </summary>
    internal sealed partial class FMEOTransformer : IFMEOTransformer
    {
        private FMEOSession dotNetSession_;
        private unsafe fme.v1_1.ITransformer* fmeTransformer_;
        /// <summary>
        /// Starts empty and is overwritten only by a failed Check, so after a later success it
        /// still holds the earlier failure's message.
        /// </summary>
        private string lastErrMsg_;

        /// <param name="session">The session wrapper object.</param>
        /// <param name="fmeTransformer">The native fme transformer.</param>
        internal unsafe FMEOTransformer(FMEOSession session, fme.v1_1.ITransformer* fmeTransformer)
        {
            dotNetSession_ = session;
            fmeTransformer_ = fmeTransformer;
            lastErrMsg_ = "";
        }
        internal unsafe fme.v1_1.ITransformer* NativeFMETransformer
        {
            get
            {
                return fmeTransformer_;
            }
        }

        protected void Dispose(bool disposing) {
            if (disposing) {
                this.dispose();
            }
        }

        public void Dispose() {
            Dispose(true /* Is explicitly disposing */);
            System.GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }

        public string LastErrorMsg {
            get {
                return lastErrMsg_;
            }
        }

        public bool EditPrompt(IntPtr parentWnd, System.Collections.Specialized.StringCollection directives) {
            return false;
        }
    }

    internal sealed unsafe partial class FMEOTransformer
    {
        /// <summary>
        /// A failed call keeps the native message for LastErrorMsg.
        /// </summary>
        private bool Check(bool succeeded)
        {
            if (!succeeded)
            {
                // NativeError is called only for its FmeErrorMessage. The object it returns is not
                // thrown here.
                lastErrMsg_ = dotNetSession_.NativeError().FmeErrorMessage;
            }
            return succeeded;
        }

        public string Name
        {
            get
            {
                return fmeTransformer_->name();
            }
        }

        public int Version
        {
            get
            {
                return fmeTransformer_->version();
            }
        }

        public string Identifier
        {
            get
            {
                return fmeTransformer_->identifier();
            }
            set
            {
                fmeTransformer_->setIdentifier(value);
            }
        }

        public StringCollection InputGroups
        {
            get
            {
                // Each read builds a new collection for the native call to fill, so every access
                // goes to the native transformer again.
                StringCollection groups = new StringCollection();
                fmeTransformer_->inputGroups(groups);
                return groups;
            }
        }

        public StringCollection OutputGroups
        {
            get
            {
                StringCollection groups = new StringCollection();
                fmeTransformer_->outputGroups(groups);
                return groups;
            }
        }

        public bool SetInputFeatureTypeNames(string inputGroup, StringCollection featureTypeNames)
        {
            return Check(fmeTransformer_->setInputFeatureTypeNames(inputGroup, featureTypeNames));
        }

        public bool SetInputFeatureTypeName(string inputGroup, string featureTypeName)
        {
            // A single name is sent as a one-item collection, so it takes the same native call and
            // the same Check as the plural method.
            return SetInputFeatureTypeNames(inputGroup, new StringCollection { featureTypeName });
        }

        public bool SetInputAttributeNames(string inputGroup, StringCollection attribNames)
        {
            return Check(fmeTransformer_->setInputAttributeNames(inputGroup, attribNames));
        }

        public bool SetInputSchemas(string inputGroup, IFMEOFeatureVector schemas)
        {
            if (schemas == null)
            {
                // Null is rejected before the cast below. A non-null vector that is not an
                // FMEOFeatureVector would fail that cast with InvalidCastException.
                throw new FMEOException(0, "SetInputSchemas()");
            }
            return Check(fmeTransformer_->setInputSchemas(inputGroup,
                                                          ((FMEOFeatureVector)schemas).NativeFMEFeatureVector));
        }

        public bool SetInputSchema(string inputGroup, IFMEOFeature schema)
        {
            // NativeFeature gets the feature's native pointer and is given the method name to use
            // in its errors.
            return Check(fmeTransformer_->setInputSchema(inputGroup,
                                                         FMEOGeometryBase.NativeFeature(schema, "SetInputSchema")));
        }

        public bool SetOutputFeatureTypeName(string outputGroup, string featureTypeName)
        {
            return Check(fmeTransformer_->setOutputFeatureTypeName(outputGroup, featureTypeName));
        }

        public bool GetOutputAttributeNames(string outputGroup, StringCollection attribNames)
        {
            // The native call fills attribNames. On failure the method returns false and
            // lastErrMsg_ holds the message.
            return Check(fmeTransformer_->getOutputAttributeNames(outputGroup, attribNames));
        }

        public bool GetOutputSchema(string outputGroup, IFMEOFeature schema)
        {
            return Check(fmeTransformer_->getOutputSchema(outputGroup,
                                                          FMEOGeometryBase.NativeFeature(schema, "GetOutputSchema")));
        }

        public bool IsValid()
        {
            return fmeTransformer_->isValid();
        }

        public IFMEOPipeline CreatePipeline(StringCollection directives)
        {
            // The pipeline is created first, with this transformer's Identifier and the
            // directives, so that the native call has an object to fill.
            FMEOPipeline pipeline = (FMEOPipeline)dotNetSession_.CreatePipeline(Identifier, directives);
            if (!Check(fmeTransformer_->createPipeline(pipeline.NativeFMEPipeline)))
            {
                // On failure the pipeline is disposed before the throw, so the caller never
                // receives it. The exception carries the message Check just stored.
                pipeline.Dispose();
                throw new FMEOException(lastErrMsg_);
            }
            return pipeline;
        }

        public string Serialize(StringCollection directives)
        {
            return fmeTransformer_->serialize(directives);
        }

        public bool GetProperty(string propertyCategory, string name, StringCollection values)
        {
            return Check(fmeTransformer_->getProperty(propertyCategory, name, values));
        }

        public bool GetProperty(string propertyCategory, StringCollection values)
        {
            // Same as the three-argument overload, with null passed as the name.
            return Check(fmeTransformer_->getProperty(propertyCategory, null, values));
        }

        private void dispose()
        {
            // Destroyed unconditionally; this wrapper has no ownership flag.
            Native.Destroy(fmeTransformer_);
            fmeTransformer_ = null;
        }
    }
}
