using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace FlashConfigTool {
internal class Program {
	// Path to the directory which holds all of the files required to run the build
	private const string BIN_DIRECTORY = "bin";
	// Pattern of file search used to locate the build's single .swf movie file (search to stop at first match)
	private const string FLASH_MOVIE_FILE_PATTERN = "*.swf";
	// Filename of the Flash Player required to run the build (do not include path)
	private const string FLASH_PLAYER_FILE_NAME = "flashplayer_32_sa.exe";
	// Filesystem path to the user's Flash configuration/cache directory (relative to where the AppData folder is)
	// This is where Adobe's Flash Player creates many different subdirectories to store various settings and cached
	// data. For our needs, we are actually interested in the '#Security' subdirectory, where Adobe will look for a .cfg
	// file containing the paths to regions of the filesystem in which a Flash .swf movie can internally call the
	// LocalConnection's .send() method without a Flash Policy allowing access.
	private const string USER_FLASH_SETTINGS_PATH = @"Macromedia\Flash Player\#Security\FlashPlayerTrust";
	// Filename of the Flash Player's internal settings file we will create to add paths to.
	// All files in the FlashPlayer#Security directory require specific names in order to be recongnized.
	// Be sure to use lowercase.
	private const string FLASH_SETTINGS_FILE_NAME = "icc.flashconfigtool.cfg";

	private static void Main(string[] args) {
		string application_executable_path = Application.ExecutablePath;  // we tell Adobe to grant access to the "bin" directory later, where the .swf movie file is
		string user_flash_settings_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), USER_FLASH_SETTINGS_PATH);
		string flash_player_filepath = Path.Combine(BIN_DIRECTORY, FLASH_PLAYER_FILE_NAME);

		try {
			// BIN_DIRECTORY is relative: resolve it beside the executable, wherever the launcher was started from
			Directory.SetCurrentDirectory(Path.GetDirectoryName(application_executable_path));
			if (Directory.Exists(BIN_DIRECTORY)) {
				string[] flash_movie_filepaths = Directory.GetFiles(BIN_DIRECTORY, FLASH_MOVIE_FILE_PATTERN);
				if (flash_movie_filepaths != null && flash_movie_filepaths.Length > 0 && File.Exists(flash_player_filepath)) {
					// GetFiles order is not guaranteed, so with several .swf files the one
					// launched may vary.
					string flash_movie_filepath = flash_movie_filepaths[0];  // Assume only one match, or take the first one regardless
					// The trust file must exist before the player starts, since the movie's local
					// communication is only allowed once its folder is listed.
					if (!Directory.Exists(user_flash_settings_path))
						Directory.CreateDirectory(user_flash_settings_path);
					// CreateText overwrites any existing file, so the trust file always holds
					// exactly one path, the latest run's.
					using (StreamWriter sw = File.CreateText(Path.Combine(user_flash_settings_path, FLASH_SETTINGS_FILE_NAME)))
						sw.WriteLine(Path.Combine(Path.GetDirectoryName(application_executable_path), BIN_DIRECTORY));
					// Quoted, so a movie name with spaces reaches the player as one argument
					Process.Start(flash_player_filepath, "\"" + flash_movie_filepath + "\"");
				} else {
					MessageBox.Show("Required files not found!\n\nPlease unzip the application before attempting to run.", Path.GetFileNameWithoutExtension(application_executable_path), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			} else {
				MessageBox.Show("Bin directory not found!\n\nPlease unzip the application before attempting to run.", Path.GetFileNameWithoutExtension(application_executable_path), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		} catch (Exception e) {
			MessageBox.Show("A fatal error has occurred!\n\n" + e.Message, Path.GetFileNameWithoutExtension(application_executable_path), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}
}
}
