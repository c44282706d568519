/*
 * Runs the title screen: applies the saved sound switch, waits for user registration to finish,
 * starts the title music, then shows either the ActPackage panel or, after a short delay, the
 * banner ad. Closing the panel shows the banner instead. Menu buttons load their scenes through
 * SelectSecene, whose ScreenFlg lets only the first press switch scenes.
 */
using UnityEngine;
using System.Collections;

public class TitleBehavior : MonoBehaviour {

	//===================== オブジェクトを取得 =====================//
			
	        private bool ScreenFlg = false;   //捲れ防止フラグ    
    public  RegistMember rm;
    public  ActPackage actpackage;    //ActPackageスクリプトを取得

	// Use this for initialization
	IEnumerator Start()
    {
        string SoundSwicth = PlayerPrefs.GetString("SoundSwicth", "on");
        if (SoundSwicth == "off")
        {
            AudioController.GetCategory("BGM").Volume = 0;
            AudioController.GetCategory("SE").Volume = 0;
        }

        //ユーザー情報の登録
        yield return StartCoroutine(rm.Start_Regist());

        AudioController.PlayMusic("タイトル");

        // When the panel is shown the coroutine ends here, and the banner waits for
        // OnActPackageClose.
        if (actpackage.EnableDisplay() && !actpackage.ViewStat)
        {
            actpackage.Display();
            yield break;
        }
        yield return new WaitForSeconds(0.1f);
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.AdShowBanner();
        }
	}

    public void OnActPackageClose()
    {
        AudioController.Play("決定");
        if (Singleton<AdManager>.Instance != null)
        {
            Singleton<AdManager>.Instance.AdShowBanner();
        }
        actpackage.Close();
    }
	//============== スタートボタン ==============//
		
	public void GoStart()
	{
        // Marks the title as the previous screen, so the select screen skips its large ad chance,
        // which needs "GameMain".
        PlayerPrefs.SetString("ScreenChange", "Title");
        SelectSecene("StageSelect");
	}
    
	//============== 作るボタン ==============//
		
	public void GoMake()
	{
        SelectSecene("Make");
	}
    
	//============== どんなねこ？ボタン ==============//
    public void GoLook()
    {
        SelectSecene("Look");
    }

	//============== シーン切り替え処理の前にキューアを判定 ==============//
		
	private void SelectSecene(string SeceneName)
	{
		if (ScreenFlg == true) return;
		AudioController.Play("決定");
		ScreenFlg = true;
    	Application.LoadLevel(SeceneName);
	}
}
