// Stand-in for the 2D Toolkit sprite, animator, camera and text mesh that src/ uses (no 2D Toolkit here).
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dSprite : MonoBehaviour
{
	public string CurrentSprite;
	public Color color = Color.white;

	public void SetSprite(string name)
	{
		CurrentSprite = name;
	}

	public tk2dSpriteDefinition GetCurrentSpriteDef()
	{
		return new tk2dSpriteDefinition { name = CurrentSprite };
	}

	public Bounds GetUntrimmedBounds()
	{
		return new Bounds(Vector3.zero, GetComponent<Renderer>().size);
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }
	public string CurrentClipName { get; private set; }
	public float ClipTimeSeconds { get; private set; }

	public void Play(string clip)
	{
		if (Playing && CurrentClipName == clip) return;
		CurrentClipName = clip;
		ClipTimeSeconds = 0;
		Playing = true;
	}

	public bool IsPlaying(string clip)
	{
		return Playing && CurrentClipName == clip;
	}

	public virtual void LateUpdate()
	{
		UpdateAnimation(Time.deltaTime);
	}

	public void UpdateAnimation(float deltaTime)
	{
		if (Playing) ClipTimeSeconds += deltaTime;
	}
}

[RequireComponent(typeof(Camera))]
public class tk2dCamera : MonoBehaviour
{
	public float ZoomFactor = 1;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dButton : MonoBehaviour { }

public class tk2dSpriteCollectionData : MonoBehaviour { }
