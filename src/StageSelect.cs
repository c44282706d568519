/*
 * Runs the stage select screen: it unlocks stage buttons from saved clear flags, may show a large
 * ad after a game, applies the sound setting and scrolls to the page holding the last played
 * stage. Picking a stage and then a cat saves both to PlayerPrefs and loads GameMain. ScrollCnt
 * tracks the centered Stage page, and ScreenFlg stops further scene switches once one starts.
 */
using UnityEngine;
using System.Collections;

public class StageSelect : MonoBehaviour {

    //===================== オブジェクトを取得 =====================//

            private bool ScreenFlg = false;   //捲れ防止フラグ
    public  GameObject Cat;              //ねこ
    public  GameObject Cat2;             //ねこ
    public  GameObject Cat3;             //ねこ
    public  GameObject RightBtn;
    public  GameObject LeftBtn;
    public  UICenterOnChild Child;
    public  Transform[] Stage;
            /// <summary>
            /// One slot per stage; St[i] is the button named "St" + (i+1).
            /// </summary>
            private GameObject[] St;

    //===================== 変数の宣言 =====================//

            private int ScrollCnt = 0;//スクロールカウント
            private int CatNo;
            private int StageNo;
            private int OldStageNo;

            private string DisplaySize = string.Empty;
            private Color DispColor = Color.white;
    public  GameObject Rectangle;

    void Awake()
    {
        St = new GameObject[Constans.stagenum];
        for (int i = 0; i < St.Length; i++)
        {
            St[i] = GameObject.Find("St" + (i+1));
        }
        for (int i = 0; i < St.Length; i++)
        {
            // A stage counts as cleared only when its saved value is exactly "clear"; a missing
            // key gives an empty string and takes the else branch.
            string ClearSave = PlayerPrefs.GetString("ClearStage" + (i + 1), string.Empty);
            if (ClearSave == "clear")
            {
                St[i].collider2D.enabled = true;
                St[i].SendMessage("_Start");
                // A cleared stage also unlocks the next one, e.g. i=2 (stage 3 cleared) enables
                // St3 and St4; the check keeps the last stage from indexing past the array.
                if (i + 1 != Constans.stagenum)
                {
                    St[i + 1].collider2D.enabled = true;
                    St[i + 1].SendMessage("_Start");
                }
            }
            else
            {
                // Stage 1 is selectable even with no save data.
                if (i == 0)
                {
                    St[i].collider2D.enabled = true;
                }
            }
        }
    }

    public void RectangleUnDisp()
    {
        if (Singleton<AdManager>.Instance != null)
        {
            Rectangle.SetActive(false);
            Singleton<AdManager>.Instance.AdShowIcon();
            Singleton<AdManager>.Instance.AdHideBigBanner();
        } 
    }

    IEnumerator Start()
    {
        string ScreenChange = PlayerPrefs.GetString("ScreenChange");
        // The large ad is only tried after returning from GameMain; Random.Range(0,100) gives 0 to
        // 99, so the default rate 50 shows it for 0 to 49.
        if (Singleton<AdManager>.Instance != null && ScreenChange == "GameMain")
        {
            if (PlayerPrefs.GetString("ResultRectangleDisp", "undisp") == "undisp")
            {
                int rate = PlayerPrefs.GetInt("rectangledisp", 50);
                if (Random.Range(0, 100) < rate)
                { 
                    PlayerPrefs.SetString("ResultRectangleDisp", "undisp");
                    yield return new WaitForSeconds(0.01f);
                    Singleton<AdManager>.Instance.AdHideIcon();
                    Singleton<AdManager>.Instance.AdShowBigBanner();
                    Rectangle.SetActive(true);
                }
            }
        }

        string SoundSwicth = PlayerPrefs.GetString("SoundSwicth", "on");
        if (SoundSwicth == "off")
        {
            AudioController.GetCategory("BGM").Volume = 0;
            AudioController.GetCategory("SE").Volume = 0;
        }
        AudioController.PlayMusic("セレクト");
        // Defaults to 0, so a first visit stays on page 0.
        OldStageNo = PlayerPrefs.GetInt("StageNo", 0);
        Debug.Log("前回のステージは ==" + OldStageNo);
        yield return new WaitForSeconds(0.01f);
        // Pages hold ten stages each: stage 15 ends on page 1 with the left arrow shown; stage 25
        // passes both checks and ends on page 2 with the right arrow hidden.
        if (OldStageNo > 10)
        {
            LeftBtn.SetActive(true);
            ScrollCnt = 1;
            Child.CenterOn(Stage[ScrollCnt]);
        }
        if (OldStageNo > 20)
        {
            RightBtn.SetActive(false);
            ScrollCnt = 2;
            Child.CenterOn(Stage[ScrollCnt]);
        }
    }

    //============== 戻る処理 ==============//

    public void GoReturn()
    {
        // Back works in two steps: an open Cat view is only closed and the pending choice cleared;
        // otherwise Title loads unless a switch already began.
        if (Singleton<AdManager>.Instance != null) { Singleton<AdManager>.Instance.AdShowIcon(); }
        AudioController.Play("キャンセル");
        if (Cat.activeSelf == true)
        {
            Cat.SetActive(false);
            CatNo = 0;
            StageNo = 0;
            DisplaySize = string.Empty;
            return;
        }
        if (ScreenFlg == true) return;

        SelectSecene("Title");
    }

    //============== ステージ選択 ==============//

    public void GoStageSelect(string name)
    {
        if (Singleton<AdManager>.Instance != null) { Singleton<AdManager>.Instance.AdHideIcon(); }
        AudioController.Play("決定");

        // Stage button names are "St" plus the number, so "St12" gives 12 and size "M"; numbers
        // above 30 keep the previous size.
        StageNo = int.Parse(name.Substring(2));
        if (StageNo <= 10) { DisplaySize = "S"; }
        if (StageNo > 10 && StageNo <= 20) { DisplaySize = "M"; }
        if (StageNo > 20 && StageNo <= 30){ DisplaySize = "L"; }

        Cat.SetActive(true);
    }

    //============== シーン切り替え処理の前にキューアを判定 ==============//

    public void GoGame(string name)
    {
        AudioController.Play("決定");
        if (ScreenFlg == true) return;

        // A cat button name such as "Cat2" gives 2.
        CatNo = int.Parse(name.Substring(3));
        PlayerPrefs.SetInt("CatNo", CatNo);
        PlayerPrefs.SetInt("StageNo", StageNo);
        PlayerPrefs.SetString("DisplaySize", DisplaySize);
        SelectSecene("GameMain");
    }
    //============== シーン切り替え処理 ==============//

    private void SelectSecene(string SeceneName)
    {
        // Set before loading so handlers that check it stop acting during the load.
        ScreenFlg = true;
        Application.LoadLevel(SeceneName);
    }

    /// <summary>
    /// Moves one page per arrow and hides the arrow at either end: with three pages, Right from
    /// page 1 gives ScrollCnt 2 and hides RightBtn. Any other name only recenters the current page.
    /// </summary>
    public void ArrowBtnPush(string name)
    {
        AudioController.Play("決定");
        if (name == "RightBtn")
        {
            ScrollCnt++;
            if (ScrollCnt == Stage.Length-1)
            {
                RightBtn.SetActive(false);
            }
            if (LeftBtn.activeSelf == false)
            {
                LeftBtn.SetActive(true);
            }
        }
        if (name == "LeftBtn")
        {
            ScrollCnt--;
            if (ScrollCnt == 0)
            {
                LeftBtn.SetActive(false);
            }
            if (RightBtn.activeSelf == false)
            {
                RightBtn.SetActive(true);
            }
        }
        Child.CenterOn(Stage[ScrollCnt]);
    }
}
