#pragma warning disable 1591

namespace BelreRa
{

	/// <summary>
	/// The following constants are used to define the Feature Level for each activation tier.
	/// </summary>
	public enum enumFeatureLevel
	{
		fl_Unknown = -1,
		FEATURE_LEVEL_DEMO = 0,
		FEATURE_LEVEL_BASIC = 10,
		FEATURE_LEVEL_BASIC_PLUS = 20,
		FEATURE_LEVEL_STANDARD = 30,
		FEATURE_LEVEL_ADVANCED = 40,
		FEATURE_LEVEL_PRO = 50,
		/// <summary>
		/// MAX shares 50 with PRO, so converting 50 to a name may give either.
		/// </summary>
		FEATURE_LEVEL_MAX = 50,
	}
}

#pragma warning restore 1591
