/*
 * Holds the player's saved settings in memory as string values keyed by name, each with a format
 * version number, and persists them all as one encrypted PlayerPrefs entry. Load must run first:
 * it builds the DES key from the device identifier, decrypts and parses the stored entry, and
 * creates the dictionaries that every getter and setter uses. Setters change only memory and raise
 * a dirty flag, and CheckSave then serializes, encrypts and writes everything in one step. Getters
 * parse the stored text back to int, long or bool and fall back to a default when the key is
 * absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// 玩家配置数据
/// </summary>
public class PlayerData
{
    /// <summary>
    /// Version written with every value by the setters, and reported by the getters for keys that
    /// have no stored version.
    /// </summary>
    private const int version = 1;
    /// <summary>
    /// The saved layout is key|#|version|^|value entries joined by |*|, for example
    /// Gold|#|1|^|250|*|Jewel|#|1|^|3. Keys and values must not contain these markers, or Load
    /// splits them into different pieces.
    /// </summary>
    public const string BigDelimiter = "|*|";
    public const string SmallDelimiter = "|#|";
    public const string VersionDelimiter = "|^|";

    public static string PrefKey = string.Empty;

    private static byte[] rgbKey;
    private static byte[] Keys = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };

    /// <summary>
    /// Reused by Save, which clears it each time instead of allocating a new builder.
    /// </summary>
    private static StringBuilder strBuffer = new StringBuilder(0x400);
    private static Dictionary<string, string> dictData;
    private static Dictionary<string, int> dictVersion;

    /// <summary>
    /// Set by every setter and cleared by Load and Save, so CheckSave writes only when something
    /// changed since then.
    /// </summary>
    private static bool NeedSave = false;

    /// <summary>
    /// Encryption objects are made once by InitEncrypt and reused by every Encrypt call.
    /// </summary>
    private static MemoryStream EncryptMemoryStream = null;
    private static DESCryptoServiceProvider dCSP = null;
    private static byte[] encryptBuffer = null;

    public static Dictionary<string, string> GetDictData()
    {
        return dictData;
    }

    public static void Load(string prefKey)
    {
        PrefKey = prefKey;
        // The first eight characters of the device identifier become the key, so saved data
        // decrypts only with that device's identifier; Substring throws if the identifier is
        // shorter than eight characters.
        InitEncrypt(SystemInfo.deviceUniqueIdentifier.Substring(0, Keys.Length));

        dictData = new Dictionary<string, string>();
        dictVersion = new Dictionary<string, int>();

        // A missing PlayerPrefs entry reads as an empty string, which Decrypt returns unchanged,
        // so Load then starts with empty dictionaries; a failed decryption ends the same way.
        string[] array = Decrypt(PlayerPrefs.GetString(PrefKey)).Split(new string[] { BigDelimiter }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var line in array)
        {
            string[] lines = line.Split(new string[] { SmallDelimiter }, StringSplitOptions.RemoveEmptyEntries);
            // An entry must split into exactly a key and a rest; anything else is logged and
            // skipped.
            if (lines.Length != 2)
            {
                Debug.LogError("Wrong PlayerData : " + line);
            }
            else
            {
                string[] versionLines = lines[1].Split(new string[] { VersionDelimiter }, StringSplitOptions.RemoveEmptyEntries);

                int _version = 0;
                string _data = string.Empty;

                // The rest is handled by case: only the |^| marker gives version 1 with empty
                // data, a plain value like 250 gives version 0 and data 250, 1|^|250 gives version
                // 1 and data 250, and more pieces are logged and skipped.
                if (versionLines.Length == 0)
                {
                    _version = 1;
                }
                else if (versionLines.Length == 1)
                {
                    _version = 0;
                    _data = versionLines[0];
                }
                else if (versionLines.Length == 2)
                {
                    // int.Parse throws on a non-numeric version, and nothing in Load catches it,
                    // so the whole load stops.
                    _version = int.Parse(versionLines[0]);
                    _data = versionLines[1];
                }
                else
                {
                    Debug.LogError(string.Format("Wrong PlayerData {0} for key {1}", lines[1], lines[0]));
                    continue;
                }

                dictData[lines[0]] = _data;
                dictVersion[lines[0]] = _version;
            }
        }

        // The loaded data matches what is stored, so nothing needs writing yet.
        NeedSave = false;
    }

    public static void CheckSave()
    {
        if (NeedSave)
        {
            Save();
        }
    }

    private static void Save()
    {
        // Cleared before writing, so any later setter call marks the data dirty again.
        NeedSave = false;
        strBuffer.Remove(0, strBuffer.Length);
        foreach (var iter in dictData)
        {
            // Entries with an empty key or value are left out of the saved text, so an empty
            // string set through SetString reads as the default after the next Load.
            if (iter.Key.Length == 0 || iter.Value.Length == 0)
            {
                continue;
            }
            if (strBuffer.Length > 0)
            {
                strBuffer.Append(BigDelimiter);
            }
            strBuffer.Append(iter.Key);
            strBuffer.Append(SmallDelimiter);
            // Every key in dictData has a version entry, because Load and all setters write both
            // together, so this lookup finds one.
            strBuffer.Append(dictVersion[iter.Key].ToString());
            strBuffer.Append(VersionDelimiter);
            strBuffer.Append(iter.Value);
        }
        PlayerPrefs.SetString(PrefKey, Encrypt(strBuffer.ToString()));
        PlayerPrefs.Save();
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        int v;
        return GetInt(key, out v, defaultValue);
    }

    /// <summary>
    /// Reports the stored version through v, or version when none is stored, and parses the value;
    /// int.Parse throws if the stored text is not an int, such as a value saved with SetBool.
    /// </summary>
    public static int GetInt(string key, out int v, int defaultValue = 0)
    {
        string value = null;
        if (!dictVersion.TryGetValue(key, out v))
        {
            v = version;
        }
        if (dictData.TryGetValue(key, out value))
        {
            return int.Parse(value);
        }
        return defaultValue;
    }

    /// <summary>
    /// Changes memory only; the value reaches PlayerPrefs at the next CheckSave.
    /// </summary>
    public static void SetInt(string key, int value)
    {
        dictData[key] = value.ToString();
        dictVersion[key] = version;
        NeedSave = true;
    }

    public static void SetLong(string key, long value)
    {
        dictData[key] = value.ToString();
        dictVersion[key] = version;
        NeedSave = true;
    }

    public static long GetLong(string key, long defaultValue = 0)
    {
        int v;
        return GetLong(key, out v, defaultValue);
    }

    public static long GetLong(string key, out int v, long defaultValue = 0)
    {
        string value = null;
        if (!dictVersion.TryGetValue(key, out v))
        {
            v = version;
        }
        if (dictData.TryGetValue(key, out value))
        {
            return long.Parse(value);
        }
        return defaultValue;
    }

    public static void SetBool(string key, bool value)
    {
        dictData[key] = value.ToString();
        dictVersion[key] = version;
        NeedSave = true;
    }

    public static bool GetBool(string key, bool defaultValue = false)
    {
        int v;
        return GetBool(key, out v, defaultValue);
    }

    public static bool GetBool(string key, out int v, bool defaultValue = false)
    {
        string value = null;
        if (!dictVersion.TryGetValue(key, out v))
        {
            v = version;
        }
        if (dictData.TryGetValue(key, out value))
        {
            return bool.Parse(value);
        }
        return defaultValue;
    }

    public static string GetString(string key, string defaultValue = "")
    {
        int v;
        return GetString(key, out v, defaultValue);
    }

    public static string GetString(string key, out int v, string defaultValue = "")
    {
        string str = null;
        if (!dictVersion.TryGetValue(key, out v))
        {
            v = version;
        }
        if (dictData.TryGetValue(key, out str))
        {
            return str;
        }
        return defaultValue;
    }

    public static void SetString(string key, string value)
    {
        dictData[key] = value;
        dictVersion[key] = version;
        NeedSave = true;
    }

    private static void InitEncrypt(string encryptKey)
    {
        // DES uses an 8-byte key, which these eight characters give when each is one UTF-8 byte;
        // the Keys array serves as the IV for both encryption and decryption.
        rgbKey = Encoding.UTF8.GetBytes(encryptKey);
        dCSP = new DESCryptoServiceProvider();

        EncryptMemoryStream = new MemoryStream();
        encryptBuffer = new byte[1024 * 10];
    }
    public static string Encrypt(string encryptString)
    {
        try
        {
            // 加密
            EncryptMemoryStream.SetLength(0);
            EncryptMemoryStream.Position = 0;

            ICryptoTransform encryptor = dCSP.CreateEncryptor(rgbKey, Keys);
            CryptoStream cStream = new CryptoStream(EncryptMemoryStream,
               encryptor,
               CryptoStreamMode.Write);

            int iCount = Encoding.UTF8.GetByteCount(encryptString);
            // The buffer only grows, to twice the needed size, so a 12000-byte text makes a
            // 24000-byte buffer that later saves reuse.
            if (iCount > encryptBuffer.Length)
            {
                encryptBuffer = new byte[iCount * 2];
            }

            int realCount = Encoding.UTF8.GetBytes(encryptString, 0, encryptString.Length, encryptBuffer, 0);

            cStream.Write(encryptBuffer, 0, realCount);

            // Pads and writes the last block; without this the final partial block would be
            // missing from the output.
            cStream.FlushFinalBlock();
            // The stream stays open for the next save, so only the encryptor is released.
            encryptor.Dispose();

            // Base64 turns the ciphertext into text that can be stored as a PlayerPrefs string.
            return Convert.ToBase64String(EncryptMemoryStream.ToArray());
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
            // On failure Save stores this empty string, which the next Load reads as no data.
            return string.Empty;
        }

    }
    public static string Decrypt(string decryptString)
    {
        try
        {
            // 解密

            if (decryptString == string.Empty)
            {
                return string.Empty;
            }

            // Undoes the Base64 step of Encrypt; malformed text throws and is handled by the catch
            // below.
            byte[] bytes = Convert.FromBase64String(decryptString);
            DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();

            CryptoStream cStream = new CryptoStream(ms,
               dCSP.CreateDecryptor(rgbKey, Keys),
               CryptoStreamMode.Write);

            cStream.Write(bytes, 0, bytes.Length);

            cStream.FlushFinalBlock();

            // The decrypted bytes are read back as UTF-8, matching how Encrypt encoded them.
            return Encoding.UTF8.GetString(ms.ToArray());
        }
        catch (Exception ex)
        {
            // A wrong key or corrupt text ends here, and Load then treats the store as empty.
            Debug.LogError(ex.Message);
            return string.Empty;
        }
    }
}
