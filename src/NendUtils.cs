/// <summary>
/// Finds a scene object by name and returns its Nend banner or icon component, or default(T) when
/// no object has that name.
/// </summary>
public class NendUtils
{
	public static NendAdBanner GetBannerComponent(string gameObjectName)
	{
		return GetNendComponent<NendAdBanner>(gameObjectName);
	}

	public static NendAdIcon GetIconComponent(string gameObjectName)
	{
		return GetNendComponent<NendAdIcon>(gameObjectName);
	}

	private static T GetNendComponent<T>(string gameObjectName) where T : NendAd
	{
		UnityEngine.GameObject obj = UnityEngine.GameObject.Find(gameObjectName);
		if (null != obj)
		{
			return obj.GetComponent<T>();
		}
		return default(T);
	}
}
