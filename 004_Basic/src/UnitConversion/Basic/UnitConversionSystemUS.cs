using System ;
using System.Collections.Generic ;

using CompressorData.Model ;
using CompressorData.Model.UnitConversion ;

namespace UnitConversion.Basic
{
	/// <summary>
	/// Provides unit conversions specific to the US Customary unit system.
	/// </summary>
	[ConversionSystem( "US", "Provides unit conversions specific to the US Customary unit system.", SystemId = (int)eSystemInfo.eUsSystem )]
	public class UnitConversionSystemUS : UnitConversionSystemGlobal
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UnitConversionSystemUS"/> class.
		/// </summary>
		public UnitConversionSystemUS()
		{
		}

		/// <summary>
		/// Links one converter to the parameters it serves and their code map in the US system.
		/// </summary>
		private sealed class UsConverterGroup
		{
			public Converter Converter ;
			public List<ParameterProperty> Parameters ;
			public ushort[] Map ;
		}

		/// <summary>
		/// Same as UsConverterGroup with an added Tag and a scale factor applied during conversion.
		/// </summary>
		private sealed class UsScaledConverterGroup
		{
			public Converter Converter ;
			public object Tag ;
			public List<ParameterProperty> Parameters ;
			public ushort[] Map ;
			public float Scale ;
		}
	}
}
