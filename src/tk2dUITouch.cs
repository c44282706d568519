/*
 * Holds one touch or mouse input as a value whose properties can be set only inside it. One
 * constructor copies a Unity Touch, and the other takes each field directly; the constant gives
 * mouse input a finger id of 9999.
 */
using UnityEngine;

/// <summary>
/// タッチ、マウスの入力情報
/// </summary>
public struct tk2dUITouch
{
	public const int MOUSE_POINTER_FINGER_ID = 9999;

	/// <summary>
	/// Calling this() first sets every auto property to its default, which a struct needs before
	/// its constructor can assign them.
	/// </summary>
	public tk2dUITouch(TouchPhase _phase, int _fingerId, Vector2 _position, Vector2 _deltaPosition, float _deltaTime) : this()
	{
		this.phase = _phase;
		this.fingerId = _fingerId;
		this.position = _position;
		this.deltaPosition = _deltaPosition;
		this.deltaTime = _deltaTime;
	}

	public tk2dUITouch(Touch touch) : this()
	{
		this.phase = touch.phase;
		this.fingerId = touch.fingerId;
		this.position = touch.position;
		this.deltaPosition = touch.deltaPosition;
		this.deltaTime = touch.deltaTime;
	}

	public TouchPhase phase { get; private set; }
	public int fingerId { get; private set; }
	public Vector2 position { get; private set; }
	public Vector2 deltaPosition { get; private set; }
	public float deltaTime { get; private set; }

	public override string ToString()
	{
		return phase.ToString() + "," + fingerId + "," + position + "," + deltaPosition + "," + deltaTime;
	}
}
