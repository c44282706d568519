/// <summary>
/// Exposes whether the implementing object is the singleton instance.
/// </summary>
interface ISingletonMonoBehaviour {
	bool isSingletonObject { get; }
}
