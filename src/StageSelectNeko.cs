/*
 * Sets this object's UISprite to the fixed sprite prefix plus the given number, then resizes it to
 * the image.
 */
using UnityEngine;

public class StageSelectNeko : MonoBehaviour {
    UISprite Neko;

	// Use this for initialization
	void Start () {
	    //UISpriteのコンポーネントを取得する
        Neko = this.gameObject.GetComponent<UISprite>();
	
	}

    public void AnimationChange(int No)
    {
        Neko.spriteName = "ミケ(待機)" + No;
        Neko.MakePixelPerfect();
    }

}
