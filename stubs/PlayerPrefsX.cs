// Stand-in for PlayerPrefsX (outside code): int arrays stored through PlayerPrefs as one
// comma-separated string.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        string s = PlayerPrefs.GetString(key);
        return s.Length == 0 ? new int[0] : s.Split(',').Select(int.Parse).ToArray();
    }

    public static bool SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", values));
        return true;
    }
}
