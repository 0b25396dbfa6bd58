// Around the game (jobs A1-A4): sound and music, sharing, rating, more apps, mail, the screenshot
// and the decoration behaviours under the frame loop.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Example;
using RENLAVO;
using TalroDor;
using TalroDor.SharingSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	public class AroundTests
	{
		/// <summary>
		/// Counts audio sources that are playing with loop set, which are the music tracks. A count
		/// of 1 means a single track plays, and 0 means music is silent.
		/// </summary>
		static int Loops() { return Object.FindObjectsOfType<AudioSource>().Count(s => s.isPlaying && s.loop); }

		[Fact]
		public void SoundsArePooledMusicIsOneTrackAndAudioOffSilencesBoth()
		{
			Play.ToMain();
			AudioSource click = GamePool.SpawnAS点击按钮声音();
			Assert.True(click.isPlaying && click.clip.name == "Audio点击按钮");
			// After 1.2 seconds the click has ended and its object is inactive, which is why the
			// next spawn hands back the same source.
			Engine.Run(1.2f);
			Assert.False(click.gameObject.activeSelf);
			Assert.Same(click, GamePool.SpawnAS点击按钮声音());
			Transform canvas = GameObject.Find("Canvas").transform;
			// Two menu clicks in a row give the same source even though the first one is still
			// playing.
			Assert.Same(canvas.SpawnCDDJSY菜单点击声音(), canvas.SpawnCDDJSY菜单点击声音());
			// The sprite spawned under the canvas belongs to the "main" scene, not to
			// DontDestroyOnLoad.
			Assert.Equal("main", canvas.SpawnXJL小精灵().scene.name);
			ParticleSystem sparks = canvas.SpawnCDLZ菜单粒子();
			Assert.True(sparks.isPlaying);
			Engine.Run(2.1f);
			Assert.False(sparks.gameObject.activeSelf);
			// Registers a resource that builds a particle system with loop set. Unlike the
			// one-shot sparks, it must still be active after the same 2.1 seconds.
			UnityEngine.Resources.Table["looping"] = () => Engine.CreateAsset("looping", go => go.AddComponent<ParticleSystem>().loop = true);
			ParticleSystem looping = DDPool.SpawnPS(canvas.gameObject.scene, "looping");
			Engine.Run(2.1f);
			Assert.True(looping.gameObject.activeSelf);

			// The menu music is started first and the game music after it, yet only one looping
			// track remains, and it carries the game clip.
			GamePool.SpawnASBackgroundMusic背景声音();
			GamePool.Game背景音();
			Assert.Equal(1, Loops());
			Assert.Equal("Audio游戏背景", DDPool.sGlobalMusic.clip.name);
			// The finally block turns audio and music back on even when an assertion fails, so the
			// settings don't carry into other tests.
			try
			{
				DDPool.SetAudioEnabled(false);
				DDPool.SetMusicEnabled(false);
				GamePool.Game背景音();
				// With audio off, spawning a sound gives null instead of a source.
				Assert.Null(GamePool.SpawnAS失败声音());
				Assert.Equal(0, Loops());
			}
			finally
			{
				DDPool.SetAudioEnabled(true);
				DDPool.SetMusicEnabled(true);
			}
		}

		[Fact]
		public void ShareTakesAScreenshotAndSharesItsTextAndRateMoreAppsAndSupportMailGoToThePhone()
		{
			Play.ToMain();
			// Remembers how many native calls were recorded so far, so that only the calls made by
			// this test are checked further down.
			int calls = AndroidJavaObject.Calls.Count;
			DDShare.DoShareNative("Best 10");
			// Sharing needs a frame: after 0.1 seconds the share has its screenshot sprite.
			Engine.Run(0.1f);
			Assert.NotNull(VSSHARE.shareInstance().spriteGO);
			// The shared text is the given text followed by the invite with both store links. The
			// Android link ends with Application.identifier.
			Assert.Equal("Native: Best 10 I'm playing Block Puzzle, Get it here, iOS: " + DDGlobalData.APPSTORE_URL +
				"; Android: https://play.google.com/store/apps/details?id=" + Application.identifier, VSSHARE.Shared.Last());
			DDReview.Review评论评星();
			DDMoreApps.Open();
			// The more-games button opens its address through Application, whose opened addresses
			// the stub records.
			new GameObject("more").AddComponent<OpenMoreGames>().OnClicked();
			Assert.Equal("http://moregames.example/", Application.OpenedUrls.Last());
			DDEmail.SendEmailText("help@studio.example", "It froze");
			string[] phone = AndroidJavaObject.Calls.Skip(calls).ToArray();
			Assert.Contains("com.dd.DDAndroidClass.Rate()", phone);
			Assert.Contains("com.dd.DDAndroidClass.OpenMoreApps()", phone);
			// The compose call includes a user number that is not fixed, so only its start and its
			// end are matched.
			Assert.Contains(phone, c => c.StartsWith("universal.tools.mail.Manager.compose(Choose an app to send email to Block Puzzle Support Team, [help@studio.example], [], [], Support request from user #")
				&& c.EndsWith(", It froze, False, [])"));
		}

		[Fact]
		public void MailSendDeliversTheMessageToAnSmtpServerOnThisMachine()
		{
			// Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
			// sending.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// A minimal SMTP server on a background task. It greets with 220, answers DATA with
			// 354, QUIT with 221, and the envelope commands and the lone "." ending the message
			// with 250. It returns every line the client sent.
			Task<string> served = Task.Run(() =>
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					// With a 5000 ms receive timeout, a client that stops talking makes ReadLine
					// throw instead of blocking the task forever.
					client.ReceiveTimeout = 5000;
					var reader = new StreamReader(client.GetStream());
					var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
					var seen = new System.Text.StringBuilder();
					writer.WriteLine("220 test");
					for (string line; (line = reader.ReadLine()) != null;)
					{
						seen.AppendLine(line);
						// The first word is uppercased, so a lowercase command matches too. Body
						// lines get no reply unless they start with one of the verbs.
						string verb = line.Split(' ')[0].ToUpperInvariant();
						if (verb == "DATA") writer.WriteLine("354 go on");
						else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
						else if (line == "." || verb == "EHLO" || verb == "HELO" || verb == "MAIL" || verb == "RCPT") writer.WriteLine("250 ok");
					}
					return seen.ToString();
				}
			});
			// The finally block stops the listener even when an assertion fails, which frees the
			// port.
			try
			{
				var message = new UT.MailMessage().AddTo("player@example.com").SetSubject("Hello").SetBody("A line");
				UT.Mail.Send(message, IPAddress.Loopback.ToString(), ((IPEndPoint)listener.LocalEndpoint).Port, "game@example.com", "secret", false);
				// Waits up to 10 seconds for the server to see QUIT, so a session that never ends
				// fails the test instead of hanging it.
				Assert.True(served.Wait(10000));
				foreach (string part in new[] { "MAIL FROM:<game@example.com>", "RCPT TO:<player@example.com>", "Subject: Hello", "A line" }) Assert.Contains(part, served.Result);
			}
			finally { listener.Stop(); }
		}

		[Fact]
		public void ScreenShotWritesAPngFileIntoTheWorkingDirectory()
		{
			Play.ToMain();
			// The screenshot is written to the current directory, so the test points that at a
			// "shots" folder and puts the old directory back afterwards.
			string dir = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "shots")).FullName, was = Environment.CurrentDirectory;
			Environment.CurrentDirectory = dir;
			try
			{
				DDScreenShotNew.GetScreenShotFromMenu();
				// The file must be there after a single engine step.
				Engine.Step();
			}
			finally { Environment.CurrentDirectory = was; }
			string file = Assert.Single(Directory.GetFiles(dir, "*.png"));
			// The first four bytes must be 0x89 followed by "PNG", the start of the PNG signature.
			Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(file).Take(4));
		}

		[Fact]
		public void TheScenesDecorationsMoveAndFitTheScreenUnderTheFrameLoop()
		{
			Play.ToMain();
			Transform title = Host.Find("Canvas/Title").transform, duo = Host.Find("DontDestroy/daojuduo").transform;
			// The title starts tilted between 1 and 90 degrees about x, and after two seconds it
			// must be upright to within a degree.
			Assert.InRange(title.eulerAngles.x, 1, 90);
			// a tall screen, then a wide one: cameras take its height, canvases match the height, backgrounds fill it
			Screen.height = 1440;
			try { Engine.Run(2); }
			finally { Screen.height = 1280; }
			Assert.Equal(0, Quaternion.Angle(Quaternion.identity, title.rotation), 1);
			Assert.True(duo.Find("leidian").gameObject.activeSelf && duo.eulerAngles.y > 1);
			Assert.Equal("signin", Play.Top());
			Assert.Equal(7.2f, Host.Find("Main Camera").GetComponent<Camera>().orthographicSize, 3);
			Assert.Equal("Owl_Skeleton|Owl_Idle", Host.Find("Canvas/SignPanel/signowl").GetComponent<Animator>().CurrentState);
			Screen.width = 960;
			try { DDLoadLevel.PushScene("shop"); Engine.Run(1); }
			finally { Screen.width = 720; }
			Assert.Equal(1, Host.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
			Assert.Equal(962f / 720, Host.Find("Canvas/bg").transform.localScale.x, 3);
			Animator shopowl = Host.Find("Canvas/ShopPanel/shopowl").GetComponent<Animator>();
			Assert.Equal("Owl_Skeleton|Owl_Idle", shopowl.CurrentState);
			Engine.Run(3.5f); // idle, a turn, then a jump that lasts a second
			Assert.Equal("Owl_Skeleton|Owl_Jump_Complete", shopowl.CurrentState);
			// the time result's owl flies out onto the screen
			GamePref.sInstance.GameMode游戏模式 = 4;
			DDLoadLevel.PushScene("gameoverjishi");
			Engine.Run(1.5f);
			Assert.Equal(265, Host.Find("Canvas/jishiowl").transform.localPosition.y, 1);

			// the bomb's rings go when a prop sweeps them; a hexagon piece's mesh stays upright
			SceneManager.LoadScene("BoomScene");
			Engine.Run(0.5f);
			// Places a help-mode bomb at row 4, column 4, which is slot44, where the next lines
			// look for its ring.
			ChangeObj.Instance.SetItemChushi帮助模式初始放置炸弹(4, 4, 3);
			Engine.Run(0.5f);
			GameObject ring = Host.Find("Canvas/Bg/SlotPanel/slot44/Boom/guanquan");
			// SendMessage calls OnTriggerEnter by name with a collider tagged "daoju", as a
			// sweeping prop would. The ring goes at the end of the frame, hence the step before
			// the check.
			ring.SendMessage("OnTriggerEnter", new GameObject("prop", typeof(BoxCollider)) { tag = "daoju" }.GetComponent<Collider>());
			Engine.Step();
			// Uses the engine's == on purpose: a destroyed object compares equal to null although
			// the C# reference remains.
			Assert.True(ring == null);
			// 1 picks the hexagon board, where the board tests set 0 for rectangles.
			GamePref.sInstance.JOrL判断矩形六边形 = 1;
			SceneManager.LoadScene("LClassicMode");
			Engine.Run(0.5f);
			// The first child of a hexagon piece must stand at 90 degrees about x, to within a
			// degree.
			Assert.Equal(90, Object.FindObjectOfType<LItem>().transform.GetChild(0).eulerAngles.x, 1);

			// a swing reset mid-turn stays at rest; a two-part multi-clear effect takes a sweep without its third part
			var swing = new GameObject("swing").AddComponent<RotateSelf>();
			Engine.Run(1.5f);
			// Resets the swing 1.5 seconds into its turn. A second later it must be back at
			// identity and stay there.
			swing.mRotateSelf123();
			Engine.Run(1);
			Assert.Equal(0, Quaternion.Angle(Quaternion.identity, swing.transform.rotation), 1);
			var boom = new GameObject("boom").AddComponent<DuoXiaoBoom>();
			// The effect gets only the two children a and b, and a sweep must still destroy it
			// within 2.1 seconds.
			new GameObject("a").transform.SetParent(boom.transform);
			new GameObject("b").transform.SetParent(boom.transform);
			boom.OnTriggerEnter(new GameObject("prop", typeof(BoxCollider)) { tag = "daoju" }.GetComponent<Collider>());
			Engine.Run(2.1f);
			Assert.True(boom == null);
		}
	}
}
