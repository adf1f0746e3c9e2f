/*
 * Holds app-wide static settings: version numbers and names, build and service identifiers, and a
 * fixed list of four in-app purchase packs. Other code reads all of them directly through the
 * Config class.
 */
using System.Collections.Generic;
using UnityEngine;

public class Config {
	public static int versionCode = 30;
	public static string versionName = "Version:1.3";
	public static int settingVersionCode = 30;
	public static string settingVersionName = "1.3";
    public static string settingProductName = "Bounce";
    public const string settingKeyStore = "com_classic_bounce_KeyStore";
    public const string settingLogo = "icon";
    
    /// <summary>
    /// Initialising from the const package_name works even though it is declared further down,
    /// because consts are compile-time values rather than runtime initialisers.
    /// </summary>
    public static string settingAliasName = package_name;
	public const string package_name = "com.classic.bounce";
	public static string default_cp = "default_renbedor";
	public static  string pushNotifiactionID = "YOUR_PUSH_NOTIFICATION_APP_ID";
	public static string googleProjectID = "YOUR_GOOGLE_PROJECT_ID";

	public static string inappAndroidKeyHash = "YOUR_ANDROID_LICENSE_PUBLIC_KEY";
	public static string keyaliasPass = package_name;
	public static string keystorePass =  package_name;

	public static string FB_APPLINK_URI = "https://fb.me/YOUR_APP_LINK_ID";
	public static string FB_APPLINK_PICTURE_URI = "http://share.example/joker2x_bomb/share_facebook.png";
	public static string MORE_GAME_URI = "http://moregames.example:8080/catalog/apps/search/findByType";

    public static string AdmobId = "ca-app-pub-YOUR_ADMOB_PUBLISHER_ID/YOUR_AD_UNIT_ID";
    public static string Google_Analystic_Android = "UA-YOUR_TRACKING_ID-1";
	public static string Google_Analystic_IOS = "UA-YOUR_TRACKING_ID-2";
	public static string Google_Analystic_Other = "UA-YOUR_TRACKING_ID-1";

    /// <summary>
    /// Built once when Config's statics are first initialised. It is a mutable static list, so any
    /// change made at runtime is seen by every reader.
    /// </summary>
    public static List<Inapp> listInapp = new List<Inapp>(new Inapp[] {
      new Inapp("com.classic.bounce.gold1", "$0.99", 300, "Gold Pack 1", "300 gold", 0),

      new Inapp("com.classic.bounce.gold2", "$3.99", 1500, "Gold Pack 2", "1500 gold", 0),

      new Inapp("com.classic.bounce.gold3", "$8.99", 3800, "Gold Pack 3", "3800 gold", 0),

      new Inapp("com.classic.bounce.gold4", "$19.99", 9900, "Gold Pack 4", "9900 gold", 0)

      });
}
