// Around the game (jobs A1-A4): sound and music, sharing, rating, more apps, mail, the screenshot
// and the decoration behaviours under the frame loop.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using DG.Tweening;
using Example;
using RENLAVO;
using TalroDor;
using TalroDor.SharingSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	public class AroundTests
	{
		static int Loops() { return Object.FindObjectsOfType<AudioSource>().Count(s => s.isPlaying && s.loop); }

		[Fact]
		public void SoundsArePooledMusicIsOneTrackAndAudioOffSilencesBoth()
		{
			Play.ToMain();
			AudioSource click = GamePool.SpawnAS点击按钮声音();
			Assert.True(click.isPlaying && click.clip.name == "Audio点击按钮");
			Engine.Run(1.2f);
			Assert.False(click.gameObject.activeSelf);
			Assert.Same(click, GamePool.SpawnAS点击按钮声音());
			Transform canvas = GameObject.Find("Canvas").transform;
			Assert.Same(canvas.SpawnCDDJSY菜单点击声音(), canvas.SpawnCDDJSY菜单点击声音());
			Assert.Equal("main", canvas.SpawnXJL小精灵().scene.name);
			ParticleSystem sparks = canvas.SpawnCDLZ菜单粒子();
			Assert.True(sparks.isPlaying);
			Engine.Run(2.1f);
			Assert.False(sparks.gameObject.activeSelf);

			GamePool.SpawnASBackgroundMusic背景声音();
			GamePool.Game背景音();
			Assert.Equal(1, Loops());
			Assert.Equal("Audio游戏背景", DDPool.sGlobalMusic.clip.name);
			try
			{
				DDPool.SetAudioEnabled(false);
				DDPool.SetMusicEnabled(false);
				GamePool.Game背景音();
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
			int calls = AndroidJavaObject.Calls.Count;
			DDShare.DoShareNative("Best 10");
			Engine.Run(0.1f);
			Assert.NotNull(VSSHARE.shareInstance().spriteGO);
			Assert.Equal("Native: Best 10 I'm playing Block Puzzle, Get it here, iOS: " + DDGlobalData.APPSTORE_URL +
				"; Android: https://play.google.com/store/apps/details?id=" + Application.identifier, VSSHARE.Shared.Last());
			DDReview.Review评论评星();
			DDMoreApps.Open();
			new GameObject("more").AddComponent<OpenMoreGames>().OnClicked();
			Assert.Equal("http://moregames.example/", Application.OpenedUrls.Last());
			DDEmail.SendEmailText("help@studio.example", "It froze");
			string[] phone = AndroidJavaObject.Calls.Skip(calls).ToArray();
			Assert.Contains("com.dd.DDAndroidClass.Rate()", phone);
			Assert.Contains("com.dd.DDAndroidClass.OpenMoreApps()", phone);
			Assert.Contains(phone, c => c.StartsWith("universal.tools.mail.Manager.compose(Choose an app to send email to Block Puzzle Support Team, [help@studio.example], [], [], Support request from user #")
				&& c.EndsWith(", It froze, False, [])"));
		}

		[Fact]
		public void MailSendDeliversTheMessageToAnSmtpServerOnThisMachine()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Task<string> served = Task.Run(() =>
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					client.ReceiveTimeout = 5000;
					var reader = new StreamReader(client.GetStream());
					var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
					var seen = new System.Text.StringBuilder();
					writer.WriteLine("220 test");
					for (string line; (line = reader.ReadLine()) != null;)
					{
						seen.AppendLine(line);
						string verb = line.Split(' ')[0].ToUpperInvariant();
						if (verb == "DATA") writer.WriteLine("354 go on");
						else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
						else if (line == "." || verb == "EHLO" || verb == "HELO" || verb == "MAIL" || verb == "RCPT") writer.WriteLine("250 ok");
					}
					return seen.ToString();
				}
			});
			try
			{
				var message = new UT.MailMessage().AddTo("player@example.com").SetSubject("Hello").SetBody("A line");
				UT.Mail.Send(message, IPAddress.Loopback.ToString(), ((IPEndPoint)listener.LocalEndpoint).Port, "game@example.com", "secret", false);
				Assert.True(served.Wait(10000));
				foreach (string part in new[] { "MAIL FROM:<game@example.com>", "RCPT TO:<player@example.com>", "Subject: Hello", "A line" }) Assert.Contains(part, served.Result);
			}
			finally { listener.Stop(); }
		}

		[Fact]
		public void ScreenShotWritesAPngFileIntoTheWorkingDirectory()
		{
			Play.ToMain();
			string dir = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "shots")).FullName, was = Environment.CurrentDirectory;
			Environment.CurrentDirectory = dir;
			try
			{
				DDScreenShotNew.GetScreenShotFromMenu();
				Engine.Step();
			}
			finally { Environment.CurrentDirectory = was; }
			string file = Assert.Single(Directory.GetFiles(dir, "*.png"));
			Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(file).Take(4));
		}

		[Fact]
		public void DecorationsMoveUnderTheFrameLoop()
		{
			Play.ToMain();
			RectTransform canvas = Build.Canvas("Deco");
			Func<string, GameObject> make = name => Build.UI(canvas, name).gameObject;
			GameObject menuItem = make("f");
			menuItem.tag = "mainitem";
			var turners = new Component[]
			{
				make("a").AddComponent<RotateSelf>(), make("b").AddComponent<LRotateSelf>(), make("c").AddComponent<test>(),
				make("d").AddComponent<LevelItemRotate>(), make("e").AddComponent<MainItemRotateSelf>(), menuItem.AddComponent<MainTittleAnimation1>(),
				make("ItemPanel2").AddComponent<RotateModeUI>(), make("g").AddComponent<LKeepItemRotate>(),
			};
			var duo = make("duo").AddComponent<DaoJuDuoRotate>();
			duo.leidian = make("leidian");
			Animator owl = make("shopowl").AddComponent<Animator>();
			owl.gameObject.AddComponent<MTYAnimation>();
			Transform title = make("title").transform;
			title.localScale = Vector3.one * 0.5f;
			title.gameObject.AddComponent<TittleAnimation>();
			Transform mover = make("mover").transform;
			make("seq").AddComponent<Sequences>().target = mover;
			var basics = make("basics").AddComponent<Basics>();
			basics.cubeA = make("cubeA").transform;
			basics.cubeB = make("cubeB").transform;
			Transform follower = make("follower").transform;
			follower.gameObject.AddComponent<MouseMove>();
			var look = make("look").AddComponent<LookAtTarget>();
			typeof(LookAtTarget).GetField("_target", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(look, basics.cubeA);
			Transform sphere = new GameObject("Sphere").transform;
			make("testAI").AddComponent<TestAI>();
			GameObject shard = make("shard");
			shard.AddComponent<DesSuiPian>();
			Engine.Run(1);
			UnityEngine.Random.InitState(3);
			Pointer.Click(canvas.gameObject);
			Input.mousePosition = new Vector3(Screen.width, Screen.height / 2f);
			Engine.Step();

			foreach (Component c in turners) Assert.True(Quaternion.Angle(Quaternion.identity, c.transform.rotation) > 1, c.GetType().Name);
			Assert.Equal(90, turners[7].transform.eulerAngles.x, 1);
			Assert.Equal(new Vector3(0, -3.72f, 0), turners[6].transform.position);
			Assert.True(duo.leidian.activeSelf && duo.transform.eulerAngles.y > 1);
			Assert.Equal("Owl_Skeleton|Owl_Idle", owl.CurrentState);
			Assert.Equal((0f, 1f), (title.localPosition.y, title.localScale.x));
			Assert.True(mover.position.y > 0);
			Assert.Equal((new Vector3(-2, 2, 0), new Vector3(-2, 2, 0)), (basics.cubeA.position, basics.cubeB.position));
			Assert.Equal(0.5f, follower.position.x - canvas.position.x, 3);
			Assert.True(Vector3.Angle(look.transform.forward, basics.cubeA.position - look.transform.position) < 45);
			Engine.Run(2);
			Assert.NotEqual(Vector3.zero, sphere.position);
			Assert.True(shard == null);
			Engine.Run(3);
			Assert.True(owl.transform.eulerAngles.y > 1);
		}

		[Fact]
		public void TriggerDepthFitDragAndScreenSettingDecorationsDoTheirPart()
		{
			Play.ToMain();
			RectTransform canvas = Build.Canvas("Deco");
			GameObject boom = Build.UI(canvas, "boom").gameObject, ring = Build.UI(canvas, "ring").gameObject;
			boom.AddComponent<DuoXiaoBoom>();
			ring.AddComponent<BoomGuangQuan>();
			for (int i = 0; i < 3; i++) Build.UI(boom.transform, "part" + i).gameObject.SetActive(i < 2);
			var prop = new GameObject("prop", typeof(BoxCollider)) { tag = "daoju" }.GetComponent<Collider>();
			boom.SendMessage("OnTriggerEnter", prop);
			ring.SendMessage("OnTriggerEnter", prop);
			Engine.Step();
			Assert.True(ring == null);
			Assert.Equal(new[] { false, false, true }, boom.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf));
			Engine.Run(2);
			Assert.True(boom == null);

			var depth = Build.UI(canvas, "depth").gameObject.AddComponent<UIDepth>();
			depth.order = 5;
			Build.UI(canvas, "fit", 0, 0, 1000, 250).gameObject.AddComponent<ZendaTra.Scaler>();
			GameObject drag = Build.UI(canvas, "drag").gameObject;
			drag.AddComponent<sdDrag>();
			Image bg = Build.Image(canvas, "bg", 30, 40, 360, 640);
			bg.gameObject.AddComponent<DDBg>();
			Camera camera = Object.FindObjectOfType<Camera>();
			camera.orthographicSize = 1;
			camera.gameObject.AddComponent<DDCameraSizeRuntime>();
			var scaler = canvas.GetComponent<CanvasScaler>();
			scaler.referenceResolution = Vector2.one;
			scaler.matchWidthOrHeight = 1;
			canvas.gameObject.AddComponent<DDCanvasRuntime>();
			Engine.Step();
			Assert.Equal((5, true), (depth.GetComponent<Canvas>().sortingOrder, depth.GetComponent<Canvas>().overrideSorting));
			Assert.Equal(0.72f, canvas.Find("fit").localScale.x, 3);
			Assert.Equal(722f / 360, bg.transform.localScale.x, 3);
			Assert.Equal(Vector3.zero, bg.transform.localPosition);
			Assert.Equal(6.4f, camera.orthographicSize, 3);
			Assert.Equal((new Vector2(720, 1280), 0f), (scaler.referenceResolution, scaler.matchWidthOrHeight));
			Pointer.Drag(drag, 100, 50);
			Assert.Equal(new Vector3(100, 50, 0), drag.transform.localPosition);
		}
	}
}
