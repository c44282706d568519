/*
 * Sets the frame rate at start from the chosen FpsType, through the vSync count or a target frame
 * rate, and publishes it as GameFps. It can also show a measured rate. Each frame Update adds
 * timeScale / deltaTime and counts the frame; after interval seconds it shows their average on the
 * label, the text mesh or both, then resets.
 */
using UnityEngine;
using tk2dRuntime.TileMap;

public class Fps : MonoBehaviour
{
	int frame;
	float frameRate;
	float now_time;
	string scene_name;
	
	[System.Serializable]
	public class FpsDraw
	{
		public bool FpsDrawFlag;
		public tk2dTextMesh fps_text;
		
		public UILabel fps_label;
		
		public float interval = 1.0f;
	}
	/// <summary>
	/// FPSの種類
	/// 
	/// VSync
	/// 垂直同期がOnになっていると、実機のディスプレイ　書き換え周期である60fpsに
	/// 近づく設定よりfpsが高く振舞うことはない。
	///
	/// 現在で使用されているディスプレイの更新周期60回/秒（毎秒60フレーム）に近い音ゲーを作る場合は、上限のFPSである60FPSを目指さず、
	/// コンフィグ有効で60FPS固定にすることが望ましい
	/// 
	/// </summary>
	public enum FpsType
	{
		Fps60,
		Fps30,
		Custtom,
	}

	/// <summary>
	/// Read only when fpstype is Custtom.
	/// </summary>
	public int game_fps = 30;
	
	public FpsType fpstype;
	public FpsDraw fpsdraw;

	bool fps_set;
	
	void Awake ()
	{
	}
	
	/// <summary>
	/// Stays 0 until Start runs with one of the three listed types; the default case leaves it
	/// unchanged.
	/// </summary>
	public static int GameFps { get; private set; }

	void Start ()
	{
		switch (fpstype) {
		case FpsType.Fps60:
			// vSyncCount 1 waits for every vertical blank, which gives 60 fps on a 60 Hz display;
			// 2 waits for every second one, which gives 30.
			QualitySettings.vSyncCount = 1;
			GameFps = 60;
			break;
		case FpsType.Fps30:
			QualitySettings.vSyncCount = 2;
			GameFps = 30;
			break;
		case FpsType.Custtom:
			QualitySettings.vSyncCount = 0;
			// targetFrameRate takes effect only because vSyncCount is 0 here.
			Application.targetFrameRate = game_fps;
			GameFps = game_fps;
			break;
		default:
			QualitySettings.vSyncCount = 1;
			break;
		}
	}

	void Update ()
	{	
		if( fpsdraw.fps_label != null)
		{
			fpsdraw.fps_label.enabled = fpsdraw.FpsDrawFlag;
		}

		if (fpsdraw.fps_label != null && fpsdraw.FpsDrawFlag) {
			now_time += Time.deltaTime;
			// At timeScale 1 and deltaTime 0.02 this adds 50. A timeScale of 0.5 halves the shown
			// rate.
			frameRate += Time.timeScale / Time.deltaTime;
			frame++;
			
			if (now_time >= fpsdraw.interval) {
				// For example, three frames reading 50, 60 and 40 sum to 150, and 150 / 3 shows
				// 50.00.
				float fps = frameRate / frame;
				fpsdraw.fps_label.text = "FPS: " + fps.ToString ("00.00");
				if( fpsdraw.fps_text != null) fpsdraw.fps_text.text = "FPS: " + fps.ToString();
				now_time = 0.0f;
				frameRate = 0.0f;
				frame = 0;
			}
		}

		
		// When both the label and the text are set, the label's count above feeds both; the text
		// counts on its own only without a label.
		if( fpsdraw.fps_text == null)
		{
			return;
		}
		
		fpsdraw.fps_text.enabled = fpsdraw.FpsDrawFlag;
		
		if (fpsdraw.fps_label == null && fpsdraw.FpsDrawFlag) {
			now_time += Time.deltaTime;
			frameRate += Time.timeScale / Time.deltaTime;
			frame++;
			
			if (now_time >= fpsdraw.interval) {
				float fps = frameRate / frame;
				fpsdraw.fps_text.text = "FPS: " + fps.ToString();
				now_time = 0.0f;
				frameRate = 0.0f;
				frame = 0;
			}
		}
	}
}
