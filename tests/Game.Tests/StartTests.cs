/*
 * Boots the game from the Startup scene and checks start-up through to play: unpacking and version
 * files, patches from a local HTTP server, handing over to the apk updater, the title, character
 * creation, loading, entering a stage, and saves, items and settings surviving restarts.
 * Device.Boot returns a run folder that Device.Start can restart in, so files under persistent
 * carry over between starts while the cache folder may be emptied. UpdateServer points the game at
 * loopback through GAME_RES_URL, serves fixed bytes by file name and records each requested name
 * in order. Device.Until waits on a condition, and its result is asserted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// Jobs 1-7: start-up, title, character creation, loading, entering a stage, save and load, sound and music.
public class StartTests
{
	const string Loading = "/UI Root/Container/LoadingPanel";

	static string Persistent(string run, string file) { return Path.Combine(run, "persistent", file); }
	static string Save(string run) { return File.ReadAllText(Path.Combine(run, "persistent", "gamedb.dat")); }
	/// <summary>
	/// Both the LoginScene level and the title object must be present.
	/// </summary>
	static bool InTitle() { return Engine.LoadedLevel == "LoginScene" && GameObject.Find(Device.Title) != null; }

	// The update server: files by name on loopback at Config.res_url; remembers what was asked for.
	sealed class UpdateServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		/// <summary>
		/// The server task appends each request under a lock on this list. Tests compare its
		/// contents in request order.
		/// </summary>
		public readonly List<string> asked = new List<string>();

		public UpdateServer(Dictionary<string, byte[]> files)
		{
			// Binding to port 0 makes the system pick a free port. The probe is stopped so the
			// HttpListener can take that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			listener.Prefixes.Add(url + "/");
			listener.Start();
			// The game picks the server up through GAME_RES_URL, which Dispose clears again.
			Environment.SetEnvironmentVariable("GAME_RES_URL", url);
			Task.Run(() => {
				while (listener.IsListening) {
					HttpListenerContext c;
					// Once the listener closes, GetContext throws HttpListenerException, which
					// ends the serving loop.
					try { c = listener.GetContext(); } catch (HttpListenerException) { return; }
					// The leading slash is trimmed, so a request for /2.zip is keyed as 2.zip.
					string name = c.Request.Url.AbsolutePath.TrimStart('/');
					lock (asked) asked.Add(name);
					byte[] body;
					// Names not in the dictionary get a 404 with no body. The failed-patch case
					// relies on this by leaving 3.zip out.
					if (files.TryGetValue(name, out body)) c.Response.OutputStream.Write(body, 0, body.Length);
					else c.Response.StatusCode = 404;
					c.Response.Close();
				}
			});
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("GAME_RES_URL", null);
			listener.Close();
		}
	}

	static byte[] Zip(string entry, string text)
	{
		MemoryStream ms = new MemoryStream();
		// leaveOpen keeps the memory stream usable after the archive is disposed. The archive
		// finishes writing when disposed, so ToArray must come after the using block.
		using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			using (StreamWriter w = new StreamWriter(zip.CreateEntry(entry).Open())) w.Write(text);
		return ms.ToArray();
	}

	/// <summary>
	/// GetBytes emits no byte-order mark, so version texts arrive exactly as written.
	/// </summary>
	static byte[] Text(string s) { return System.Text.Encoding.UTF8.GetBytes(s); }

	[Fact]
	public void FirstStartUnpacksLoadsTablesAndEntersTitleSecondStartSkipsUnpack()
	{
		string run = Device.Boot("Startup");
		Assert.True(Device.Until(InTitle));
		// After the first start, the first line of the version file reads 1 and the time scale
		// comes from the TimeScale parameter.
		Assert.Equal("1", File.ReadAllLines(Persistent(run, "AssetBundles - version.txt"))[0]);
		Assert.Equal(ParamConfig.getInstance().getParamValue("TimeScale"), Time.timeScale);
		Assert.False(GameDataManager.getInstance().hasSaved);

		File.Delete(Persistent(run, "sound/equip.mp3"));
		Device.Start(run);
		Assert.True(Device.Until(InTitle));
		// A file deleted after the first start is not restored, showing the second start does not
		// unpack again.
		Assert.False(File.Exists(Persistent(run, "sound/equip.mp3")));
	}

	[Fact]
	public void PatchesAboveTheLocalVersionAreAppliedInTurn()
	{
		using (UpdateServer server = new UpdateServer(new Dictionary<string, byte[]> {
			{ "apk_version.txt", Text("1.0") }, { "version.txt", Text("3") },
			{ "2.zip", Zip("data/patch.txt", "2") }, { "3.zip", Zip("data/patch.txt", "3") } })) {
			string run = Device.Boot("Startup");
			Assert.True(Device.Until(InTitle));
			// The local version is 1 and the server reports 3. Patches 2 and 3 are fetched after
			// the two version files, in that order, and nothing else is requested.
			Assert.Equal(new[] { "apk_version.txt", "version.txt", "2.zip", "3.zip" }, server.asked);
			// Both patches write the same entry, so 3 is left only if 3.zip is unpacked after
			// 2.zip.
			Assert.Equal("3", File.ReadAllText(Persistent(run, "data/patch.txt")));
			Assert.Equal("3", File.ReadAllLines(Persistent(run, "AssetBundles - version.txt"))[0]);
		}

		// A patch the server fails to send is neither written nor unpacked.
		using (UpdateServer server = new UpdateServer(new Dictionary<string, byte[]> {
			{ "apk_version.txt", Text("1.0") }, { "version.txt", Text("3") }, { "2.zip", Zip("data/patch.txt", "2") } })) {
			string run = Device.Boot("Startup");
			// A fixed 60 frames are run rather than waiting for the title.
			Engine.Run(60);
			Assert.Contains("3.zip", server.asked);
			// 2.zip succeeded and 3.zip returned 404, so the version stops at 2 and no update.zip
			// is left in the cache.
			Assert.Equal("2", File.ReadAllLines(Persistent(run, "AssetBundles - version.txt"))[0]);
			Assert.False(File.Exists(Path.Combine(run, "cache", "update.zip")));
		}
	}

	[Fact]
	public void NewerApkHandsOverToTheUpdater()
	{
		using (UpdateServer server = new UpdateServer(new Dictionary<string, byte[]> { { "apk_version.txt", Text("2.0") } })) {
			Device.Boot("Startup");
			Engine.Run(30);
			// An apk version above the local one makes the updater fetch client_v2.apk, and no
			// level is loaded.
			Assert.NotNull(GameObject.Find("Updater").GetComponent<UpdaterBehaviour>());
			Assert.Contains("client_v2.apk", server.asked);
			Assert.Equal("", Engine.LoadedLevel);
		}

		// A device whose language writes a decimal comma reads the version as the server writes it.
		CultureInfo culture = CultureInfo.CurrentCulture;
		// The finally block restores the culture. The apk name must keep 2.5 with a dot under this
		// culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try {
			using (UpdateServer server = new UpdateServer(new Dictionary<string, byte[]> { { "apk_version.txt", Text("2.5") } })) {
				Device.Boot("Startup");
				Engine.Run(30);
				Assert.Contains("client_v2.5.apk", server.asked);
			}
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void TitleStartsANewPlayerWithTheMovieThenCreationAndQuits()
	{
		Device.Boot("Startup");
		Assert.True(Device.Until(InTitle));
		Assert.Equal("v1.0", GameObject.Find(Device.Title + "/VersionLabel").GetComponent<UILabel>().text);
		TextWriter stdout = Console.Out;
		StringWriter log = new StringWriter();
		// The movie request shows up as a console line, so output is captured and stdout restored
		// in finally.
		Console.SetOut(log);
		try {
			Device.Press(KeyCode.JoystickButton0);   // the pad's A on the first option
			Engine.Tick();
		} finally {
			Console.SetOut(stdout);
		}
		Assert.Contains("PlayFullScreenMovie movie/info.mp4", log.ToString());
		Assert.Null(GameObject.Find(Device.Title));
		Device.Click(Device.Creation + "/CloseButton");
		Assert.Null(GameObject.Find(Device.Creation));
		Device.Click(Device.Title + "/Panel/List/2ExitGameBtn");
		// Closing creation brings back the title, whose exit button requests a quit.
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void CreationShowsTheHeroNeedsANameAndSavesThePlayer()
	{
		string run = Device.Boot("Startup");
		Assert.True(Device.Until(InTitle));
		Device.Click(Device.Title + "/Panel/List/1StartGameBtn");
		Assert.NotNull(GameObject.Find(Device.Creation + "/Panel/Model/PlayerContainer/player/body"));
		Assert.Equal(HeroConfigData.getInstance().getHeroById(101).Info,
			GameObject.Find(Device.Creation + "/Panel/RoleInfo/Descript/Value").GetComponent<UILabel>().text);
		// Scenes.Click returns false here: the create button does not act while the name is empty.
		Assert.False(Scenes.Click(Device.Creation + "/Panel/CreateButton"));

		Scenes.Type(Device.Creation + "/Panel/Input", "Ayla");
		Device.Click(Device.Creation + "/Panel/CreateButton");
		Assert.Equal("Ayla", GamePlayerManager.getInstance().CurPlayer.mSname);
		Assert.Contains("<mSname>Ayla</mSname>", Save(run));
		Assert.NotNull(GameObject.Find(Loading));
		// Creating saves the name at once, closes creation and shows the loading panel.
		Assert.Null(GameObject.Find(Device.Creation));
	}

	[Fact]
	public void LoadingShowsProgressPoolsTheGroupThenEntersTheGameScene()
	{
		Device.Boot("Startup");
		Assert.True(Device.Until(InTitle));
		Device.Click(Device.Title + "/Panel/List/1StartGameBtn");
		Scenes.Type(Device.Creation + "/Panel/Input", "Ayla");
		Device.Click(Device.Creation + "/Panel/CreateButton");
		List<string> shown = new List<string>();
		Assert.True(Device.Until(() => {
			GameObject label = GameObject.Find(Loading + "/ProgressLabel");
			// The label is sampled on every polled frame until CopyScene is loaded.
			if (label != null) shown.Add(label.GetComponent<UILabel>().text);
			return Engine.LoadedLevel == "CopyScene";
		}));
		List<int> percents = shown.Distinct().Select(s => int.Parse(s.TrimEnd('%'))).ToList();
		Assert.True(percents.Count > 2);
		// Repeated values are dropped before comparing. More than two distinct percentages must
		// appear, in non-decreasing order; for example 40%, 40%, 75% gives 40 and 75, which
		// passes.
		Assert.Equal(percents.OrderBy(p => p), percents);
		// Loading also fills the pool with the DamagePanel group.
		Assert.NotNull(ObjPool.get("panel/DamagePanel", "panel/DamagePanel"));
	}

	[Fact]
	public void NewPlayerEntersTheBeginnerStageAndAChangeIsSaved()
	{
		string run = Device.NewPlayerInStage();
		GameObject stage = GameObject.Find("stage");
		Assert.Equal(1, stage.GetComponent<SceneCore>().scene.Id);
		// The beginner stage has no exit: the tutorial's closing question is its way out.
		Assert.Null(GameObject.Find("stage/TELEPORT_0"));
		Assert.Equal(GameObject.Find("Land").transform, Game.hero.transform.parent);
		Assert.Equal(Vector3.zero, Game.hero.transform.position);
		Assert.NotNull(Game.hero.GetComponent<PlayerController>());
		LockTransform camera = GameObject.Find("CameraObject").GetComponent<LockTransform>();
		Assert.True(camera.enabled);
		Assert.Equal(Game.hero.transform, camera.locked_trans);
		Assert.NotNull(GameObject.Find("/UI Root/Container/GuidePanel"));
		// The hero starts under Land at the origin, with the camera locked on it.
		Assert.True(Device.Until(() => Game.heroController.animator_fsm.current_state_name == "ready"));

		// A teleport's change of stage keeps the hero and saves the new scene id.
		SceneLoader.unprepare();
		// Stage 1002 is loaded directly. Its exit sits at (-20, 0, 0) and leads to 1001, and the
		// new scene id is in the save without a Save call.
		SceneLoader.prepare("1002");
		Assert.Equal(1002, GameObject.Find("stage").GetComponent<SceneCore>().scene.Id);
		TeleportTrigger exit = GameObject.Find("stage/TELEPORT_0").GetComponent<TeleportTrigger>();
		Assert.Equal(new Vector3(-20, 0, 0), exit.transform.position);
		Assert.Equal("1001", exit.next_id);
		Assert.Contains("<mIsceneID>1002</mIsceneID>", Save(run));
	}

	[Fact]
	public void PlayerItemsQuestsAndSettingsSurviveARestart()
	{
		string run = Device.NewPlayerInStage("Ayla");
		GameItemManager items = GameItemManager.getInstance();
		// An add of 99 followed by an add of 1 must come back as separate stacks of 99 and 1.
		items.addItemInBag(10310101, 99);
		items.addItemInBag(10310101, 1);
		items.addItemInBag(10110101);
		items.useEquip(items.getItem(10110101));
		items.addItemInBag(10450101);
		GameDataManager.getInstance().gameData.music = 0;
		// Task 2003 later reads progress 1, so adding 10450101 counts toward it and the count is
		// kept.
		GameDataManager.getInstance().Save();

		Device.Start(run);
		Assert.True(Device.Until(InTitle));
		Assert.True(GameDataManager.getInstance().hasSaved);
		Device.Click(Device.Title + "/Panel/List/1StartGameBtn");
		Assert.NotNull(GameObject.Find(Loading));
		Assert.True(Device.Until(() => Game.hero != null && GameObject.Find("stage") != null));
		// The manager is fetched again after the restart, since the old reference belongs to the
		// previous start.
		items = GameItemManager.getInstance();
		Assert.Equal("Ayla", GamePlayerManager.getInstance().CurPlayer.mSname);
		Assert.Equal(new[] { 99, 1 }, items.mItemList.FindAll(i => i.Id == 10310101).ConvertAll(i => i.Number));
		Assert.Equal(LocalType.Role, items.getItem(10110101).Local);
		Assert.Equal(1, GameTaskManager.getInstance().mGrowUpInfoList.Find(t => t.id == 2003).progress);
		Assert.Equal(0, GameDataManager.getInstance().gameData.music);

		// The equipped list holds the loaded items themselves, so a change through it is kept.
		items.unLoadEquip(items.getEquipedEquipByItemType(ItemType.Weapon));
		// The system clears the cache folder between runs, as it may: the save is not there.
		foreach (string file in Directory.GetFiles(Path.Combine(run, "cache"))) File.Delete(file);
		// No Save follows the unequip and the cache is emptied, yet the change survives.
		// Unequipping must therefore write the save under persistent.
		Device.Start(run);
		Assert.True(Device.Until(InTitle));
		Assert.Equal(LocalType.Backpack, GameItemManager.getInstance().getItem(10110101).Local);
		Assert.Equal(2, GameItemManager.getInstance().mItemList.FindAll(i => i.Id == 10310101).Count);

		// A save copied from another device is ignored: the title starts a new player.
		File.WriteAllText(Path.Combine(run, "persistent", "gamedb.dat"), Save(run).Replace(SystemInfo.deviceUniqueIdentifier, "another"));
		// The save's device identifier no longer matches this device, so it counts as no save.
		Device.Start(run);
		Assert.True(Device.Until(InTitle));
		Assert.False(GameDataManager.getInstance().hasSaved);
		Device.Click(Device.Title + "/Panel/List/1StartGameBtn");
		Assert.NotNull(GameObject.Find(Device.Creation));
	}

	[Fact]
	public void ItemsMadeAfterALoadGetUidsOfTheirOwn()
	{
		int[] goods = { 10410101, 10410201, 10450101, 10450201, 10450301, 10460101, 10510101, 10510201, 10510301, 10510401 };
		string run = Device.NewPlayerInStage();
		// Eight goods are added and the first seven deleted, which leaves only goods[7].
		for (int i = 0; i < 8; i++) GameItemManager.getInstance().addItemInBag(goods[i]);
		for (int i = 0; i < 7; i++) GameItemManager.getInstance().deleteItem(goods[i], 1);
		Device.Start(run);
		Assert.True(Device.Until(InTitle));
		GameItemManager.getInstance().addItemInBag(goods[8]);
		GameItemManager.getInstance().addItemInBag(goods[9]);
		Device.Start(run);
		Assert.True(Device.Until(InTitle));
		// goods[8] and goods[9] are added after a load, and all three entries must still be there
		// in order after the next load.
		Assert.Equal(goods.Skip(7), GameItemManager.getInstance().mItemList.Select(i => i.Id));
	}

	[Fact]
	public void StageMusicPlaysAndMusicAndEffectsFollowTheirSettings()
	{
		Device.NewPlayerInStage();
		Assert.True(Device.Until(() => GameObject.Find("Music").audio != null));
		// The stage's Music object gets an AudioSource once its track has loaded.
		Assert.Equal("forest", GameObject.Find("Music").audio.clip.name);
		GameDataManager.getInstance().gameData.music = 0;
		SceneLoader.unprepare();
		SceneLoader.prepare("2010");
		Assert.True(Device.Until(() => GameObject.Find("Music").audio.clip.name == "mount"));
		// Music was set to 0 before stage 2010 loaded, so its track plays at volume 0.
		Assert.Equal(0, GameObject.Find("Music").audio.volume);
		GameObject sounds = GameObject.Find("_Sound");
		SoundManager.getInstance().play("select");
		Engine.Tick();
		// Effect sounds play as AudioSources added to _Sound.
		Assert.Contains(sounds.GetComponents<AudioSource>(), s => s.clip.name == "select");

		GameDataManager.getInstance().gameData.soundEffect = 0;
		SoundManager.getInstance().play("success");
		Engine.Tick();
		// With soundEffect at 0, playing adds no source.
		Assert.DoesNotContain(sounds.GetComponents<AudioSource>(), s => s.clip.name == "success");

		// A manager whose track has not loaded yet has no source: stopping and volume changes leave it silent.
		UnityEngine.Object.DestroyImmediate(GameObject.Find("Music"));
		// prepare is called after the Music object was destroyed, so the new manager has no loaded
		// track, and getVolume still reads 0 after setVolume(1f) and stop.
		MusicManager.prepare();
		MusicManager.getInstance().setVolume(1f);
		MusicManager.getInstance().stop();
		Assert.Equal(0f, MusicManager.getInstance().getVolume());
	}
}
