// Stand-in for PlayerPrefsX, the array extension of PlayerPrefs: int arrays kept as comma-separated strings.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key) => GetIntArray(key, 0, 0);

    /// <summary>A missing key gives defaultSize copies of defaultValue.</summary>
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        var s = PlayerPrefs.GetString(key);
        return s.Length == 0 ? new int[0] : s.Split(',').Select(int.Parse).ToArray();
    }

    public static bool SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
        return true;
    }
}
