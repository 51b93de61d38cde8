using System ;
using System.Collections.Generic ;

using CompressorData.Model ;
using CompressorData.Model.UnitConversion ;

namespace UnitConversion.Basic
{
	/// <summary>
	/// Provides unit conversions specific to the SI unit system.
	/// </summary>
	[ConversionSystem( "Metric", "Provides unit conversions specific to the SI unit system.", SystemId = (int)eSystemInfo.eMetricSystem )]
	public class UnitConversionSystemMetric : UnitConversionSystemGlobal
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UnitConversionSystemMetric"/> class.
		/// </summary>
		public UnitConversionSystemMetric()
		{
		}

		/// <summary>
		/// Links one converter to the parameters it serves and their code map in the metric system.
		/// </summary>
		private sealed class MetricConverterGroup
		{
			public Converter Converter ;
			public List<ParameterProperty> Parameters ;
			public ushort[] Map ;
		}

		/// <summary>
		/// Same as MetricConverterGroup with an added Tag and a scale factor applied during
		/// conversion.
		/// </summary>
		private sealed class MetricScaledConverterGroup
		{
			public Converter Converter ;
			public object Tag ;
			public List<ParameterProperty> Parameters ;
			public ushort[] Map ;
			public float Scale ;
		}
	}
}
