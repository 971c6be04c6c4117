/*
 * Holds the app's version text and derives a numeric build code from it, plus a display string
 * that appends the environment label.
 */
using System;

public class VersionNumber
{
	public static string Number = "1.5.21";
	public static string ENV = "";

	public static int BundleVersionCode {
		get {
			string [] numberTokens = Number.Split('.');
			int MAJOR_VERSION    = Convert.ToInt32(numberTokens[0]);
			int MINOR_VERSION    = Convert.ToInt32(numberTokens[1]);
			int BUGFIXES_VERSION = Convert.ToInt32(numberTokens[2]);
			
			// Each part gets two decimal digits below the major version, so "1.5.21" gives 1*10000
			// + 5*100 + 21 = 10521; codes stay distinct only while minor and bugfix stay below
			// 100.
			int versionCode  = MAJOR_VERSION * 10000;
			    versionCode += MINOR_VERSION * 100;
			    versionCode += BUGFIXES_VERSION;
			return versionCode;
		}
	}

	public static string getVersion(){
		string versionString = "v" + Number;
		versionString += " " + ENV;
		return versionString;
	}
}
