using UnityEngine;

public class MakeStage : MonoBehaviour {
	private UILabel No;				//ステージナンバー用
	public GameObject MakeBtn;		//作るボタン
	public GameObject EditBtn;		//編集するボタン
	public GameObject DeleteBtn;	//削除するボタン
	public GameObject Delete;		//削除用UI
	// Use this for initialization
	void Start () {
		No = transform.FindChild("No").gameObject.GetComponent<UILabel>();	//ステージナンバー用ラベルを取得
		// Everything after the first nine characters of the object name is treated as the stage
		// number.
		string Name = gameObject.name.Substring(9);							//ステージの名前から数字だけを抜き出してラベルに代入
		// The label is padded to three digits: "7" becomes "007" and "12" becomes "012"; longer
		// numbers are shown as they are.
		if(Name.Length == 1) {												//数字が一桁なら0補填して二桁に
			No.text = "00" + Name;
		} else if(Name.Length == 2) {
		No.text = "0"  + Name;									//数字が二桁なら0補填して0xxにする
		} else {
			No.text = Name;										//三桁以上ならそのまま
		}
		MakeBtn = transform.FindChild("MakeBtn").gameObject;
		EditBtn = transform.FindChild("EditBtn").gameObject;
		DeleteBtn = transform.FindChild("DeleteBtn").gameObject;
		EditBtn.SetActive(false);
		DeleteBtn.SetActive(false);
	}
	
	//ステージ作成されてなかったら作成
	public void MakeBtnPush()
	{
		// Forwards to the scene object named "Manager" by name, so renaming that object breaks the
		// make button.
		GameObject.Find("Manager").SendMessage("MakeBtnPush");
	}
	
	public void EditBtnPush()
	{
	}

	//作成されてたら削除確認用にUIオン
	public void DeleteBtnPush()
	{
		Delete.SetActive(true);
	}
}
