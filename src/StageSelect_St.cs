/*
 * Sets up one stage button when sent _Start: an enabled button gets a white label, and the saved
 * star count for its stage number turns on that many star sprites.
 */
using UnityEngine;

public class StageSelect_St : MonoBehaviour
{

    public  UILabel Label;
    private int     Star;
    private Color   Default = Color.white;

    void _Start()
    {
        if(base.gameObject.collider2D.enabled == true)
        {
            Label = base.gameObject.transform.FindChild("Label").GetComponent<UILabel>();
            Label.color = Default;
        }

        Star = PlayerPrefs.GetInt("ClearStar" + base.gameObject.name.Substring(2), 0);
        // With three stars saved, Star0, Star1 and Star2 are shown.
        for (int i = 0; i < Star; i++)
        {
            base.gameObject.transform.FindChild("Star" + i).GetComponent<UISprite>().enabled = true;
        }
    }

}
