#region Using directives

using System.Collections.Generic;
using System.Collections.ObjectModel;
using RALVORA.Driver.Hardware.Socket;

#endregion

namespace RALVORA.Driver.Hardware.Helper
{
	/// <summary>
	/// Collects writes for a single WriteParameters batch. Every entry targets the method (Method
	/// 5) on channel 0.
	/// </summary>
	internal class ParametersToWrite
	{
		#region Declarations

		/// <summary>
		/// The parameters added
		/// </summary>
		private List<ParameterToWrite> m_Parameters;

		#endregion

		/// <summary>
		/// Initializes a new instance of the ParametersToWrite class.
		/// </summary>
		public ParametersToWrite()
		{
			m_Parameters = new List<ParameterToWrite>();
		}

		/// <summary>
		/// Add a double parameter for setting
		/// </summary>
		/// <param name="identifier">The identifier of the parameter</param>
		/// <param name="value">The value of the parameter</param>
		/// <param name="step">The step of the parameter</param>
		public void Add(int identifier, double value, int step)
		{
			// A double is stored in the real slot with the natural slot set to 0; ints do the
			// reverse, and bools become natural values.
			m_Parameters.Add(new ParameterToWrite() { Channel = 0, Method = 5, ParameterID = (uint)identifier, Step = (uint)step, NaturalValue = 0, RealValue = value });
		}

		/// <summary>
		/// Add a int parameter for setting
		/// </summary>
		/// <param name="identifier">The identifier of the parameter</param>
		/// <param name="value">The value of the parameter</param>
		/// <param name="step">The step of the parameter</param>
		public void Add(int identifier, int value, int step)
		{
			m_Parameters.Add(new ParameterToWrite() { Channel = 0, Method = 5, ParameterID = (uint)identifier, Step = (uint)step, NaturalValue = value, RealValue = 0 });
		}

		/// <summary>
		/// Add a bool parameter for setting
		/// </summary>
		/// <param name="identifier">The identifier of the parameter</param>
		/// <param name="value">The value of the parameter</param>
		/// <param name="step">The step of the parameter</param>
		public void Add(int identifier, bool value, int step)
		{
			m_Parameters.Add(new ParameterToWrite() { Channel = 0, Method = 5, ParameterID = (uint)identifier, Step = (uint)step, NaturalValue = ProtocolValueConverter.ConvertBooleanToValue(value), RealValue = 0 });
		}

		/// <summary>
		/// Gets the collection of parameters added
		/// </summary>
		public ReadOnlyCollection<ParameterToWrite> Parameters
		{
			// Returns a read-only wrapper over the live list, so a later Clear or Add shows
			// through any wrapper already handed out.
			get { return m_Parameters.AsReadOnly(); }
		}

		/// <summary>
		/// Clear the parameters
		/// </summary>
		public void Clear()
		{
			m_Parameters.Clear();
		}
	}
}
