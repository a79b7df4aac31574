/*
 * Registers the app's components with SEApplication in a fixed order and exposes typed static
 * shortcuts to them.
 */
using UnityEngine;

public class ACApplication : SEApplication
{
	public static void Init()
	{
        try
        {
            SEApplication.AddAppComponent<SEAppVersion>();
            SEApplication.AddAppComponent<SEConfig>();
            SEApplication.AddAppComponent<SEResolution2D>();
            SEApplication.AddAppComponent<SETouchFocus>();
            SEApplication.AddAppComponent<SEAppDataController>();
            SEApplication.AddAppComponent<SELocale>();
            SEApplication.AddAppComponent<SETextLocalization>();
            SEApplication.AddAppComponent<ACAppSceneDirector>();

            // Must run after SEAppDataController and SELocale are registered, because it reads the
            // saved language from app data and applies it as the locale.
            SEApplication.GetAppComponent<SELocale>().ApplicationLocale = AppData.Settings.Language;
        }
        catch (SEAppInitException e)
        {
            Debug.Log(e.Message);
        }
	}

	public static ACAppData AppData
	{
		get
		{
			// The cast uses as, so app data of another type yields null instead of throwing.
			return SEApplication.GetAppComponent<SEAppDataController>().AppData as ACAppData;
		}
	}

	public static SEAppVersion AppVersion
	{
		get
		{
			return SEApplication.GetAppComponent<SEAppVersion>();
		}
	}

	public static SELocale Locale
	{
		get
		{
			return SEApplication.GetAppComponent<SELocale>();
		}
	}

	public static SEResolution2D Resolution2D
	{
		get
		{
			return SEApplication.GetAppComponent<SEResolution2D>();
		}
	}

	public static SEConfig Config
	{
		get
		{
			return SEApplication.GetAppComponent<SEConfig>();
		}
	}

	public static ACAppSceneDirector AppSceneDirector
	{
		get
		{
			return SEApplication.GetAppComponent<ACAppSceneDirector>();
		}
	}
}
