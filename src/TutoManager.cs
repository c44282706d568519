/*
 * Shows the tutorial text for the current stage. _Start locks the menu, zoom and go buttons and,
 * two seconds later, shows the first line of that stage's TutoLine row; NextText and BackText step
 * Cnt through the row, hiding each arrow at its end, and CloseText hides the panel and unlocks the
 * buttons. Cnt is shared by both stepping methods.
 */
using UnityEngine;
using System.Collections;

public class TutoManager : MonoBehaviour {

    public GameObject   MenuBtn;
    public GameObject   ZoomBtn;
    public GameObject   GoBtn;

    public GameObject   Tuto;
    public UILabel      TutoLabel;
    public GameObject   BackBtn;
    public GameObject   NextBtn;

    private int         StageNo;
    public int          Cnt = 0;
    /// <summary>
    /// One row per stage, indexed by stage number minus one; "\n" marks line breaks in the label.
    /// </summary>
    public string[][] TutoLine = {
        //ステージ１
        new string[] {"ねこちゃんの日課は\nおさんぽの後に\nお気に入りの土鍋で\nくつろぐことだよ", "だから無事に土鍋まで\nたどりつけるように\n手助けしてあげてね", "道に落ちている\nねこ缶は必ず拾う\n必要はないけど\n拾うとよろこぶよ", "ではまず\nねこちゃんの苦手な\nねこ水をタップして\n方向を切り替えてみよう","土鍋までの\n進路が確保できたら\nすたーとボタンを\n押してね"},
        //ステージ２
        new string[] {"ねこちゃんは\nおもちゃのそばを通ると\nとびかかるよ\nそれも計算に入れてね"},
        //ステージ３
        new string[] {"ねこちゃんが\n通れるように\nダンボールの向きを\n切り替えてね"},
        //ステージ４
        new string[] {"マンホールは\n同じ番号どうしが\nつながってるよ", "入った時の進行方向と\n同じ方向に出ていくよ"},
        //ステージ５
        new string[] {"近所でも有名な\nゴールデンレトリバーの\n兄弟がいるよ", "ねこちゃんのことが\n大好きで\n一緒に遊びたがるよ", "ねこちゃんも\n嫌いではないけど\nちょっとしつこいから\n困ってるんだよ","こっそり背後を\n通れるように\nタップで向きを\n切り替えてあげてね"},
        //ステージ６
        new string[] { "ねこちゃんは大好きな\nまたたびを食べると\n少しの間だけ\nふらふらになっちゃうよ","ふらふらの間は\n『ねこ水』『おもちゃ』\n『別のまたたび』\nを無視して通過しちゃうよ", "それ以外のギミックに\n当たるまで\n効果がつづくから\nよく考えてね" },
        //ステージ７
        new string[] { },
        //ステージ８
        new string[] { },
        //ステージ９
        new string[] { },
        //ステージ１０
        new string[] { },
        //ステージ１１
        new string[] { "ねこちゃんの行動範囲が\nちょっとだけ広がったよ\nこれからは\nずーむ機能が役に立つよ"
                     , "全体を見わたす大きさ\n操作しやすい大きさ\nねこちゃんを\nじっくり見る大きさ"
                     ,"ずーむボタンで\n自由に切り替えてね"
        },
    }; 

	// Use this for initialization
	void _Start()
    {
        MenuBtn.collider2D.enabled = false;
        ZoomBtn.collider2D.enabled = false;
        GoBtn.collider2D.enabled = false;
        // Saved stage numbers start at 1, so stage 4 reads row 3.
        StageNo = PlayerPrefs.GetInt("StageNo",0) - 1;
        StartCoroutine(TutoStart());
	}

    IEnumerator TutoStart()
    {
        yield return new WaitForSeconds(2f);
        TutoLabel.text = TutoLine[StageNo][0];
        Tuto.SetActive(true);
        // A row with a single line never shows the Next arrow.
        if (TutoLine[StageNo].Length > 1)
        {
            NextBtn.SetActive(true);
        }

    }

    public void CloseText()
    {
        MenuBtn.collider2D.enabled = true;
        ZoomBtn.collider2D.enabled = true;
        GoBtn.collider2D.enabled = true;
        AudioController.Play("決定");
        Tuto.SetActive(false);

    }

    public void NextText()
    {
        AudioController.Play("決定");
        if (BackBtn.activeSelf == false)
        {
            BackBtn.SetActive(true);      
        }
        Cnt++;
        TutoLabel.text = TutoLine[StageNo][Cnt];
        if (TutoLine[StageNo].Length - 1 == Cnt)
        {
            NextBtn.SetActive(false);
        }
    }

    public void BackText()
    {
        AudioController.Play("決定");
        if (NextBtn.activeSelf == false)
        {
            NextBtn.SetActive(true);
        }
        Cnt--;
        TutoLabel.text = TutoLine[StageNo][Cnt];
        // Returning to the first line hides BackBtn.
        if (Cnt == 0)
        {
            BackBtn.SetActive(false);
        }
    }
}
