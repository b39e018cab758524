// Stand-in for Adobe's standalone Flash Player (flashplayer_32_sa.exe), a host program that can't be had here.
// It plays nothing: it names the movie and tells whether the movie's folder is listed in a FlashPlayerTrust .cfg
// file, which is what the real player checks before a local movie may use LocalConnection.
using System;
using System.IO;
using System.Linq;

namespace FlashConfigTool {
internal class FlashPlayerStub {
	// Same trust folder the launcher writes to (relative to where the AppData folder is)
	private const string USER_FLASH_SETTINGS_PATH = @"Macromedia\Flash Player\#Security\FlashPlayerTrust";

	private static void Main(string[] args) {
		string flash_movie_filepath = Path.GetFullPath(args[0]);
		string trust_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), USER_FLASH_SETTINGS_PATH);
		bool trusted = Directory.Exists(trust_path) && Directory.GetFiles(trust_path, "*.cfg")
			.SelectMany(File.ReadAllLines).Contains(Path.GetDirectoryName(flash_movie_filepath));
		Console.WriteLine("Playing " + flash_movie_filepath + ", folder trusted: " + trusted);
	}
}
}
