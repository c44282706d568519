using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ゲームメインのマネージャー：ステージを読み込み、GOでねこを歩かせ、ギミックの処理をしてクリアかゲームオーバーを出す
/// </summary>
public class Manager : MonoBehaviour {
	public UIManager UI;							//UIマネージャー
	public CameraSetting CS;						//カメラズーム
	public TutoManager Tuto;						//チュートリアル
	public GameObject Clear;						//クリア画面
	public GameObject GameOver;						//ゲームオーバー画面

	public bool AnimeStart = false;					//ねこが歩いているか
	public bool PlayGame = false;					//一時停止していないか
	public float Speed;								//1フレームに進む距離
	public float BoostSpeed2;						//おもちゃにとびかかる速さ
	public int StageNo;
	public string DisplaySize;
	private int CatNo;

	private float CellSize = 1.2f;					//マス目の大きさ(MakeManagerと同じ)
	private int Columns;
	private int Rows;
	private GameObject Stage;
	private Transform Neko;
	private Dictionary<Vector2, List<GameObject>> Cells = new Dictionary<Vector2, List<GameObject>>();
	private Vector2 NowCell;						//いまいるマス
	private Vector2 Heading;						//進む向き(1マス単位、列は右が+、行は下が+)
	private bool Pounce = false;					//おもちゃにとびかかっている
	private bool Dizzy = false;						//またたびでふらふら
	private Board InBoard;							//通過中のダンボール
	private int NekokanCnt = 0;						//拾ったねこ缶の数

	void Start () {
		StageNo = PlayerPrefs.GetInt("StageNo", 1);
		DisplaySize = PlayerPrefs.GetString("DisplaySize", "S");
		CatNo = PlayerPrefs.GetInt("CatNo", 1);
		Speed = 0.02f;
		BoostSpeed2 = Speed * 1.5f;
		PlayGame = true;
		if (PlayerPrefs.GetString("SoundSwicth", "on") == "off") {
			AudioController.GetCategory("BGM").Volume = 0;
			AudioController.GetCategory("SE").Volume = 0;
		}
		AudioController.PlayMusic("待機");

		//ステージの読み込み
		Stage = (GameObject)Instantiate(Resources.Load("Stage" + StageNo));
		int zoom = DisplaySize == "L" ? 2 : DisplaySize == "M" ? 1 : 0;
		Columns = new int[] { 7, 10, 13 }[zoom];
		Rows = new int[] { 5, 7, 9 }[zoom];
		foreach (Transform child in Stage.transform) {
			Vector2 cell = CellOf(child.localPosition);
			if (child.name == "Neko") {
				Neko = child;
				NowCell = cell;
				continue;
			}
			if (!Cells.ContainsKey(cell)) {
				Cells.Add(cell, new List<GameObject>());
			}
			Cells[cell].Add(child.gameObject);
		}
		//どのねこが歩くか
		tk2dSprite cat = Neko.GetComponent<tk2dSprite>();
		if (cat != null) {
			cat.SetSprite("Cat" + CatNo);
		}
		Heading = Neko.localScale.x < 0 ? new Vector2(-1, 0) : new Vector2(1, 0);

		CS.ZoomNo = zoom;
		CS._Start();
		//セリフのあるステージだけチュートリアル
		if (StageNo - 1 < Tuto.TutoLine.Length && Tuto.TutoLine[StageNo - 1].Length > 0) {
			Tuto.SendMessage("_Start");
		}
		if (PlayerPrefs.GetString("OnMoreScene") == "ok") {
			PlayerPrefs.SetString("OnMoreScene", string.Empty);
			if (Singleton<AdManager>.Instance != null) {
				Singleton<AdManager>.Instance.MoreApp();
			}
		}
	}

	//GOボタン
	public void GameStart() {
		AnimeStart = true;
	}

	void Update () {
		if (!AnimeStart || !PlayGame) {
			return;
		}
		float speed = Pounce ? BoostSpeed2 : Speed;
		Vector3 target = PosOf(NowCell + Heading);
		Vector3 pos = Neko.localPosition;
		Vector3 diff = target - pos;
		if (diff.magnitude <= speed) {
			Neko.localPosition = target;
			NowCell = NowCell + Heading;
			Arrive();
		} else {
			Neko.localPosition = pos + diff.normalized * speed;
		}
	}

	//マスに着いたときの処理
	void Arrive() {
		if (NowCell.x < 0 || NowCell.x >= Columns || NowCell.y < 0 || NowCell.y >= Rows) {
			GameOverStart("Out");
			return;
		}
		if (InBoard != null) {
			InBoard.MaskOff();
			InBoard = null;
		}
		DogEfect dog = DogAt(NowCell);
		if (dog != null) {
			AnimeStart = false;
			dog.Efect();
			return;
		}
		Pounce = false;
		GameObject thing = ThingAt(NowCell);
		string name = thing == null ? string.Empty : thing.name;
		if (Dizzy && (name == "Water" || name == "Toy" || name == "Powder")) {
			name = string.Empty;
		} else if (name != string.Empty) {
			Dizzy = false;
		}
		if (name == "Nekokan") {
			thing.SetActive(false);
			NekokanCnt = Mathf.Min(NekokanCnt + 1, 3);
		} else if (name == "Water") {
			//1なら右回り、-1なら左回り(行は下が+なので右回りは(x, y)→(-y, x))
			Heading = thing.transform.localScale.x < 0 ? new Vector2(Heading.y, -Heading.x) : new Vector2(-Heading.y, Heading.x);
		} else if (name == "Board") {
			bool vertical = thing.GetComponent<tk2dSprite>().GetCurrentSpriteDef().name == "Board_v";
			if (vertical == (Heading.x == 0)) {
				InBoard = thing.GetComponent<Board>();
				if (vertical) {
					InBoard.VMaskOn();
				} else {
					InBoard.HMaskOn();
				}
			} else {
				Heading = -Heading;
			}
		} else if (name.StartsWith("Warp")) {
			int no = int.Parse(name.Substring(4));
			Transform other = Stage.transform.FindChild("Warp" + (no % 2 == 1 ? no + 1 : no - 1));
			NowCell = CellOf(other.localPosition);
			Neko.localPosition = PosOf(NowCell);
			other.GetComponent<Warp>().MaskOn();
		} else if (name == "Powder") {
			Dizzy = true;
		} else if (name == "Pot") {
			AnimeStart = false;
			Clear.SetActive(true);
			Clear.SendMessage("AnimeStart", NekokanCnt);
			UI.BannerDisp();
			return;
		}
		//となりのおもちゃにとびかかる(うしろは見ない)
		if (!Dizzy) {
			Vector2[] looks = { Heading, new Vector2(Heading.y, -Heading.x), new Vector2(-Heading.y, Heading.x) };
			foreach (Vector2 look in looks) {
				GameObject toy = ThingAt(NowCell + look);
				if (toy != null && toy.name == "Toy") {
					Heading = look;
					Pounce = true;
					break;
				}
			}
		}
	}

	//犬のいるマスか、犬が向いている2マスなら捕まる
	DogEfect DogAt(Vector2 cell) {
		foreach (List<GameObject> things in Cells.Values) {
			foreach (GameObject thing in things) {
				if (thing.name != "Dog") {
					continue;
				}
				Vector2 dogcell = CellOf(thing.transform.localPosition);
				tk2dSpriteAnimator anime = thing.GetComponent<tk2dSpriteAnimator>();
				float x = anime.IsPlaying("Dog_up_right") || anime.IsPlaying("Dog_down_right") ? 1 : -1;
				float y = anime.IsPlaying("Dog_up_left") || anime.IsPlaying("Dog_up_right") ? 1 : -1;
				if (cell == dogcell || cell == dogcell + new Vector2(x, 0) || cell == dogcell + new Vector2(0, -y)) {
					return thing.GetComponent<DogEfect>();
				}
			}
		}
		return null;
	}

	GameObject ThingAt(Vector2 cell) {
		List<GameObject> things;
		if (!Cells.TryGetValue(cell, out things)) {
			return null;
		}
		foreach (GameObject thing in things) {
			if (thing.activeSelf) {
				return thing;
			}
		}
		return null;
	}

	//マスの番号(列, 行：上から)と位置の変換
	Vector2 CellOf(Vector3 pos) {
		return new Vector2(Mathf.RoundToInt(pos.x / CellSize + (Columns - 1) / 2f), Mathf.RoundToInt((Rows - 1) / 2f - pos.y / CellSize));
	}

	Vector3 PosOf(Vector2 cell) {
		return new Vector3((cell.x - (Columns - 1) / 2f) * CellSize, ((Rows - 1) / 2f - cell.y) * CellSize, 0);
	}

	//犬に捕まったとき(DogEfectから)
	void GameOverDogStart() {
		GameOverStart("Dog");
	}

	void GameOverStart(string reason) {
		AnimeStart = false;
		GameOver.SetActive(true);
		GameOver.SendMessage("AnimeStart", reason);
	}
}
