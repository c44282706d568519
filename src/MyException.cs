using UnityEngine;

/// <summary>
/// UILabelException と同じく、コンポーネントの操作をまとめた補助クラス
/// </summary>
public static class MyException
{
    /// <summary>
    /// コンポーネントのゲームオブジェクトの表示を切り替える
    /// </summary>
    public static void SetActive(Component _this, bool active)
    {
        _this.gameObject.SetActive(active);
    }

    /// <summary>
    /// 色はそのままでアルファ値だけ変える
    /// </summary>
    public static void SetColor(UISprite _this, float alpha)
    {
        Color color = _this.color;
        color.a = alpha;
        _this.color = color;
    }

    public static void SetColor(tk2dSprite _this, float alpha)
    {
        Color color = _this.color;
        color.a = alpha;
        _this.color = color;
    }
}
