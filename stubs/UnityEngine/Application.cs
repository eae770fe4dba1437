// Stand-in for Unity: Application, QualitySettings, Screen, Debug and their enums.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get; internal set; } = Path.Combine(Directory.GetCurrentDirectory(), "playerdata");
		public static string streamingAssetsPath { get; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		/// <summary>
		/// The platform is always Android here, whatever machine runs the code.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int targetFrameRate { get; set; } = -1;

		public static void OpenURL(string url) { Console.Out.WriteLine("[url] " + url); }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 720 by 1280 here, not read from a display.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message ?? "Null"); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
	}

	public enum RuntimePlatform
	{
		Android = 11
	}

	public enum SystemLanguage
	{
		Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41
	}
}
