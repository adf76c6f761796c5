namespace Safe.FMEObjects.Constants.Transformer
{
    /// <summary>
    /// Automatic transformer property that apply to an individual transformer only
    /// They are not applied recursively to a companion geometry link hierarchy.
    /// </summary>
    public class TransformerProperties
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private TransformerProperties() { }
    }

    /// <summary>
    /// This class lists constants related to the Serializable directives and PipelineChainingStrategy
    /// that are passed to the <see cref="IFMEOTransformer.CreatePipeline"/> method
    /// </summary>
    public class CreatePipelineDirectives
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private CreatePipelineDirectives() { }
    }
}
