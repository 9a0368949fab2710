#pragma warning disable 1591

namespace BelreRa
{

	/// <summary>
	/// The following constants are used to define the Feature Level for each activation tier.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifier("d1aadb18-2067-4b93-8a51-9d394b73de39", "BelreRa.enumFeatureLevel")]
	public enum enumFeatureLevel
	{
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
