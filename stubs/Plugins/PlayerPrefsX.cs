// Stand-in for the PlayerPrefsX helper: int and bool arrays kept as strings through the project's PlayerPrefs.
using System;
using System.Globalization;

public static class PlayerPrefsX
{
    public static void SetIntArray(string key, int[] intArray)
    {
        string[] parts = Array.ConvertAll(intArray ?? new int[0], v => v.ToString(CultureInfo.InvariantCulture));
        PlayerPrefs.SetString(key, string.Join(",", parts));
    }

    // A missing or shorter array comes back at defaultSize, the missing places holding defaultValue.
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        string[] parts = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries) : new string[0];
        // Unlike PlayerPrefsX, which returns a stored array at its own length whenever the key
        // exists, this stub pads a shorter stored array out to defaultSize.
        int[] result = new int[Math.Max(parts.Length, defaultSize)];
        for (int i = 0; i < result.Length; i++)
        {
            if (i >= parts.Length || !int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out result[i]))
                result[i] = defaultValue;
        }
        return result;
    }

    public static void SetBoolArray(string key, bool[] boolArray)
    {
        PlayerPrefs.SetString(key, string.Concat(Array.ConvertAll(boolArray ?? new bool[0], b => b ? "1" : "0")));
    }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        string s = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : "";
        bool[] result = new bool[Math.Max(s.Length, defaultSize)];
        for (int i = 0; i < result.Length; i++) result[i] = i < s.Length ? s[i] == '1' : defaultValue;
        return result;
    }
}
