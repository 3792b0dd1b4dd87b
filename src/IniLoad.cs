/*
 * Holds the application's connection and key settings in static fields shared across the program.
 * Init reads them all from the "Config" section of Config.ini beside the executable, and must run
 * before any field is used, or the fields keep their defaults. The opened file stays in iniFile.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DemoApp
{
	public class IniLoad
	{
		public static string server = "";

		public static string port = "";

		public static string userid = "";

		public static string password = "";

		public static string remoteUserName = "";

		public static string topic = "";

		public static string appkey = "";

		public static string securekey = "";

		public static Comm.Utils.IniFile iniFile = null;

		public static string banlanceServer = "";

		public static int banlancePort = 0;

		public static bool readOnly = false;

		public static string iniPath = Path.Combine(Application.StartupPath, "Config.ini");

		public static void Init()
		{
			IniLoad.iniFile = new Comm.Utils.IniFile(IniLoad.iniPath);
			// Any text other than exactly "0" turns read-only mode on.
			IniLoad.readOnly = IniLoad.iniFile.Read("Config", "readOnly") != "0";
			IniLoad.appkey = IniLoad.iniFile.Read("Config", "appkey");
			IniLoad.securekey = IniLoad.iniFile.Read("Config", "securekey");
			IniLoad.userid = IniLoad.iniFile.Read("Config", "userid");
			IniLoad.password = IniLoad.iniFile.Read("Config", "password");
			IniLoad.topic = IniLoad.iniFile.Read("Config", "topic");
			IniLoad.server = IniLoad.iniFile.Read("Config", "server");
			IniLoad.port = IniLoad.iniFile.Read("Config", "port");
			IniLoad.remoteUserName = IniLoad.iniFile.Read("Config", "remoteUserName");
			IniLoad.banlanceServer = IniLoad.iniFile.Read("Config", "lbserver");
			// Non-numeric text throws FormatException here, after every earlier field has already
			// been assigned.
			IniLoad.banlancePort = Convert.ToInt32(IniLoad.iniFile.Read("Config", "lbport"));
		}
	}
}
