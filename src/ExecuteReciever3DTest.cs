/*
 * Implements each ICollisionRecieve2D method by logging that method's name together with the other
 * object's name, so the console shows which events arrive.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ExecuteReciever3DTest : MonoBehaviour, ICollisionRecieve2D
{

    public void OnCollisionEnterReciever(Collision2D collision)
    {
        // collision.collider is the incoming Collider2D, so the logged name belongs to the other
        // object, not this one.
        Debug.Log("OnCollisionEnterReciever--->" + collision.collider.name);
    }

    public void OnCollisionStayReciever(Collision2D collision)
    {
        Debug.Log("OnCollisionStayReciever--->" + collision.collider.name);
    }

    public void OnCollisionExitReciever(Collision2D collision)
    {
        Debug.Log("OnCollisionExitReciever--->" + collision.collider.name);
    }


    //Trigger
    public void OnTriggerEnterReciever(Collider2D other)
    {
        Debug.Log("OnTriggerEnterReciever--->" + other.name);
    }

    public void OnTriggerStayReciever(Collider2D other)
    {
        Debug.Log("OnTriggerStayReciever--->" + other.name);
    }

    public void OnTriggerExitReciever(Collider2D other)
    {
        Debug.Log("OnTriggerExitReciever--->" + other.name);
    }
}
