/*
 * Saves and loads game progress as a GameData object in GameData.txt under the persistent data
 * path, using BinaryFormatter. SaveData builds GameData from a GameStatus and overwrites the file;
 * LoadData reads it back or returns null when no file exists; DeleteData and fileExists manage the
 * same path. During loading, the nested binder checks each type named in the file before it is
 * created and throws for any type not on its list.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class SaveSystem
{
    public static void SaveData(GameStatus gameStatus)
    {
        Debug.Log("Saving Game Data");
        BinaryFormatter formatter = new BinaryFormatter();
        // FileMode.Create replaces any earlier save.
        FileStream fileStream = new FileStream(Application.persistentDataPath + "/GameData.txt", FileMode.Create);

        GameData gameData = new GameData(gameStatus);
        formatter.Serialize(fileStream, gameData);
        fileStream.Close();
        Debug.Log("Game Data Saved");
    }

    public static GameData LoadData(GameStatus gameStatus)
    {
        Debug.Log("Starting Data Load");
        string path = Application.persistentDataPath + "/GameData.txt";
        Debug.Log("Loading 1/6");
        if (File.Exists(path))
        {
            Debug.Log("Loading 2/6");
            BinaryFormatter formatter = new BinaryFormatter();
            // With the binder set, every type named in the stream goes through BindToType, so a
            // file naming any other type stops loading with a SerializationException.
            formatter.Binder = new GameDataBinder();
            Debug.Log("Loading 3/6");
            FileStream fileStream = new FileStream(path, FileMode.Open);
            // An unreadable stream is only logged; loading still goes on.
            if (!fileStream.CanRead)
            {
                Debug.Log("No File Stream");
            }
            Debug.Log("Loading 4/6");
            GameData gameData;
            // finally closes the file even when Deserialize throws; the exception still reaches
            // the caller.
            try
            {
                // as yields null when the stored root object is not a GameData.
                gameData = formatter.Deserialize(fileStream) as GameData;
            }
            finally
            {
                fileStream.Close();
            }
            Debug.Log("Loading 5/6");
            Debug.Log("Saving (6/6)");
            Debug.Log("Game Loaded");
            return gameData;
        }
        else
        {
            Debug.LogError("Save file not found in " + path + ". Resetting Save Data");
            return null;
        }
    }

    public static void DeleteData()
    {
        // File.Delete raises no error when the file is absent, so a new game works with no save.
        File.Delete(Application.persistentDataPath + "/GameData.txt");
        Debug.Log("File Deleted");
    }

    public static bool fileExists()
    {
        if (File.Exists(Application.persistentDataPath + "/GameData.txt"))
        {
            return true;
        }
        return false;
    }

    // Only lets the save file bring back the game's own data types and plain values.
    private sealed class GameDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType returns null for a name that cannot be resolved, which is then rejected
            // like any other disallowed type.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed in save data: " + typeName);
            }
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            // Arrays are judged by element type, recursively: int[][] checks int[], then int.
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal))
            {
                return true;
            }
            // Delegates are refused before the assembly check, so even delegate types from the
            // game's own assembly are turned away.
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            if (type.Assembly == typeof(GameData).Assembly)
            {
                return true;
            }
            // Generic collections count only when every type argument passes: List<string> is
            // allowed, Dictionary<string, Action> is not.
            if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
