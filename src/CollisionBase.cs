/*
 * Filters Unity's 2D and 3D collision and trigger callbacks by three inspector settings and
 * forwards the ones that pass to 衝突送信先オブジェクト with SendMessage, using one receiver name per event.
 * Each callback asks a private predicate that requires the configured dimension, the configured
 * collision type and the event's bit in the mask to match together. Only then is the Collision,
 * Collision2D, Collider or Collider2D payload sent. Most callbacks are virtual, so subclasses can
 * replace the filtering, and DebugLog prints the current settings.
 */
using UnityEngine;
using System;

public class CollisionBase : MonoBehaviour 
{
    //--------------------
    // 次元の種類
    // 
    //--------------------
    public enum Dimension
    {
        Unity3D,
        Unity2D,
    }

    //----------------
    // 衝突の種類
    //
    //----------------
    public enum Type
    {
        None,
        コリジョン,
        トリガー,
    }

    [FlagsAttribute()]
    public enum CollideType
    {
        Enter = (1 << 0),
        Stay = (1 << 1),     // いるかわからないけど
        Exit = (1 << 2),
    }

    /// <summary>
    /// Only one dimension is forwarded per component: 3D callbacks are dropped under Unity2D and 2D
    /// callbacks under Unity3D.
    /// </summary>
    public Dimension 衝突検出次元;
    /// <summary>
    /// This holds a single value, so a component forwards either collision or trigger events, never
    /// both; None makes every predicate false, so nothing is forwarded.
    /// </summary>
    public Type 衝突種類 = Type.コリジョン;
    [EnumFlags]
    public CollideType 衝突検出 = CollideType.Enter;
    /// <summary>
    /// Must be assigned whenever a predicate can pass, because every forwarding handler calls
    /// SendMessage on it directly. SendMessage runs the named method on each MonoBehaviour of that
    /// GameObject that defines it.
    /// </summary>
    public Transform 衝突送信先オブジェクト;

    // どういう条件のときにスクリプトを実行するのか
    private bool IsCollisionEnter()
    {
        // All three conditions must hold. Example: with Unity2D, トリガー and Enter|Exit,
        // OnTriggerEnter2D and OnTriggerExit2D pass, while every 3D callback, every collision
        // callback and OnTriggerStay2D return early.
        if (衝突検出次元 != Dimension.Unity3D
            || 衝突種類 != Type.コリジョン
             || !衝突検出.HasFlag(CollideType.Enter))
            return false;
        else
            return true;
    }

    private bool IsCollisionStay()
    {
        if (衝突検出次元 != Dimension.Unity3D
            || 衝突種類 != Type.コリジョン
            || !衝突検出.HasFlag(CollideType.Stay))
            return false;
        else
            return true;
    }

    private bool IsCollisionExit()
    {
        if (衝突検出次元 != Dimension.Unity3D
            || 衝突種類 != Type.コリジョン
            || !衝突検出.HasFlag(CollideType.Exit))
            return false;
        else
            return true;
    }

    private bool IsTriggerEnter()
    {
        if (衝突検出次元 != Dimension.Unity3D
           || 衝突種類 != Type.トリガー
            || !衝突検出.HasFlag(CollideType.Enter))
            return false;
        else
            return true;
    }

    private bool IsTriggerStay()
    {
        if (衝突検出次元 != Dimension.Unity3D
            || 衝突種類 != Type.トリガー
            || !衝突検出.HasFlag(CollideType.Stay))
            return false;
        else
            return true;
    }

    protected bool IsTriggerExit()
    {
        if (衝突検出次元 != Dimension.Unity3D
            || 衝突種類 != Type.トリガー
            || !衝突検出.HasFlag(CollideType.Exit))
            return false;
        else
            return true;
    }

    private bool IsCollisionEnter2D()
    {
        if (衝突検出次元 != Dimension.Unity2D
           || 衝突種類 != Type.コリジョン
            || !衝突検出.HasFlag(CollideType.Enter))
            return false;
        else
            return true;
    }

    private bool IsCollisionStay2D()
    {
        if (衝突検出次元 != Dimension.Unity2D
            || 衝突種類 != Type.コリジョン
            || !衝突検出.HasFlag(CollideType.Stay))
            return false;
        else
            return true;
    }

    private bool IsCollisionExit2D()
    {
        if (衝突検出次元 != Dimension.Unity2D
            || 衝突種類 != Type.コリジョン
            || !衝突検出.HasFlag(CollideType.Exit))
            return false;
        else
            return true;
    }

    private bool IsTriggerEnter2D()
    {
        if (衝突検出次元 != Dimension.Unity2D
           || 衝突種類 != Type.トリガー
            || !衝突検出.HasFlag(CollideType.Enter))
            return false;
        else
            return true;
    }

    private bool IsTriggerStay2D()
    {
        if (衝突検出次元 != Dimension.Unity2D
            || 衝突種類 != Type.トリガー
            || !衝突検出.HasFlag(CollideType.Stay))
            return false;
        else
            return true;
    }

    private bool IsTriggerExit2D()
    {
        if (衝突検出次元 != Dimension.Unity2D
            || 衝突種類 != Type.トリガー
            || !衝突検出.HasFlag(CollideType.Exit))
            return false;
        else
            return true;
    }

    /// <summary>
    /// Logs the three filter settings on separate lines, which shows which predicates can pass.
    /// </summary>
    protected void DebugLog()
    {
        Debug.Log("衝突検出次元 = " + 衝突検出次元.ToString());
        Debug.Log("衝突種類 = " + 衝突種類.ToString());
        Debug.Log("衝突検出 = " + 衝突検出.ToString());
    }

    //コリジョン（3D）
    protected virtual void OnCollisionEnter(Collision collision)
    {
        if (!IsCollisionEnter())
            return;

        // DontRequireReceiver means nothing is raised when no component on the target has the
        // receiver method; the string must match that method's name exactly.
        衝突送信先オブジェクト.SendMessage("CollisonEnterReceiver", collision, SendMessageOptions.DontRequireReceiver);
    }

    protected virtual void OnCollisionStay(Collision collision)
    {
        if (!IsCollisionStay())
            return;

        衝突送信先オブジェクト.SendMessage("CollisonStayReceiver", collision, SendMessageOptions.DontRequireReceiver);
    }

    protected virtual void OnCollisionExit(Collision collision)
    {
        if (!IsCollisionExit())
            return;

        衝突送信先オブジェクト.SendMessage("CollisonExitReceiver", collision, SendMessageOptions.DontRequireReceiver);
    }

    //トリガー（3D）
    protected virtual void OnTriggerEnter(Collider other)
    {
        // Trigger handlers pass the other Collider, since Unity's trigger callbacks carry no
        // contact data.
        if (!IsTriggerEnter())
            return;

        衝突送信先オブジェクト.SendMessage("TriggerEnterReceiver", other, SendMessageOptions.DontRequireReceiver);
    }

    protected virtual void OnTriggerStay(Collider other)
    {
        if (!IsTriggerStay())
            return;

        衝突送信先オブジェクト.SendMessage("TriggerStayReceiver", other, SendMessageOptions.DontRequireReceiver);
    }

    protected virtual void OnTriggerExit(Collider other)
    {
        if (!IsTriggerExit())
            return;

        衝突送信先オブジェクト.SendMessage("TriggerExitReceiver", other, SendMessageOptions.DontRequireReceiver);
    }

    // コリジョン（2D）
    protected virtual void OnCollisionEnter2D(Collision2D collision2D)
    {
        if (!IsCollisionEnter2D())
            return;

        // 2D receivers use the same names with a 2D suffix and receive a Collision2D.
        衝突送信先オブジェクト.SendMessage("CollisonEnterReceiver2D", collision2D, SendMessageOptions.DontRequireReceiver);
    }

    void OnCollisionStay2D(Collision2D collision2D)
    {
        if (!IsCollisionStay2D())
            return;

        衝突送信先オブジェクト.SendMessage("CollisonStayReceiver2D", collision2D, SendMessageOptions.DontRequireReceiver);
    }

    protected virtual void OnCollisionExit2D(Collision2D collision2D)
    {
        if (!IsCollisionExit2D())
            return;

        衝突送信先オブジェクト.SendMessage("CollisonExitReceiver2D", collision2D, SendMessageOptions.DontRequireReceiver);
    }

    // トリガーEnter（2D）
    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (!IsTriggerEnter2D())
            return;

        // 2D trigger receivers get the other Collider2D rather than a collision record.
        衝突送信先オブジェクト.SendMessage("TriggerEnterReceiver2D", other, SendMessageOptions.DontRequireReceiver);
    }

    //  トリガーStay（2D）
    protected virtual void OnTriggerStay2D(Collider2D other)
    {
        if (!IsTriggerStay2D())
            return;

        衝突送信先オブジェクト.SendMessage("TriggerStayReceiver2D", other, SendMessageOptions.DontRequireReceiver);
    }

    // トリガーExit（2D）
    protected virtual void OnTriggerExit2D(Collider2D other)
    {
        if (!IsTriggerExit2D())
            return;

        衝突送信先オブジェクト.SendMessage("TriggerExitReceiver2D", other, SendMessageOptions.DontRequireReceiver);
    }
}
