/*
 * Declares receiver interfaces for forwarded collision and trigger events, one using the 2D
 * physics types and one using the 3D types, each with enter, stay and exit methods. Both extend
 * IEventSystemHandler, so ExecuteEvents can reach their implementers.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public interface ICollisionRecieve2D : IEventSystemHandler
{
	void OnCollisionEnterReciever ( Collision2D collision );
	void OnCollisionStayReciever ( Collision2D collision );
	void OnCollisionExitReciever ( Collision2D collision );
	void OnTriggerEnterReciever ( Collider2D other );
	void OnTriggerStayReciever ( Collider2D other );
	void OnTriggerExitReciever ( Collider2D other );
}

public interface ICollisionRecieve3D : IEventSystemHandler
{
	void OnCollisionEnterReciever ( Collision collision );
	void OnCollisionStayReciever ( Collision collision );
	void OnCollisionExitReciever ( Collision collision );
	void OnTriggerEnterReciever ( Collider other );
	void OnTriggerStayReciever ( Collider other );
	void OnTriggerExitReciever ( Collider other );
}
