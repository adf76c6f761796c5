/*
 * Declares a triangle fan surface: its points as 3D coordinates or a line copy, a face copy per
 * index, default and named measures, and point appending.
 */
namespace Safe.FMEObjects
{
    public interface IFMEOTriangleFan : IFMEOSimpleSurface
    {
        FMEOCoord3D[] PointsXYZ { get; }

        IFMEOLine PointsAsLineCopy { get; }

        /// <summary>
        /// Point, face and measure accessors take a uint index, and NumPoints returns a uint.
        /// </summary>
        FMEOCoord3D GetPointAtXYZ(uint index);

        IFMEOFace GetAsFaceCopyAt(uint index);

        double[] GetDefaultMeasureValues();

        /// <summary>
        /// Default measures take no name; the named variants below take the measure name first.
        /// </summary>
        void SetDefaultMeasure(double[] measureValues);

        double GetDefaultMeasureValueAt(uint index);

        void SetDefaultMeasureAt(uint index, double value);

        double[] GetNamedMeasureValues(string measurename);

        void SetNamedMeasure(string measureName, double[] measureValues);

        double GetNamedMeasureValueAt(string measureName, uint index);

        void SetNamedMeasureAt(string measureName, uint index, double value);

        uint NumPoints();


        void AppendPointXYZ(double x, double y, double z);

        /// <summary>
        /// numPoints is passed next to three separate coordinate arrays; for example, 2 with x {0,
        /// 1}, y {0, 0}, z {5, 5} describes points (0,0,5) and (1,0,5).
        /// </summary>
        void AppendPointsXYZ(int numPoints, double[] x, double[] y, double[] z);
    }
}
