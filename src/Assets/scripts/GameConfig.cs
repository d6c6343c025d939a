/*
 * Reads and writes config.ini in the save directory as lines of a key and a value separated by
 * single spaces. Load starts from defaults and lets each recognised line overwrite one setting; a
 * missing file or any exception returns whatever was set so far. Null settings mean unset, and
 * Save leaves them out. Save rebuilds the whole file from the current fields, joined by CRLF, and
 * logs instead of throwing on failure.
 */
using System;
using System.IO;
using UnityEngine;

public class GameConfig
{
	public string buildVersion = "1.0.0.0";
	public bool? hardwareCursor;
    public int? gameWidth;
    public int? gameHeight;
    public bool? fullscreen;

    public static GameConfig Load()
    {
        GameConfig config = new GameConfig();

        try
        {
            string configPath = SaveGameManager.GetSaveDirectory() + "config.ini"; 

            if (File.Exists(configPath))
            {
                using (FileStream stream = File.Open(configPath, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            ParseConfigLine(line, config);
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
        }

        return config;
    }

	public void Save()
	{
		try
		{
			string contents = "version " + buildVersion;
			if (hardwareCursor.HasValue)
			{
				// A bool prints as True or False, which TryParseBool accepts on the next Load.
				contents += "\r\nhardwarecursor " + hardwareCursor.Value;
			}
			// Resolution is written only when both sizes are set and at least 800 by 600, the same
			// rule Load applies.
			if (gameWidth.HasValue && gameHeight.HasValue)
			{
				if (IsValidResolution(gameWidth.Value, gameHeight.Value))
				{
					contents += "\r\nresolution " + gameWidth.Value + " " + gameHeight.Value;
				}
			}
			if (fullscreen.HasValue)
			{
				contents += "\r\nfullscreen " + fullscreen.Value;
			}
			
			string configPath = SaveGameManager.GetSaveDirectory() + "config.ini";
			
			// FileMode.Create truncates any existing file, so anything not rebuilt above is
			// dropped.
			using (FileStream stream = File.Open(configPath, FileMode.Create, FileAccess.Write))
			{
				using (StreamWriter writer = new StreamWriter(stream))
				{
					writer.Write(contents);
				}
			}
		}
		catch (Exception e)
		{
			Debug.LogError("Failed to save config.ini: " + e.Message);
		}
	}
	
	/// <summary>
	/// Accepts true or false in any case, or any integer where nonzero means true; for example, 0
	/// gives false and 2 gives true.
	/// </summary>
	private static bool TryParseBool(string value, out bool result)
	{
		if (bool.TryParse(value, out result))
		{
			return true;
		}
		int numValue;
		if (int.TryParse(value, out numValue))
		{
			result = numValue != 0;
			return true;
		}
		return false;
	}
	
	private static bool IsValidResolution(int width, int height)
	{
		//allow at least 800x600
		return width >= 800 && height >= 600;
	}
	
	private static void ParseConfigLine(string line, GameConfig config)
    {
        // Keys are lowercased before matching, and unknown keys are ignored. Splitting on each
        // space turns a doubled space into an empty token, so resolution followed by two spaces
        // fails to parse and is skipped.
        string[] split = line.Split(' ');
        if (split.Length < 2)
        {
            //invalid property
            return;
        }

        split[0] = split[0].ToLower();
        switch (split[0])
        {
            case "version":
				config.buildVersion = split[1];
                break;
			case "hardwarecursor":
				bool bool_hardwareCursor;
				if (TryParseBool(split[1], out bool_hardwareCursor))
				{
					config.hardwareCursor = bool_hardwareCursor;
				}
				break;
            case "resolution":
                if (split.Length >= 3)
                {
                    int width;
                    int height;
                    if (int.TryParse(split[1], out width) && int.TryParse(split[2], out height) && IsValidResolution(width, height))
                    {
                        config.gameWidth = width;
                        config.gameHeight = height;
                    }
                }
                break;
            case "fullscreen":
				bool boolValue_fullscreen;
				if (TryParseBool(split[1], out boolValue_fullscreen))
                {
                    config.fullscreen = boolValue_fullscreen;
                }
                break;
        }
    }
}
