using System.Collections.Generic;

/// <summary>
/// ゲームを起動している間だけ保持する値
/// </summary>
public static class Session
{
    private static Dictionary<string, string> values = new Dictionary<string, string>();

    public static void SetString(string key, string value)
    {
        values[key] = value;
    }

    /// <summary>
    /// 未設定のキーは空文字を返す
    /// </summary>
    public static string GetString(string key)
    {
        string value;
        return values.TryGetValue(key, out value) ? value : string.Empty;
    }
}
