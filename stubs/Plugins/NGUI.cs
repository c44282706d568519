// Stand-in for the NGUI widgets, button, event trigger and delegate that src/ uses (no NGUI here).
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;

	// No atlas here: the widget keeps its size.
	public void MakePixelPerfect() { }
}

public class UIPanel : MonoBehaviour
{
	public int depth;
}

public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public object[] parameters;

	public EventDelegate(MonoBehaviour target, string methodName, params object[] args)
	{
		this.target = target;
		this.methodName = methodName;
		parameters = args ?? new object[0];
	}

	// Runs the method as the engine delivers a message: any visibility, a coroutine started, an exception logged.
	public bool Execute()
	{
		return target != null && Engine.Deliver(target, methodName, parameters.Length > 0 ? parameters[0] : null);
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (var d in list.ToArray()) d.Execute();
	}
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
}

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;

	public void CenterOn(Transform target)
	{
		centeredObject = target != null ? target.gameObject : null;
	}
}
