using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    /// <summary>
    /// Defines an FME measured segment in 3D space using the Clothoid Method.
    /// Normally used in a path IFMEOPath transportation routes, but can be used independently.
    /// </summary>
    public interface IFMEOClothoid : IFMEOSegment
    {
        double EndCurvature { get; set; }
        double LocalLength { get; set; }
        double LocalEndZ { get; set; }
        FMEOCoord2D LocalStartCoordXY { get; set; }
        FMEOCoord3D LocalStartCoordXYZ { get; set; }
        double StartDirection { get; set; }
        double StartCurvature { get; set; }
        double[,] TransformationMatrix { get; set; }
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasTransformationMatrix();
        void RemoveTransformationMatrix();
        
        /// <summary>
        /// Unlike IFMEOArc, values come back through ref parameters, so no unsafe context is
        /// needed. C# requires both variables to be definitely assigned before the call, for
        /// example initialised to 0.0.
        /// </summary>
        void GetNamedMeasureValues(string measureName, ref double startPointValue, ref double endPointValue);
        void SetNamedMeasure(string measureName, double startPointValue, double endPointValue);
    }
}
