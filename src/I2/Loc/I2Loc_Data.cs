using System;

namespace I2.Loc
{
	public interface ILocalizationParamsManager
	{
		string GetParameterValue( string Param );
	}

	public interface IResourceManager_Bundles
	{
		UnityEngine.Object LoadFromBundle( string path, Type assetType );
	}

	/// <summary>
	/// Each value is a separate bit, so the flags can be combined.
	/// </summary>
	public enum eLanguageDataFlags
	{
		/// <summary>
		/// Flags the language as Disabled, so that the information is still available but it won't be shown on the Editor or accesible to the LocalizationManager
		/// </summary>
		DISABLED = 0x0001, 

		/// <summary>
		/// This will force the LanguageData to remain in memory and prevent the LocalizationManager to unload the language
		/// </summary>
		KEEP_LOADED = 0x0002,

		/// <summary>
		/// This is used internaly by I2Localization, to mark LanguageData that has no information store inside the object
		/// </summary>
		NOT_LOADED = 0x0004,
	}

	public enum eSpreadsheetUpdateMode
	{
		None,
		Replace,
		Merge,
		AddNewTerms
	}

	/// <summary>
	/// Values are explicit and run from zero to five, so casting to int gives a stable number.
	/// </summary>
	public enum ePluralType : int
	{
		Zero	= 0,
		One 	= 1,
		Two		= 2,
		Few		= 3,
		Many	= 4,
		Plural	= 5
	}

	/// <summary>
	/// Translation Flags can be assigned to each LanguageSource so that a Translation Editor can use it
	/// </summary>
	public enum TranslationFlag : byte
	{
		/// <summary>
		/// Flags are distinct bits. Normal is 1, not 0, so it can be combined with AutoTranslated.
		/// </summary>
		Normal			= 0x01,

		/// <summary>
		/// Mark all translation terms that the Automatic Translator Editor is using so that it won't consider this new translation updated
		/// and will try to update it next time the language is opened via autot ranlsation
		/// </summary>
		AutoTranslated	= 0x02,
	};
}
