using UnityEngine;

/// <summary>
/// インスペクターで値の範囲を指定する（描画はエディターの仕事）
/// </summary>
public class MyRangeAttribute : PropertyAttribute
{
    public readonly int min;
    public readonly int max;

    public MyRangeAttribute(int min, int max)
    {
        this.min = min;
        this.max = max;
    }
}
