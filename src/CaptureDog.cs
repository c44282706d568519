using UnityEngine;
/// <summary>
/// 休んでいるスプライト切り替え
/// </summary>
public class CaptureDog : MonoBehaviour {
	//変数
	public UISprite Sprite;

	/// <summary>
	/// スプライトを切り替える
	/// </summary>
	/// <param name="Name">スプライトの名前</param>
	public void SpriteChange(string Name)
	{
		// Resizes the widget to the new sprite's own size, since sprites can differ in size.
		Sprite.spriteName = Name;
		Sprite.MakePixelPerfect();
	}
}
