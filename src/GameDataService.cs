/*
 * Saves and loads [Serializable] objects as files under Application.persistentDataPath. Serialize
 * writes an object with BinaryFormatter, encodes the bytes as Base64 text, takes that text's UTF-8
 * bytes and reverses their order; Deserialize undoes these steps in the opposite order. Save and
 * LoadGame write and read those bytes whole. Failures are logged and returned as null or false
 * instead of thrown.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

public static class GameDataService
{
    //Serializer
    private static readonly BinaryFormatter _formatter = new BinaryFormatter();

    //Serializing
    public static byte[] Serialize<T>(T data) where T : class
    {
        if (data == null)
            return null;

        using (MemoryStream mS = new MemoryStream())
        {
            try
            {
                _formatter.Serialize(mS, data);
                // Rewinds the stream and copies its whole contents into an array of the stream's
                // length.
                byte[] bytes = new Byte[mS.Length];
                mS.Position = 0;
                mS.Read(bytes, 0, bytes.Length);
                String base64 = Convert.ToBase64String(bytes);
                bytes = Encoding.UTF8.GetBytes(base64);
                // Reversal turns, for example, Base64 text "ab12" into the bytes of "21ba";
                // Deserialize reverses them back before decoding.
                Array.Reverse(bytes);
                return bytes;
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
                return null;
            }
        }
    }

    public static T Deserialize<T>(byte[] bytes) where T : class
    {
        if (bytes == null || bytes.Length == 0)
            return null;

        using (MemoryStream mS = new MemoryStream())
        {
            try
            {
                // The caller's array is reversed in place, so the array passed in is changed by
                // this call.
                Array.Reverse(bytes);
                String base64 = Encoding.UTF8.GetString(bytes);
                bytes = Convert.FromBase64String(base64);
                mS.Write(bytes, 0, bytes.Length);
                mS.Position = 0;
                // The "as" cast yields null when the stored object is not a T.
                return _formatter.Deserialize(mS) as T;
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
                return null;
            }
        }
    }

    //Save/load to device
    public static byte[] Save<T>(T data, string filename) where T : class
    {
        byte[] bytes = Serialize(data);
        if (bytes == null)
            return null;

        // FileMode.Create replaces any existing file, and the written bytes are returned for the
        // caller's further use.
        using (FileStream fS = new FileStream(GetSavePath(filename), FileMode.Create))
        {
            try
            {
                fS.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
                return null;
            }
        }

        return bytes;
    }

    public static T LoadGame<T>(string filename) where T : class
    {
        // A missing file returns null without logging.
        if (!IsSaveGameExists(filename))
            return null;

        using (FileStream fS = new FileStream(GetSavePath(filename), FileMode.Open))
        {
            try
            {
                byte[] bytes = new byte[fS.Length];
                fS.Read(bytes, 0, bytes.Length);
                return Deserialize<T>(bytes);
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
                return null;
            }
        }
    }

    /// <summary>
    /// Returns false both when the file is missing and when the delete throws.
    /// </summary>
    public static bool DeleteSaveGame(string filename)
    {
        if (IsSaveGameExists(filename) == false)
            return false;

        try
        {
            File.Delete(GetSavePath(filename));
        }
        catch(Exception ex)
        {
            Debug.LogException(ex);
            return false;
        }

        return true;
    }

    //Tools
    public static bool IsSaveGameExists(string filename)
    {
        return File.Exists(GetSavePath(filename));
    }

    private static string GetSavePath(string name)
    {
        return Path.Combine(Application.persistentDataPath, name);
    }
}
