/*
 * Relays this object's 3D collision and trigger callbacks to ICollisionRecieve3D handlers on
 * parent, or on this object when parent is unset. Two serialized flag masks act as filters: 判定タイプ
 * picks collision and/or trigger callbacks, and トリガータイプ picks Enter, Stay and/or Exit. A callback
 * is forwarded only when both masks contain its bit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChildExecute3D : MonoBehaviour
{
    /// <summary>
    /// Delivery target; ExecuteEvents.Execute reaches only components on this exact GameObject and
    /// does not search its children or parents.
    /// </summary>
    public GameObject parent;
    [SerializeField, EnumFlags]
    CollisionType 判定タイプ;
    [EnumFlags,SerializeField]
    TriggerType トリガータイプ;


    //Collision
    void OnCollisionEnter(Collision collision)
    {
        // The handler lambda ignores its event data argument, which is null here, and hands the
        // raw Collision straight through.
        if (判定タイプ.HasFlag(CollisionType.Collision) && トリガータイプ.HasFlag(TriggerType.Enter))
            ExecuteEvents.Execute<ICollisionRecieve3D>(parent != null ? parent : gameObject, null,
                (recieveTarget, y) => recieveTarget.OnCollisionEnterReciever(collision));
    }

    void OnCollisionStay(Collision collision)
    {
        if (判定タイプ.HasFlag(CollisionType.Collision) && トリガータイプ.HasFlag(TriggerType.Stay))
            ExecuteEvents.Execute<ICollisionRecieve3D>(parent != null ? parent : gameObject, null,
                (recieveTarget, y) => recieveTarget.OnCollisionStayReciever(collision));
    }

    void OnCollisionExit(Collision collision)
    {
        if (判定タイプ.HasFlag(CollisionType.Collision) && トリガータイプ.HasFlag(TriggerType.Exit))
            ExecuteEvents.Execute<ICollisionRecieve3D>(parent != null ? parent : gameObject, null,
                (recieveTarget, y) => recieveTarget.OnCollisionExitReciever(collision));
    }


    //Trigger
    void OnTriggerEnter(Collider other)
    {
        if (判定タイプ.HasFlag(CollisionType.Trigger) && トリガータイプ.HasFlag(TriggerType.Enter))
            ExecuteEvents.Execute<ICollisionRecieve3D>(parent != null ? parent : gameObject, null,
             (recieveTarget, y) => recieveTarget.OnTriggerEnterReciever(other));
    }

    void OnTriggerStay(Collider other)
    {
        if (判定タイプ.HasFlag(CollisionType.Trigger) && トリガータイプ.HasFlag(TriggerType.Stay))
            ExecuteEvents.Execute<ICollisionRecieve3D>(parent != null ? parent : gameObject, null,
             (recieveTarget, y) => recieveTarget.OnTriggerStayReciever(other));
    }

    void OnTriggerExit(Collider other)
    {
        if (判定タイプ.HasFlag(CollisionType.Trigger) && トリガータイプ.HasFlag(TriggerType.Exit))
            ExecuteEvents.Execute<ICollisionRecieve3D>(parent != null ? parent : gameObject, null,
            (recieveTarget, y) => recieveTarget.OnTriggerExitReciever(other));
    }

    [SerializeField, System.FlagsAttribute()]
    enum CollisionType
    {
        Collision = (1 << 0),
        /// <summary>
        /// 2 &lt;&lt; 0 equals 2, which gives Trigger its own bit beside Collision's 1, so a mask
        /// of 3 forwards both kinds.
        /// </summary>
        Trigger = (2 << 0),
    }

    [System.FlagsAttribute()]
    [SerializeField]
    enum TriggerType
    {
        /// <summary>
        /// Example: a トリガータイプ of Enter|Exit (value 5) forwards enter and exit callbacks but drops
        /// every Stay callback.
        /// </summary>
        Enter = (1 << 0),
        Stay = (1 << 1),     // いるかわからないけど
        Exit = (1 << 2),
    }
}
