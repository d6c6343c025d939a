using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Linq;

/// <summary>
/// Stores each profile as a BinaryFormatter .sav file in a per-user ApplicationData folder. It
/// caches up to 10 readable saves in SavedGameContextList.
/// </summary>
public class SaveGameManager
{
    private GameConfig m_config;
    #region Default Context

    /// <summary>
    /// Returns the user's default savegame context. This will be the save game that was most recently updated
    /// </summary>
    /// <returns></returns>
    public SaveGameManager.SavedGameContext GetDefaultContext()
    {
        return GetMostRecentSaveContext();
    }

    #endregion



    public SaveGameManager()
    {
        // The directory must exist before the saved contexts are scanned.
        PrepareSavedGameDirectory();
        InitializeSavedGameContexts();

        m_config = GameConfig.Load();
    }

	#region Saving and Loading

    #region State Writing

    /// <summary>
    /// Serializes a given GameState object and writes it to file.
    /// </summary>
    /// <param name="o">GameState to be saved.</param>
    public void WriteState(GameState o)
    {
        // This default path is used only for a profile that is not listed yet; a listed profile
        // keeps writing to its existing file.
        string path = m_saveDirectory + o.ProfileName + ".sav";
        for (int i = 0; i < SavedGameContextList.Count; ++i)
        {
            if (SavedGameContextList[i].ProfileName.Equals(o.ProfileName))
            {
                path = SavedGameContextList[i].Filename;
                break;
            }
        }
        
        try
        {
            // FileMode.Create truncates an existing file, so a save always replaces the whole
            // file.
            Stream stream = File.Open(path, FileMode.Create);
            BinaryFormatter bformatter = new BinaryFormatter();
            bformatter.Serialize(stream, o);
            stream.Close();
        }
        catch (Exception ex)
        {
            Debug.LogError("SaveGameManager.WriteState(): Failed to serialize object to " + path + " (Reason: " + ex.ToString() + ")");
        }
        finally
        {
            // Always recache the state info
            InitializeSavedGameContexts();
        }
    }

    #endregion State Writing

    #region State Reading

    /// <summary>
    /// Deserializes a GameState object from file.
    /// </summary>
    /// <param name="filename">Filename to read GameState from.</param>
    /// <returns>The saved GameState at filename. On failure, this method returns null.</returns>
    public GameState ReadState(string filename)
    {
        try
        {
            using (Stream input = File.Open(filename, FileMode.Open, FileAccess.Read))
            {
                BinaryFormatter bformatter = new BinaryFormatter();
                // The binder maps every type to the executing assembly, so saves that recorded a
                // different assembly version still resolve.
                bformatter.Binder = new VersionDeserializationBinder();
                
                GameState state = (GameState)bformatter.Deserialize(input);
                input.Close();

                return state;
            }
        }
        catch(Exception ex)
        {
            // Any read or format error is logged and ends in null, so callers must check for null.
            Debug.LogError("SaveGameManager.ReadState(): Failed to serialize object from " + filename + " (Reason: " + ex.ToString() + ")");
        }

        // Something went wrong, return NULL
        return null;
    }

    #endregion State Reading

    #endregion Saving and Loading

    public class SavedGameContext
    {
        public string Filename = string.Empty;
        public string ProfileName = string.Empty;
        public int Difficulty = -1;
        public SavedGameContext(string filename, string profileName)
        {
            Filename = filename;
            ProfileName = profileName;
        }
    }

    /// <summary>
    /// Returns the most recent save state context.
    /// </summary>
    /// <returns>Most recently saved Game State context, by timestamp.</returns>
    public SavedGameContext GetMostRecentSaveContext()
    {
        // Only contexts whose file still exists count; the result is null if none do.
        SavedGameContext mostRecent = null;
        DateTime lastModified = DateTime.MinValue;
        for (int i = 0; i < SavedGameContextList.Count; ++i)
        {
            if (File.Exists(SavedGameContextList[i].Filename))
            {                
                // The comparison is strict, so on equal timestamps the earlier list entry wins.
                DateTime modified = File.GetLastWriteTime(SavedGameContextList[i].Filename);
                if(modified > lastModified)
                {
                    lastModified = modified;
                    mostRecent = SavedGameContextList[i];
                }
            }
        }

        // Null if no saves have been made.
        return mostRecent;
    }

    /// <summary>
    /// Gets the most recently saved game.
    /// </summary>
    /// <returns>Filename of the most recently saved GameState. Returns an empty string if there is none.</returns>
    public string GetMostRecentSave()
    {
        // Unlike GetMostRecentSaveContext, this scans every .sav file in the folder, not only the
        // 10 cached saves. The extension check here is case-sensitive.
        PrepareSavedGameDirectory();
        string mostRecent = string.Empty;
        DateTime lastModified = DateTime.MinValue;

        foreach(string f in Directory.GetFiles(m_saveDirectory))
        {
            if (f.EndsWith(".sav"))
            {
                DateTime modified = File.GetLastWriteTime(f);

                if (modified > lastModified)
                {
                    lastModified = modified;
                    mostRecent = f;
                }
            }
        }

        return mostRecent;
    }

    public List<SavedGameContext> SavedGameContextList = new List<SavedGameContext>();

    public void InitializeSavedGameContexts()
    {
        SavedGameContextList.Clear();

        // Order everything by creation time and use the first 10 readable saves
        // to populate SavedGameContextList.
        PrepareSavedGameDirectory();
        // Sorted oldest first by creation time, so when more than 10 saves exist the newest ones
        // are left out of the list.
        var orderedFiles = Directory.GetFiles(m_saveDirectory).OrderBy((f)=>File.GetCreationTime(f)).ToArray();
            
        int addCounter = 0;
        for (int i = 0; i < orderedFiles.Length; ++i)
        {
            if (orderedFiles[i].ToLower().EndsWith(".sav"))
            {
                // Files that fail to deserialize are skipped and do not count toward the 10.
                GameState state = ReadState(orderedFiles[i]);
                if (state != null)
                {
                    SavedGameContextList.Add(new SavedGameContext(orderedFiles[i], state.ProfileName));
                    if(++addCounter >= 10)
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Gets the directory where profiles are stored. Created if not already present.
    /// </summary>
    /// <returns>String indicating the directory</returns>
    public static string GetSaveDirectory()
    {
        PrepareSavedGameDirectory();
        return m_saveDirectory;
    }

    public void DeleteProfile(SaveGameManager.SavedGameContext context)
    {
        if (File.Exists(context.Filename))
        {
            File.Delete(context.Filename);
        }

        // Removes by reference, so a context that is not taken from SavedGameContextList leaves
        // the list unchanged.
        SavedGameContextList.Remove(context);
    }

    public GameConfig GetConfig()
    {
        return m_config;
    }

    #region Private

    /// <summary>
    /// Creates a save directory for the game if none exists.
    /// </summary>
    private static void PrepareSavedGameDirectory()
    {
        // The path is rebuilt from scratch on every call, so repeated calls never append the parts
        // twice. It always ends with "/".
        m_saveDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/Bratevio Games";

        if (!System.IO.Directory.Exists(m_saveDirectory))
        {
            System.IO.Directory.CreateDirectory(m_saveDirectory);
        }

        m_saveDirectory += "/Elly Cooper COA";
        if (!System.IO.Directory.Exists(m_saveDirectory))
        {
            System.IO.Directory.CreateDirectory(m_saveDirectory);
        }

        m_saveDirectory += "/";
    }

    /// <summary>
    /// The directory from which savegame data is written and accessed for this save manager.
    /// </summary>
    private static string m_saveDirectory = string.Empty;      

    #endregion
}

/// <summary>
/// Rebinds saved type names to the currently executing assembly.
/// </summary>
public sealed class VersionDeserializationBinder : SerializationBinder
{
    public override Type BindToType(string assemblyName, string typeName)
    {
        if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(typeName))
        {
            Type typeToDeserialize = null;

            // Any assembly name from the stream is replaced. A null or empty name returns null,
            // which leaves the formatter to its default type lookup.
            assemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName;

            // The following line of code returns the type.
            typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));

            return typeToDeserialize;
        }

        return null;
    }
}
