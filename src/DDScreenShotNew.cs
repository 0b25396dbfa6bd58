/*
 * Saves a PNG capture of the game view into the process's working directory. GetScreenShotFromMenu
 * finds this component on a ScreenShot child of ShareComponents or DDShareComponents and calls
 * GetScreenShot. GetScreenShot starts a coroutine that reads the full screen once rendering is
 * done, fixes the edge pixels, encodes the image and writes the file. The device size tables only
 * feed the file name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DDScreenShotNew : MonoBehaviour
{
	private int mIndex = 0;
	/// <summary>
	/// Device resolutions in pixels, matched by index with the labels in mFBLStr.
	/// </summary>
	private Vector2[] mFBLSize = new Vector2[] {
		new Vector2(1125,2436),//iPhoneX   面板较长
		new Vector2(1440,2960),//SamSung S8 面板次之
		new Vector2(1242,2208),//iPhone5-8  5以上就是这个标准
		new Vector2(480,800),//Android
		new Vector2(640,960),//iPhone4
		new Vector2(768,1024),//iPad
	};
	private string[] mFBLStr = new string[] {
		"H键帮，iPhoneX   9:19.5",
		"H键帮，SamSungS8 9:18.5",
		"H键帮，iPhone5-8 9:16",
		"H键帮，Android   9:15",
		"H键帮，iPhone4   9:13.5",
		"H键帮，iPad      9:12",
	};
	private float mWindowH;


	private static string sFirstCallSceneName = null;
	public static void FirstCallFromScene(Scene scene)
	{
		if (sFirstCallSceneName == null)
		{
			sFirstCallSceneName = scene.name;
		}
	}
	void Awake()
	{

	}

	public void Start()
	{
	}

	void Update()
	{
	}
	public static void GetScreenShotFromMenu()
	{
		bool mFullCapture = true;
		if (mFullCapture)
		{
			// Lookup is by name, trying ShareComponents first; the ScreenShot child must exist and
			// carry this component.
			var shareComponents = GameObject.Find("ShareComponents");
			if (!shareComponents)
			{
				shareComponents = GameObject.Find("DDShareComponents");
			}
			var child = shareComponents.transform.Find("ScreenShot");
			DDScreenShotNew dDScreenShot = child.GetComponent<DDScreenShotNew>();
			dDScreenShot.GetScreenShot();
		}
		else
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string time = RENLAVO.DDDateTool.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff");
			sb.Append("dd截屏_").Append(time).Append(".png");
			string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + "\\" + sb.ToString();
			Debug.Log(path);
			Application.CaptureScreenshot(path);
		}
	}

	private string getFileName()
	{
		// 创建文件
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		string time = RENLAVO.DDDateTool.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff");
		// The size part of the name comes from mFBLSize[mIndex] rather than from the captured
		// screen, and the milliseconds in the time keep apart captures made within the same
		// second.
		sb.Append("dd截屏_").Append(mFBLSize[mIndex].x).Append('x').Append(mFBLSize[mIndex].y).Append('_').Append(time).Append(".png");
		return sb.ToString();
	}

	/// <summary>
	/// 截屏A：这个和游戏窗口不是同尺寸的，适应截取辅助控件
	/// </summary>
	public void GetScreenShot()
	{
		string saveFolder = System.Environment.CurrentDirectory;
		var rect = new Rect(0, 0, Screen.width, Screen.height);
		StartCoroutine(CaptureScreenshotNormal(rect, saveFolder, getFileName()));
	}

	IEnumerator CaptureScreenshotNormal(Rect rect, string savePath, string fileName)
	{
		// Waiting for the end of the frame lets rendering finish, so ReadPixels copies a complete
		// frame.
		yield return new WaitForEndOfFrame();

		Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
		// ReadPixels copies the screen rect from the active render target into the texture,
		// starting at its (0, 0). Each outermost row and column is then overwritten with the line
		// just inside it; on a 1080 by 1920 capture, column 1078 is copied to column 1079 and row
		// 1918 to row 1919.
		screenShot.ReadPixels(rect, 0, 0, false);
		//((x , y , width, height))
		{
			// 最左边 1 列
			Color[] colors = screenShot.GetPixels(1, 0, 1, (int)rect.height);
			// (0,y,,)为左侧边缘
			screenShot.SetPixels(0, 0, 1, (int)rect.height, colors);

		}
		{
			// 最下边1行
			Color[] colors = screenShot.GetPixels(0, 1, (int)rect.width, 1);
			// (x,0,,)为下方边缘
			screenShot.SetPixels(0, 0, (int)rect.width, 1, colors);
		}
		{
			// 最上边1行
			Color[] colors = screenShot.GetPixels(0, (int)(rect.height-2), (int)rect.width, 1);
			// (x,height-1,,)为最顶边缘
			screenShot.SetPixels(0, (int)(rect.height - 1), (int)rect.width, 1, colors);
		}
		{
			// 最右边1列
			Color[] colors = screenShot.GetPixels((int)(rect.width - 2), 0, 1, (int)rect.height);
			// (width-1,y,,)为右方边缘
			screenShot.SetPixels((int)(rect.width-1), 0, 1, (int)rect.height, colors);
		}

		screenShot.Apply();
		byte[] bytes = screenShot.EncodeToPNG();
		// The texture is destroyed once it is encoded, since only the bytes are kept.
		GameObject.Destroy(screenShot);

		string finalPath = System.IO.Path.Combine(savePath, fileName);
		System.IO.File.WriteAllBytes(finalPath, bytes);

		Debug.Log("截屏了一张图片:" + finalPath);
	}
}
