/*
 * Runs the stage editor screen. Picking a size builds a row-major grid of tappable cells under a
 * frame, and picking one of nine panel items lets the player tap cells to preview a piece and then
 * commit it. With no item chosen, tapping a shown cell selects it so it can be flipped or removed.
 * BtnPush, EmptyPush, SettingPush, ClosePush, DeletePush and ClosePush2 pass the selection between
 * them through ItemNo, CellNo and BtnPushFlg. The arrays Empty, SettingFlg and WarpSettingArry
 * share one cell index, and a neighbour table for each size drives the toy checks. It also sets
 * the sound level at start and scrolls between stage pages.
 */
using UnityEngine;

public class MakeManager : MonoBehaviour {
	public GameObject ZoomCamera;					//カメラズーム用カメラ
	public MakeCameraSetting CS;					//カメラズーム
	public GameObject Logo;							//ロゴ
	public GameObject ReturnBtn;					//戻るボタン
	public GameObject Edit;							//編集用UI
	public GameObject Delete;						//ステージ削除用UI
	
	public GameObject Stage;						//ステージ
	public GameObject UI;							//ゲームに表示するUI
	public GameObject UIList;						//ゲームに表示するUIの一覧
	/// <summary>
	/// Created in ChoiceStage with every cell parented to it, so destroying it in SaveBtnPush also
	/// destroys the whole grid of cells.
	/// </summary>
	private GameObject Frame;						//ステージのフレーム(枠)
	
	public GameObject SaveBtn;						//SAVEボタン
	public GameObject CloseBtn;						//CLOSEボタン
	public GameObject CloseBtn2;					//CLOSEボタン
	public GameObject ReversalBtn;					//反転ボタン
	public GameObject DeleteItemBtn;				//設置物削除ボタン
	public GameObject SettingBtn;					//設置ボタン
	public GameObject TestBtn;						//テストプレイボタン

	public UISprite Text;							//パネルのテキスト
	public UISprite[] Btn = new UISprite[9];		//パネルのボタン(9つ)

	public int NekokanCnt = 0;						//何匹ねこ缶ひもついたか調べる用カウンタ
	/// <summary>
	/// SettingPush sets NekokanFlg once NekokanCnt reaches this value, and BtnColliderOn then greys
	/// out Btn[0]; DeletePush lowers the count and clears the flag again.
	/// </summary>
	private int NekokanMax = 3;						//ねこ缶の最大ひも付き設置数
	private bool NekokanFlg = false;				//最大までひも付いた
	private bool PotFlg = false;					//花瓶を設置した

	private Color ColorGray = new Color(0.5f,0.5f,0.5f,1);
	private Color ColorWhite = Color.white;

	/// <summary>
	/// Set when item 6 is chosen and cleared when the first warp of a pair is committed, so it
	/// tells SettingPush whether the cell being committed opens a new pair.
	/// </summary>
	private bool Manhole = false;					//マンホール状態
	/// <summary>
	/// Starts at 1 and grows by one per committed warp, so a pair gets 1 and 2, the next pair 3 and
	/// 4; DeletePush relies on this odd/even pairing.
	/// </summary>
	private int WarpCnt = 1;						//ワープの設定数チェック用
	/// <summary>
	/// Filled in ChoiceStage in row-major order, so index = row × columns + column; for S (7
	/// columns), row 2 column 3 is 17.
	/// </summary>
	public tk2dSprite[] Empty;						//空のゲームオブジェクト格納用配列
	private float dice_size = 1.2f;					//サイコロの大きさ比べ

	/// <summary>
	/// True for cells holding a committed item, and also for the neighbours of a committed toy;
	/// BtnPush turns off the colliders of these cells.
	/// </summary>
	public bool[] SettingFlg;						//設置してあるかチェック用
	/// <summary>
	/// Holds the warp number of each cell; 0 means the cell has no warp.
	/// </summary>
	public int[] WarpSettingArry;					//ステージに設置されているワープチェック用

	/// <summary>
	/// "S", "M" or "L"; every size-dependent branch compares against exactly these strings, so any
	/// other value makes those branches do nothing.
	/// </summary>
	public string DisplaySize = string.Empty;		//3種類のステージ識別用
	/// <summary>
	/// 7 columns by 5 rows, spaced 1.2 apart and centred on 0; Y falls from the first row to the
	/// last, so row 0 is the top of the frame.
	/// </summary>
	private float[] S_Xpos = new float[7] {-3.6f,-2.4f,-1.2f, 0, 1.2f, 2.4f, 3.6f};
	private float[] S_Ypos = new float[5] { 2.4f, 1.2f, 0.0f,-1.2f,-2.4f};
	/// <summary>
	/// Row n lists the cells sharing an edge with cell n on the 7-wide grid, in index order; e.g.
	/// cell 8 has {1,7,9,15} (above, left, right, below) and corner cell 0 has only {1,7}.
	/// </summary>
	private int[][] S_PuzzleRule = new int[][]{							//小ステージにおけるオブジェのマス目の指定ルール
		new int[] {1,
			 7
		},
		new int[] {0, 
			2,	   
			8
		},
		new int[] {1, 
			3,	   
			9
		},
		new int[] {2, 
			4,	   
			10
		},
		new int[] {3, 
			5,	   
			11
		},
		new int[] {4, 
			6,	   
			12
		},
		new int[] {5, 
			13
		},
		new int[] {0, 
			8,	   
			14
		},
		new int[] {1,  
			7,	   
			9,	   
			15
		},
		new int[] {2,  
			8,	   
			10,	   
			16
		},
		new int[] {3,  
			9,	   
			11,	   
			17
		},
		new int[] {4,  
			10,	   
			12,	   
			18
		},
		new int[] {5,  
			11,	   
			13,	   
			19
		},
		new int[] {6,  
			12,	   
			20
		},
		new int[] {7,  
			15,
			21
		},
		new int[] {8,  
			14,	   
			16,	   
			22
		},
		new int[] {9,  
			15,	   
			17,	   
			23
		},
		new int[] {10,  
			16,	   
			18,	   
			24
		},
		new int[] {11,  
			17,	   
			19,	   
			25
		},
		new int[] {12,
			18,	   
			20,	   
			26
		},
		new int[] {13,  
			19,	   
			27
		},
		new int[] {14,  
			22,
			28
		},
		new int[] {15,  
			21,	   
			23,	   
			29
		},
		new int[] {16,  
			22,	   
			24,	   
			30
		},
		new int[] {17,  
			23,	   
			25,	   
			31
		},
		new int[] {18,  
			24,	   
			26,	   
			32
		},
		new int[] {19,  
			25,	   
			27,	   
			33
		},
		new int[] {20,  
			26,	   
			34
		},
		new int[] {21,  
			29
		},
		new int[] {22,  
			28,	   
			30
		},
		new int[] {23,  
			29,	   
			31
		},
		new int[] {24,  
			30,	   
			32
		},
		new int[] {25,  
			31,	   
			33
		},
		new int[] {26,  
			32,	   
			34
		},
		new int[] {27,  
			33
		}
	};
	
	/// <summary>
	/// 10 columns by 7 rows at the same 1.2 spacing, again centred on 0.
	/// </summary>
	private float[] M_Xpos = new float[10] {-5.4f,-4.2f,-3.0f,-1.8f,-0.6f, 0.6f, 1.8f, 3.0f, 4.2f, 5.4f};
	private float[] M_Ypos = new float[7] {3.6f, 2.4f, 1.2f, 0.0f, -1.2f, -2.4f, -3.6f};
	/// <summary>
	/// Same layout as the small table for a 10-wide grid; e.g. cell 11 has {1,10,12,21}.
	/// </summary>
	private int[][] M_PuzzleRule = new int[][]{			//中ステージにおけるオブジェのマス目の指定ルール
		new int[] {1 ,
			 10
		},
		new int[] {0 ,
			2,
			11
		},
		new int[] {1 ,
			3,
			12
		},
		new int[] {2 ,
			4,
			13
		},
		new int[] {3 ,
			5,
			14
		},
		new int[] {4 ,
			6,
			15
		},
		new int[] {5 ,
			7,
			16
		},
		new int[] {6 ,
			8,
			17
		},
		new int[] {7 ,
			9,
			18
		},
		new int[] {8 ,
			19
		},		
		new int[] {0 ,
			11,
			20
		},
		new int[] {1,
			10,
			12,
			21
		},
		new int[] {2 ,
			11,	   
			13,	   
			22
		},
		new int[] {3 ,
			12,	   
			14,	   
			23
		},
		new int[] {4 ,
			13,	   
			15,	   
			24
		},
		new int[] {5 ,
			14,	   
			16,	   
			25
		},
		new int[] {6 ,
			15,	   
			17,	   
			26
		},
		new int[] {7 ,
			16,	   
			18,	   
			27
		},
		new int[] {8 ,
			17,	   
			19,	   
			28
		},
		new int[] {9 ,
			18,	   
			29
		},		
		new int[] {10 ,
			21,	   
			30
		},
		new int[] {11,
			20,
			22,
			31
		},
		new int[] {12 ,
			21,	   
			23,	   
			32
		},
		new int[] {13 ,
			22,	   
			24,	   
			33
		},
		new int[] {14 ,
			23,	   
			25,	   
			34
		},
		new int[] {15 ,
			24,	   
			26,	   
			35
		},
		new int[] {16 ,
			25,	   
			27,	   
			36
		},
		new int[] {17 ,
			26,	   
			28,	   
			37
		},
		new int[] {18 ,
			27,	   
			29,	   
			38
		},
		new int[] {19 ,
			28,	   
			39
		},		
		new int[] {20 ,
			31,
			40
		},
		new int[] {21,
			30,	   
			32,	   
			41
		},
		new int[] {22,
			31,	   
			33,	   
			42
		},
		new int[] {23 ,
			32,	   
			34,	   
			43
		},
		new int[] {24 ,
			33,	   
			35,	   
			44
		},
		new int[] {25 ,
			34,	   
			36,	   
			45
		},
		new int[] {26 ,
			35,	   
			37,	   
			46
		},
		new int[] {27 ,
			36,	   
			38,	  
			47
		},
		new int[] {28 ,
			37,	   
			39,	   
			48
		},
		new int[] {29 ,
			38,	  
			49
		},		
		new int[] {30 ,
			41,	 
			50
		},
		new int[] {31,
			40,
			42,
			51
		},
		new int[] {32 ,
			41,	   
			43,	   
			52
		},
		new int[] {33 ,
			42,	   
			44,	   
			53
		},
		new int[] {34 ,
			43,	   
			45,	   
			54
		},
		new int[] {35 ,
			44,	   
			46,	   
			55
		},
		new int[] {36 ,
			45,	   
			47,	   
			56
		},
		new int[] {37 ,
			46,	   
			48,	   
			57
		},
		new int[] {38 ,
			47,	  
			49,	  
			58
		},
		new int[] {39 ,
			48, 	  
			59
		},		
		new int[] {40,
			51,	  
			60
		},
		new int[] {41,
			50,
			52,	   
			61
		},
		new int[] {42 ,
			51,	   
			53,	   
			62
		},
		new int[] {43 ,
			52,	   
			54,	   
			63
		},
		new int[] {44 ,
			53,	   
			55,	   
			64
		},
		new int[] {45 ,
			54,	   
			56,	   
			65
		},
		new int[] {46 ,
			55,	   
			57,	   
			66
		},
		new int[] {47 ,
			56,	   
			58,	  
			67
		},
		new int[] {48 ,
			57,	   
			59,	   
			68
		},
		new int[] {49 ,
			58,	  
			69
		},		
		new int[] {50 ,
			61
		},
		new int[] {51 ,
			60,
			62
		},
		new int[] {52 ,
			61,
			63
		},
		new int[] {53 ,
			62,	   
			64
		},
		new int[] {54 ,
			63,	   
			65
		},
		new int[] {55 ,
			64,	   
			66
		},
		new int[] {56 ,
			65,	   
			67
		},
		new int[] {57 ,
			66,	   
			68
		},
		new int[] {58 ,
			67,	   
			69
		},
		new int[] {59 ,
			68
		}
	};
	
	/// <summary>
	/// 13 columns by 9 rows at 1.2 spacing, giving 117 cells.
	/// </summary>
	private float[] L_Xpos = new float[13] {-7.2f,-6.0f,-4.8f,-3.6f,-2.4f,-1.2f, 0, 1.2f, 2.4f, 3.6f, 4.8f, 6.0f, 7.2f};
	private float[] L_Ypos = new float[9] { 4.8f, 3.6f, 2.4f, 1.2f, 0 ,-1.2f, -2.4f, -3.6f, -4.8f};
	/// <summary>
	/// Same layout for a 13-wide grid; e.g. cell 14 has {1,13,15,27}.
	/// </summary>
	private int[][] L_PuzzleRule = new int[][]{				//大ステージにおけるオブジェのマス目の指定ルール
		new	int[] {1 ,
			  13
		},
		new	int[] {0 ,
			  2,
			 14
		},
		new	int[] {1 ,
			  3,
			 15
		},
		new	int[] {2 ,
			  4,
			 16
		},
		new	int[] {3 ,
			  5,
			 17
		},
		new	int[] {4 ,
			  6,
			 18
		},
		new	int[] {5 ,
			  7,
			 19
		},
		new	int[] {6 ,
			  8,
			 20
		},
		new	int[] {7 ,
			  9,
			 21
		},
		new	int[] {8 ,
			 10,
			 22
		},
		new	int[] {9 ,
			 11,
			 23
		},
		new	int[] {10 ,
			 12,
		 	 24
		},
		new	int[] {11 ,
			 25
		},
		new	int[] {0 ,
			 14,
			 26
		},
		new	int[] {1 ,
			 13,
			 15,
		 	 27
		},
		new	int[] {2 ,
			 14,
			 16,
		 	 28
		},
		new	int[] {3 ,
			 15,
			 17,
		 	 29
		},
		new	int[] {4 ,
			 16,
			 18,
		 	 30
		},
		new	int[] {5 ,
			 17,
			 19,
		 	 31
		},
		new	int[] {6 ,
			 18,
			 20,
		 	 32
		},
		new	int[] {7 ,
			 19,
			 21,
		 	 33
		},
		new	int[] {8 ,
			 20,
			 22,
		 	 34
		},
		new	int[] {9 ,
			 21,
			 23,
		 	 35
		},
		new	int[] {10,
			 22,
			 24,
		 	 36
		},
		new	int[] {11,
			 23,
			 25,
		 	 37
		},
		new	int[] {12,
			 24,
		 	 38
		},
		new	int[] {13,
			 27,
		 	 39
		},
		new	int[] {14,
			 26,
			 28,
		 	 40
		},
		new	int[] {15,
			 27,
			 29,
		 	 41
		},
		new	int[] {16,
			 28,
			 30,
		 	 42
		},
		new	int[] {17,
			 29,
			 31,
		 	 43
		},
		new	int[] {18,
			 30,
			 32,
		 	 44
		},
		new	int[] {19,
			 31,
			 33,
		 	 45
		},
		new	int[] {20,
			 32,
			 34,
		 	 46
		},
		new	int[] {21,
			 33,
			 35,
		 	 47
		},
		new	int[] {22,
			 34,
			 36,
		 	 48
		},
		new	int[] {23,
			 35,
			 37,
		 	 49
		},
		new	int[] {24,
			 36,
			 38,
		 	 50
		},
		new	int[] {25,
			 37,
		 	 51
		},
		new	int[] {26,
			 40,
		 	 52
		},
		new	int[] {27,
			 39,
			 41,
		 	 53
		},
		new	int[] {28,
			 40,
			 42,
		 	 54
		},
		new	int[] {29,
			 41,
			 43,
		 	 55
		},
		new	int[] {30,
			 42,
			 44,
		 	 56
		},
		new	int[] {31,
			 43,
			 45,
		 	 57
		},
		new	int[] {32,
			 44,
			 46,
		 	 58
		},
		new	int[] {33,
			 45,
			 47,
		 	 59
		},
		new	int[] {34,
			 46,
			 48,
		 	 60
		},
		new	int[] {35,
			 47,
			 49,
		 	 61
		},
		new	int[] {36,
			 48,
			 50,
		 	 62
		},
		new	int[] {37,
			 49,
			 51,
		 	 63
		},
		new	int[] {38,
			 50,
		 	 64
		},
		new	int[] {39,
			 53,
		 	 65
		},
		new	int[] {40,
			 52,
			 54,
		 	 66
		},
		new	int[] {41,
			 53,
			 55,
		 	 67
		},
		new	int[] {42,
			 54,
			 56,
		 	 68
		},
		new	int[] {43,
			 55,
			 57,
		 	 69
		},
		new	int[] {44,
			 56,
			 58,
		 	 70
		},
		new	int[] {45,
			 57,
			 59,
		 	 71
		},
		new	int[] {46,
			 58,
			 60,
		 	 72
		},
		new	int[] {47,
			 59,
			 61,
		 	 73
		},
		new	int[] {48,
			 60,
			 62,
		 	 74
		},
		new	int[] {49,
			 61,
			 63,
		 	 75
		},
		new	int[] {50,
			 62,
			 64,
		 	 76
		},
		new	int[] {51,
			 63,
		 	 77
		},
		new	int[] {52,
			 66,
		 	 78
		},
		new	int[] {53,
			 65,
			 67,
		 	 79
		},
		new	int[] {54,
			 66,
			 68,
		 	 80
		},
		new	int[] {55,
			 67,
			 69,
		 	 81
		},
		new	int[] {56,
			 68,
			 70,
		 	 82
		},
		new	int[] {57,
			 69,
			 71,
		 	 83
		},
		new	int[] {58,
			 70,
			 72,
		 	 84
		},
		new	int[] {59,
			 71,
			 73,
		 	 85
		},
		new	int[] {60,
			 72,
			 74,
		 	 86
		},
		new	int[] {61,
			 73,
			 75,
		 	 87
		},
		new	int[] {62,
			 74,
			 76,
		 	 88
		},
		new	int[] {63,
			 75,
			 77,
		 	 89
		},
		new	int[] {64,
			 76,
			 90
		},
		new	int[] {65,
			 79,
		 	 91
		},
		new	int[] {66,
			 78,
			 80,
		 	 92
		},
		new	int[] {67,
			 79,
			 81,
		 	 93
		},
		new	int[] {68,
			 80,
			 82,
		 	 94
		},
		new	int[] {69,
			 81,
			 83,
		 	 95
		},
		new	int[] {70,
			 82,
			 84,
		 	 96
		},
		new	int[] {71,
			 83,
			 85,
		 	 97
		},
		new	int[] {72,
			 84,
			 86,
		 	 98
		},
		new	int[] {73,
			 85,
			 87,
		 	 99
		},
		new	int[] {74,
			 86,
			 88,
		 	 100
		},
		new	int[] {75,
			 87,
			 89,
		 	 101
		},
		new	int[] {76,
			 88,
			 90,
		 	 102
		},
		new	int[] {77,
			 89,
		 	 103
		},
		new	int[] {78,
			 92,
		 	 104
		},
		new	int[] {79,
			 91,
			 93,
		 	 105
		},
		new	int[] {80,
			 92,
			 94,
		 	 106
		},
		new	int[] {81,
			 93,
			 95,
		 	 107
		},
		new	int[] {82,
			 94,
			 96,
		 	 108
		},
		new	int[] {83,
			 95,
			 97,
		 	 109
		},
		new	int[] {84,
			 96,
			 98,
		 	 110
		},
		new	int[] {85,
			 97,
			 99,
		 	 111
		},
		new	int[] {86,
			 98,
			100,
		 	 112
		},
		new	int[] {87,
			 99,
			101,
		 	 113
		},
		new	int[] {88,
			 100,
			102,
		 	 114
		},
		new	int[] {89,
			 101,
			103,
		 	 115
		},
		new	int[] {90,
			 102,
		 	 116
		},
		new	int[] {91,
			 105
		},
		new	int[] {92,
			 104,
			 106
		},
		new	int[] {93,
			 105,
			 107
		},
		new	int[] {94,
			 106,
			 108
		},
		new	int[] {95,
			 107,
			 109
		},
		new	int[] {96,
			 108,
			 110
		},
		new	int[] {97,
			 109,
			 111
		},
		new	int[] {98,
			 110,
			 112
		},
		new	int[] {99,
			 111,
			 113
		},
		new	int[] {100,
			 112,
			 114
		},
		new	int[] {101,
			 113,
			 115
		},
		new	int[] {102,
			 114,
			 116
		},
		new	int[] {103,
			 115
		}
	};

	/// <summary>
	/// Index of the selected or previewed cell, kept as a string and read back with int.Parse;
	/// empty means no cell is selected.
	/// </summary>
	public string CellNo = string.Empty;	//マス目の番号チェック用

	/// <summary>
	/// 0 means no item is chosen, and a cell tap then selects the cell for deletion; 1 to 8 pick
	/// the sprite that EmptyPush places.
	/// </summary>
	public int ItemNo = 0;				//設置するオブジェの番号格納
	/// <summary>
	/// Set when the toy check already passed in the !BtnPushFlg branch of EmptyPush, so the item
	/// switch below skips a second check and resets the flag.
	/// </summary>
	private bool ToyOk = false;			//おもちゃの設置が２つ以上の調整
	/// <summary>
	/// True right after an item is chosen, so the first cell tap has no earlier preview to erase;
	/// EmptyPush clears it after each preview.
	/// </summary>
	public bool BtnPushFlg = false;		//ボタンを押した状態如何で空のゲームオブジェクトのコライダーのオンオフ判定

	public GameObject RightBtn;			//右に移動ボタン
	public GameObject LeftBtn;			//左に移動ボタン
	public UICenterOnChild Child;		//ボタンで移動ステージのくっつくスクリプト
	public Transform[] MakeStage;		//移動先のステージ
	/// <summary>
	/// Index into MakeStage of the page now shown, from 0 to MakeStage.Length - 1.
	/// </summary>
	public int ScrollCnt = 0;			//何回ボタンを押して移動したか調べる用
	                                      
	// Use this for initialization
	void Start () {
		// The saved switch defaults to "on"; only the exact string "off" mutes both categories,
		// and the select music is still started, just at zero volume.
		string Voi = PlayerPrefs.GetString("SoundSwicth", "on");
		if(Voi == "off") {															//音量が0になってたならセレクトBGMも鳴らさない
			AudioController.GetCategory("BGM").Volume = 0f;
		 	AudioController.GetCategory("SE").Volume = 0;
		}
		AudioController.PlayMusic("セレクト");
	}
	//タイトルに戻る
	public void TitleScene() {
		AudioController.Play("決定");					//ボタンを押した音
		Application.LoadLevel("Title");
	}
	//ステージ保存
	public void SaveBtnPush() {
		AudioController.Play("決定");					//ボタンを押した音
		// Only hides the editor UI and restores the title-side UI; the cells go with the frame as
		// its children.
		Destroy(Frame);
		ZoomCamera.SetActive(false);
		Logo.SetActive(true);
		ReturnBtn.SetActive(true);
		UI.SetActive(false);
		UIList.SetActive(false);
		Edit.SetActive(true);
	}
	
	//ステージを作る
	public void MakeBtnPush() {
		AudioController.Play("決定");					//ボタンを押した音
		Stage.SetActive(true);							//ステージのサイズ指定
	}
	//ステージのサイズ決定
	public void ChoiceStage(string Size)
	{
		AudioController.Play("決定");					//ボタンを押した音
		// i becomes the column count, b the row count, and a the running cell index across both
		// loops.
		int i = 0;
		int b = 0;
		int a = 0;
		DisplaySize = Size;								//サイズ指定
		// Each size loads its own frame prefab and sets CS.ZoomNo to 0, 1 or 2 before StageSetting
		// calls CS._Start.
		if(DisplaySize == "S") {
			Frame = (GameObject)Instantiate(Resources.Load("GameFrame7_5"));
			i = S_Xpos.Length;
			b = S_Ypos.Length;
			CS.ZoomNo = 0;
		}
		if(DisplaySize == "M") {
			Frame = (GameObject)Instantiate(Resources.Load("GameFrame10_7"));
			i = M_Xpos.Length;
			b = M_Ypos.Length;
			CS.ZoomNo = 1;
		}
		if(DisplaySize == "L") {
			Frame = (GameObject)Instantiate(Resources.Load("GameFrame13_9"));
			i = L_Xpos.Length;
			b = L_Ypos.Length;
			CS.ZoomNo = 2;
		}
		
		// All three arrays are rebuilt together so they share one index; S gives 35 cells, M gives
		// 70 and L gives 117.
		Empty = new tk2dSprite[i * b];					//ゲームオブジェクトが入る配列用意
		WarpSettingArry = new int[Empty.Length];		//ワープ設置数チェック用配列
		SettingFlg = new bool[Empty.Length];			//オブジェ設置チェック用配列
		for(int y = 0; y < b; y++) {
			for(int t = 0; t < i; t++) {
				// Rows run in the outer loop and columns in the inner one, so a = y × i + t,
				// matching the neighbour tables.
				GameObject CreateEmpty = (GameObject)Instantiate(Resources.Load("Empty"));
				CreateEmpty.transform.parent = Frame.transform;
				if(DisplaySize == "S")
				CreateEmpty.transform.localPosition = new Vector3(S_Xpos[t], S_Ypos[y], 0);
				if(DisplaySize == "M")
				CreateEmpty.transform.localPosition = new Vector3(M_Xpos[t], M_Ypos[y], 0);
				if(DisplaySize == "L")
				CreateEmpty.transform.localPosition = new Vector3(L_Xpos[t], L_Ypos[y], 0);
				// The name suffix equals the array index, e.g. "Empty17" is Empty[17].
				CreateEmpty.name = "Empty" + a.ToString();
				Empty[a] =  CreateEmpty.GetComponent<tk2dSprite>();
				a++;
			}
		}
		//ゴールを一つめに置けないようにしておく
		MyException.SetActive(Empty[i *(b - 1)], false);

		// The call just above passes index i × (b - 1), the leftmost cell of the bottom row: 28
		// for S, 60 for M, 104 for L.
		StageSetting();
	}

	//ステージ作成に関する私的な設定
	private void StageSetting() {
		// Must run after ChoiceStage has created Frame and set CS.ZoomNo, since it renames the
		// frame and starts the zoom script.
		Frame.name = "Frame";							//ステージのフレーム名を変える
		ZoomCamera.SetActive(true);						//ズーム用カメラをオン
		Stage.SetActive(false);							//ステージのサイズを選択するUIオフ
		Logo.SetActive(false);							//ロゴをオフ
		ReturnBtn.SetActive(false);						//タイトルに戻るボタンをオフ
		UI.SetActive(true);								//ステージ作成用UIをオン
		UIList.SetActive(true);							//UIの一覧用UIをオン
		Edit.SetActive(false);							//ステージ編集一覧用UIをオフ
		CS._Start();									//カメラズーム用スクリプトを起動
	}
	//UIパネルのボタンが押された
	public void BtnPush(string BtnName) {
		AudioController.Play("決定");
		// Locks and greys the whole panel while an item is being placed; BtnColliderOn is the only
		// place that unlocks it.
		for(int i = 0; i < Btn.Length; i++) {			//パネルのボタンのコライダーオフにしておく
			Btn[i].collider2D.enabled = false;
			Btn[i].color = ColorGray;
		}
		
		// Takes everything from character 3 on as the item number, e.g. "Btn6" gives 6; a name
		// without digits there makes int.Parse throw.
		ItemNo = int.Parse(BtnName.Substring(3));		//押されたボタンの名前から番号を取得
		if(ItemNo == 1) {								//取得した番号がねこ缶ならテキストの変更
			Text.spriteName = "テキスト(エディットねこ缶)";
		}
		if(ItemNo == 6 && !Manhole) {					//ワープが押されたならマンホール状態にする
			Manhole = true;
		}
		
		// Items 2, 5 and 7 place Water, Board_h and Dog, the sprites ReversalPush can flip or
		// swap.
		if(ItemNo == 2 || ItemNo == 5 || ItemNo == 7) {	//水状態か犬か板状態なら反転ボタンを表示
			ReversalBtn.SetActive(true);
		}
		
		CloseBtn.SetActive(true);						//閉じるボタンをオンにする
		SettingBtn.SetActive(true);						//設置ボタンオン
		BtnPushFlg = true;								//押されたかどうかのチェック用変数判定を真にする
		// Cells already holding an item, or next to a committed toy, stop taking taps, so a
		// preview cannot land on them.
		for(int i = 0; i < Empty.Length; i++) {			//空のゲームオブジェクトの判定をオフ
			if(SettingFlg[i]) {							//ステージのマスに設置してあったらコライダーオフ
				Empty[i].gameObject.collider2D.enabled = false;
			}
		}
	}
	//マスを押して設置する
	public void EmptyPush(int No) {
		// Handles three cases: select for deletion when ItemNo is 0, first preview after an item
		// press, and moving an existing preview to another cell.
		Debug.Log("空のゲームオブジェクト");
		AudioController.Play("決定");					//ボタンを押した音
		//ボタンを押さず消去ボタンの場合
		if(ItemNo == 0) {
			// Only a shown cell can be selected; hidden cells still show "white" and are ignored.
			if(Empty[No].gameObject.renderer.enabled) {
				if(ItemNo == 0) {						//削除用のに設置してあるやつなら判別
					string SpriteName = Empty[No].GetCurrentSpriteDef().name;
					if(SpriteName == "Water" || SpriteName == "Board_h" || SpriteName == "Board_v" || SpriteName == "Dog") {
						ReversalBtn.SetActive(true);
					}
				}
				CloseBtn2.SetActive(true);				//削除用UIオン
				DeleteItemBtn.SetActive(true);			
				CellNo = No.ToString();					//削除用に名前を保存
			}
			return;
		}
		// A preview already exists at CellNo, so it is hidden and reset to "white" before the new
		// cell gets the sprite; that reset also lets ToySettingCheck count the old cell as free.
		if(!BtnPushFlg) {								//ボタンを押した後違うボタンを押した場合元のを消す
			int intCasEmpty = int.Parse(CellNo);		//保存してた名前をインデックスに変換
			// For a toy, the neighbour check runs before the old preview is erased, so a refused
			// cell leaves the earlier preview in place.
			if(ItemNo == 3) {							//押されたのがおもちゃかどうか
				bool Flg = ToySettingCheck(No);			//おもちゃを設置できるかどうかの判別
				if(!Flg) {
					return;
				}
				ToyOk = true;							//おもちゃを真にすることでおもちゃの設置が２回と言うことにする
			}
			// This sprite name is read but not used below.
			string SpriteName = Empty[intCasEmpty].GetCurrentSpriteDef().name;	//押されていた物の状態を取得
			if(Empty[intCasEmpty].gameObject.renderer.enabled) {	//押された状態を消して白状態にする
				Empty[intCasEmpty].gameObject.renderer.enabled = false;
				Empty[intCasEmpty].transform.localScale = Vector3.one;
				Empty[intCasEmpty].SetSprite("white");
			}
		}
		// If ItemNo is outside 1 to 8, ThingsName stays empty and that empty name is passed to
		// SetSprite.
		string ThingsName = string.Empty;
		if(ItemNo == 1) {								//押されたアイテムの番号から設置する切り替え
			ThingsName = "Nekokan";
		}
		if(ItemNo == 2) {
			ThingsName = "Water";
		}
		if(ItemNo == 3) {
			ThingsName = "Toy";
			if(!ToyOk) {								//おもちゃを押した後他のおもちゃ以外を押した場合はおもちゃ設置できるかチェック
				bool Flg = ToySettingCheck(No);
				if(!Flg) {
					return;
				}
			} else {									//おもちゃが真のままなら偽に
				ToyOk = false;
			}
		}
		if(ItemNo == 4) {
			ThingsName = "Powder";
		}
		if(ItemNo == 5) {
			ThingsName = "Board_h";
		}
		if(ItemNo == 6) {
			ThingsName = "Warp";
		}
		if(ItemNo == 7) {
			ThingsName = "Dog";
		}
		if(ItemNo == 8) {								//番号を元に設置
			ThingsName = "Pot";
		}
		
		// Records the previewed cell so ClosePush can hide it, SettingPush can commit it, or the
		// next tap can erase it.
		CellNo = No.ToString();							//マスの名前を保存
		Empty[No].gameObject.renderer.enabled = true;	//アイテムを設置
		Empty[No].SetSprite(ThingsName);

		// From now on every further tap counts as a move, so the branch at the top of this method
		// erases the current preview first.
		BtnPushFlg = false;								//押された判定を偽に
	}
	
	/// <summary>
	/// Counts the neighbours of cell No, from the table for the current size, whose sprite is
	/// "white" or "Toy"; it returns true only if every neighbour counts. For S cell 0 with
	/// neighbours {1,7}, a Water on cell 7 gives 1 of 2 and returns false. It also returns false
	/// when DisplaySize is not S, M or L.
	/// </summary>
	private bool ToySettingCheck(int No) {
		int Flg = 0;
		bool Checkok = false;
		if(DisplaySize == "S") {
			for(int i = 0; i < S_PuzzleRule[No].Length; i++) {
				if(Empty[S_PuzzleRule[No][i]].GetCurrentSpriteDef().name == "white" || 
					Empty[S_PuzzleRule[No][i]].GetCurrentSpriteDef().name == "Toy") {
					Flg++;
				}
			}
			if(Flg == S_PuzzleRule[No].Length) {
				Checkok = true;
			} else {
				Checkok = false;
			}
		}
		if(DisplaySize == "M") {
			for(int i = 0; i < M_PuzzleRule[No].Length; i++) {
				if(Empty[M_PuzzleRule[No][i]].GetCurrentSpriteDef().name == "white" || 
					Empty[M_PuzzleRule[No][i]].GetCurrentSpriteDef().name == "Toy") {
					Flg++;
				}
			}
			if(Flg == M_PuzzleRule[No].Length) {
				Checkok = true;
			} else {
				Checkok = false;
			}
		}
		if(DisplaySize == "L") {
			for(int i = 0; i < L_PuzzleRule[No].Length; i++) {
				if(Empty[L_PuzzleRule[No][i]].GetCurrentSpriteDef().name == "white" || 
					Empty[L_PuzzleRule[No][i]].GetCurrentSpriteDef().name == "Toy") {
					Flg++;
				}
			}
			if(Flg == L_PuzzleRule[No].Length) {
				Checkok = true;
			} else {
				Checkok = false;
			}
		}
		return Checkok;
	}
	
	//設置したオブジェを削除する
	public void DeletePush() {
		Debug.Log("削除ボタンおした");
		AudioController.Play("決定");					//ボタンを押した音
		// With no selection this skips the removal but still closes the delete UI and unlocks the
		// buttons.
		if(CellNo != string.Empty) {
			int No = int.Parse(CellNo);					//削除用に保存しておいたマスの名前から配列のインデックス変換
			string SpriteName = Empty[No].GetCurrentSpriteDef().name;	//状態を取得
			SettingFlg[No] = false;						//設置していないと変更
			if(Empty[No].gameObject.renderer.enabled) {	//表示され消して白い状態にしておく
				Empty[No].gameObject.renderer.enabled = false;
				Empty[No].transform.localScale = Vector3.one;
				Empty[No].SetSprite("white");
			}
			// Undoes the neighbour flags that SettingPush set for a committed toy, so those cells
			// can take taps again.
			if(SpriteName == "Toy") {					//おもちゃだったなら設置しているただの缶判定をは消す
				if(DisplaySize == "S") {
					for(int i = 0; i < S_PuzzleRule[No].Length; i++) {
						SettingFlg[S_PuzzleRule[No][i]] = false;
					}
				}
				if(DisplaySize == "M") {
					for(int i = 0; i < M_PuzzleRule[No].Length; i++) {
						SettingFlg[M_PuzzleRule[No][i]] = false;
					}
				}
				if(DisplaySize == "L") {
					for(int i = 0; i < L_PuzzleRule[No].Length; i++) {
						SettingFlg[L_PuzzleRule[No][i]] = false;
					}
				}
			}
			if(SpriteName == "Nekokan") {				//ねこ缶だったならひも付きカウントを下げる
				NekokanCnt--;
				NekokanFlg = false;
			}
			if(SpriteName == "Pot") {					//花瓶だったならまた設置できるように
				PotFlg = false;
			}
			// A warp is removed together with its partner, matched by number.
			if(SpriteName == "Warp") {					//ワープだったならワープの対象の配列に置いてある値をなくす
				int Now = WarpSettingArry[No];
				int Other = 0;
				// Odd numbers pair with the next number and even ones with the previous: 3 pairs
				// with 4, and 4 with 3.
				if(Now % 2 == 1) {						//奇数なら一個足して偶数なら一個引いておく
					Other = Now + 1;
				} else {
					Other = Now - 1;
				}
				// Scans every cell, so both ends of the pair are hidden, set back to "white" and
				// unflagged wherever they are.
				for(int i = 0; i < WarpSettingArry.Length; i++) {	//一致する数値が入っていたらなくして設置判定をなくす
					if(WarpSettingArry[i] == Now || WarpSettingArry[i] == Other) {
						WarpSettingArry[i] = 0;
						SettingFlg[i] = false;
						if(Empty[i].gameObject.renderer.enabled) {
							Empty[i].gameObject.renderer.enabled = false;
							Empty[i].SetSprite("white");
						}
					}
				}
			} 
			CellNo = string.Empty;					
		}
		// Returns to select mode so the next cell tap opens the delete UI again.
		ItemNo = 0;										//削除用に保存していた名前をなくすアイテムの番号を0に
		CloseBtn2.SetActive(false);						//削除用UIを消す
		DeleteItemBtn.SetActive(false);
		if(ReversalBtn.activeSelf) {					//反転ボタンを押したならオフする
			ReversalBtn.SetActive(false);
		}
		BtnColliderOn();								//コライダーをオン
	}
	//削除用の閉じるボタン
	public void ClosePush2() {	
		AudioController.Play("決定");					//ボタンを押した音
		// Cancels a deletion selection and changes nothing on the grid.
		CellNo = string.Empty;							//削除用に保存していた名前をなくす
		ItemNo = 0;										//アイテムの番号を0に
		CloseBtn2.SetActive(false);						//削除用UIを消す
		DeleteItemBtn.SetActive(false);
		if(ReversalBtn.activeSelf) {					//反転ボタンを押したならオフする
			ReversalBtn.SetActive(false);
		}
		BtnColliderOn();								//コライダーをオン
	}
	//設置用UIの閉じるボタン
	public void ClosePush() {
		AudioController.Play("決定");					//ボタンを押した音
		// Cancels placement: CellNo here is an uncommitted preview, so hiding it and resetting it
		// to "white" removes it without touching SettingFlg.
		if(CellNo != string.Empty) {
			int No = int.Parse(CellNo);					//設置用UIで保存していた名前をインデックスに変換して
			if(Empty[No].gameObject.renderer.enabled) {	//マスが押されてる状態なら白い状態にする
				Empty[No].gameObject.renderer.enabled = false;
				Empty[No].transform.localScale = Vector3.one;
				Empty[No].SetSprite("white");
			}
			CellNo = string.Empty;						//保存している名前をなくす
		}
		ItemNo = 0;										//アイテムの番号を０に
		CloseBtn.SetActive(false);						//設置用UIを消す
		SettingBtn.SetActive(false);
		if(ReversalBtn.activeSelf) {					//反転ボタンを押したならオフする
			ReversalBtn.SetActive(false);
		}
		BtnColliderOn();								//コライダーをオン
	}
	/// <summary>
	/// Keeps warp mode for the second end of a pair: the cleared CellNo and BtnPushFlg = true make
	/// the next tap a fresh first preview, so it neither parses the empty CellNo nor erases the
	/// warp just committed. Hiding CloseBtn forces the pair to be finished.
	/// </summary>
	public void WarpSetting() {
		CellNo = string.Empty;
		ItemNo = 6;
		CloseBtn.SetActive(false);
		BtnPushFlg = true;
	}
	//設置ボタン押されたら
	public void SettingPush() {
		AudioController.Play("決定");					//ボタンを押した音
		if(CellNo == string.Empty) {					//マスが押されていなければ設置しない
			return;
		}
		// Commits the previewed cell: it sets the flags and counters that later lock cells and
		// buttons, then returns the UI to select mode.
		int No = int.Parse(CellNo);						//名前をインデックスに変換
		string SpriteName = Empty[No].GetCurrentSpriteDef().name;	//押されているマスから状態取得
		SettingFlg[No] = true;							//設置したと言うことで配列の同じところを真に
		// A toy also marks every neighbour as taken, so BtnPush keeps their colliders off;
		// DeletePush clears them again.
		if(SpriteName == "Toy") {						//設置したのがおもちゃなら+８にただの缶判定を真に
			if(DisplaySize == "S") {
				for(int i = 0; i < S_PuzzleRule[No].Length; i++) {
					SettingFlg[S_PuzzleRule[No][i]] = true;
				}
			}
			if(DisplaySize == "M") {
				for(int i = 0; i < M_PuzzleRule[No].Length; i++) {
					SettingFlg[M_PuzzleRule[No][i]] = true;
				}
			}
			if(DisplaySize == "L") {
				for(int i = 0; i < L_PuzzleRule[No].Length; i++) {
					SettingFlg[L_PuzzleRule[No][i]] = true;
				}
			}
		}
		if(SpriteName == "Nekokan") {					//ねこ缶を設置したことによねこ缶数が最大になったら
			NekokanCnt++;								//ねこ缶を設置できないようにする
			// Equality test against the limit of 3, so the panel button is greyed on the third
			// committed Nekokan.
			if(NekokanCnt == NekokanMax) {
				NekokanFlg = true;
			}
		}
		if(SpriteName == "Pot") {
			PotFlg = true;
		}
		if(SpriteName == "Warp") {
			// First warp of a pair: it gets an odd number, e.g. 1.
			if(Manhole) {								//マンホール状態になっていたら配置してからワープを設置
				// Stays off only until the next BtnColliderOn call, which turns every cell
				// collider back on.
				Empty[No].collider2D.enabled = false;	//同じマスを二回押されたら行けないのと勿体無いので設置後このマスはコライダーをオフに
				Manhole = false;
				WarpSetting();
				WarpSettingArry[No] = WarpCnt;
				WarpCnt++;
				// Returns early, skipping the UI reset below, so the panel stays locked until the
				// partner warp is committed.
				return;
			} else {									//違うなら設置　WarpCnt変数が+-を起用したワープにどうかの判別にもなっている
				// Second warp of a pair: it gets the following even number, e.g. 2, and falls
				// through to the normal reset.
				WarpSettingArry[No] = WarpCnt;
				WarpCnt++;
			}
		}
		CellNo = string.Empty;							//押されてたマスの名前をなくす
		ItemNo = 0;										//アイテムの番号をなくす
		if(CloseBtn.activeSelf) {						//設置用UIを消してコライダーかけて反転ボタンもオフ
			CloseBtn.SetActive(false);
		}
		SettingBtn.SetActive(false);
		if(ReversalBtn.activeSelf) {
			ReversalBtn.SetActive(false);
		}
		BtnColliderOn();
	}
	
	//反転ボタンが押されたら反転させる処理
	public void ReversalPush() {
		AudioController.Play("決定");					//ボタンを押した音
		if(CellNo == string.Empty) {					//マスが押されていなければ反転しない
			return;
		}
		// CellNo is the selected or previewed cell; the button only has an effect for the sprite
		// names checked below.
		int No = int.Parse(CellNo);						//反転させるマスの配列名
		string SpriteName = Empty[No].GetCurrentSpriteDef().name;

		if(SpriteName == "Water" || SpriteName == "Dog") {					//水か犬なら左右反転の処理
			// Flips only the X sign, e.g. 1 becomes -1 and back to 1; Y and Z are forced to 1.
			// Clearing a cell resets the scale to Vector3.one.
			Empty[No].transform.localScale = new Vector3(Empty[No].transform.localScale.x * -1	,1, 1);
				
		}
		// Swaps between the horizontal and vertical board sprites on every press.
		if(SpriteName == "Board_h" || SpriteName == "Board_v") {			//入れ替える
			if(Empty[No].GetCurrentSpriteDef().name == "Board_h") {
				Empty[No].SetSprite("Board_v");
			} else {
				Empty[No].SetSprite("Board_h");
			}
		}
	}
	

	//設置用UIか削除用UI押したらコライダーを復活
	void BtnColliderOn() {
		// Re-enables every cell and every panel button, including cells turned off by BtnPush or
		// SettingPush, then reapplies the two item limits.
		for(int i = 0; i < Empty.Length; i++) {
			Empty[i].gameObject.collider2D.enabled = true;
		}
		for(int i = 0; i < Btn.Length; i++) {
			Btn[i].collider2D.enabled = true;
			Btn[i].color = ColorWhite;
		}
		// Nekokan is locked once its limit is reached, and Pot once one has been committed
		// (PotFlg); each unlocks after a matching DeletePush.
		if(NekokanFlg) {						//ねこ缶の設置数が最大なら押せないようにする
			Btn[0].collider2D.enabled = false;
			Btn[0].color = ColorGray;
		}
		if(PotFlg) {							//花瓶の設置数が最大なら押せないようにする
			Btn[7].collider2D.enabled = false;
			Btn[7].color = ColorGray;
		}
	}
	//移動用ボタン
	public void ArrowBtnPush(string name)
	{
		AudioController.Play("決定");					//ボタンを押した音
		if(name == "RightBtn") {						//押されたボタンの名前が右なら
			ScrollCnt++;								//カウントを増やし
			// ScrollCnt moves without a bounds check; hiding the arrows keeps it in range. With 3
			// pages, two right presses reach index 2 and hide RightBtn.
			if(ScrollCnt == MakeStage.Length - 1) {		//カウントの数値が移動可能な要素を行ったら右に行くボタンをオフ
				RightBtn.SetActive(false);
			}
			if(!LeftBtn.activeSelf) {					//カウントの数値が移動可能な要素を行ったら左に戻るボタンをオン
				LeftBtn.SetActive(true);
			}
		}
		
		if(name == "LeftBtn") {							//押されたボタンの名前が左なら
			ScrollCnt--;								//カウントを減らし
			if(ScrollCnt == 0) {						//カウントが０になったら左にいくボタンをオフ
				LeftBtn.SetActive(false);
			}
			if(!RightBtn.activeSelf) {					//カウントの数値が移動可能な要素を行ったら右に行くボタンをオン
				RightBtn.SetActive(true);
			}
		}
		// Centres the view on the page at the new index after the arrow buttons have been updated.
		Child.CenterOn(MakeStage[ScrollCnt]);			//移動先に合わせて止まる
	}
}
