// Stand-in for Unity: PlayerPrefs, kept in a plain text file in the working folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class PlayerPrefs
{
    const string file = "PlayerPrefs.txt";
    static Dictionary<string, float> values;

    static Dictionary<string, float> Values
    {
        get
        {
            if (values == null)
            {
                values = new Dictionary<string, float>();
                foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                {
                    string[] pair = line.Split('=');
                    values[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
                }
            }
            return values;
        }
    }

    public static int GetInt(string key)
    {
        return (int)GetFloat(key);
    }

    public static void SetInt(string key, int value)
    {
        // Integers are kept as floats, so GetFloat on an int key returns its value here; Unity
        // keeps the types apart.
        SetFloat(key, value);
    }

    public static float GetFloat(string key)
    {
        return Values.GetValueOrDefault(key);
    }

    public static void SetFloat(string key, float value)
    {
        Values[key] = value;
    }

    public static void Save()
    {
        File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
    }
}
