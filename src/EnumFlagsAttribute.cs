using UnityEngine;

/// <summary>
/// インスペクターでenumをフラグとして選べるようにする（描画はエディターの仕事）
/// </summary>
public class EnumFlagsAttribute : PropertyAttribute
{
}
