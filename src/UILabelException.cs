/*
 * Extension methods that write an int, decimal or float to a UILabel's text. They use the given
 * .NET format string when it is non-empty and plain ToString otherwise; for example, 1234 with
 * "D6" becomes "001234".
 */
using UnityEngine;

public static class UILabelException
{
    public static void SetText(this UILabel _this, int value, string format = "")
    {
        _this.text = string.IsNullOrEmpty(format) ? value.ToString() : value.ToString(format);
    }

    public static void SetText(this UILabel _this, decimal value, string format = "")
    {
        _this.text = string.IsNullOrEmpty(format) ? value.ToString() : value.ToString(format);
    }

    public static void SetText(this UILabel _this, float value, string format = "")
    {
        _this.text = string.IsNullOrEmpty(format) ? value.ToString() : value.ToString(format);
    }
}
