namespace Safe.FMEObjects
{
    /// <summary>
    /// Geometry that holds no coordinates; it keeps only what every geometry has (name,
    /// attributes).
    /// </summary>
    public interface IFMEONull : IFMEOGeometry
	{
	}
}
