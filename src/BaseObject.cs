using UnityEngine;

/// <summary>
/// ゲーム内オブジェクトの基底クラス
/// </summary>
public class BaseObject : MonoBehaviour
{
    protected virtual void Awake()
    {
    }
}
