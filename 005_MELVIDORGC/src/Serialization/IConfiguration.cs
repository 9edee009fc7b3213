namespace MELVIDOR.GC.Serialization
{
	/// <summary>
	/// DriverNodeType: type of the driver node.
	/// </summary>
	public interface IConfiguration<TDriverNodeType>
	{
		/// <summary>
		/// The driver node type is chosen by each implementation.
		/// </summary>
		TDriverNodeType Driver { get; set; }
	} // end interface IConfiguration
} // end namespace Serialization
