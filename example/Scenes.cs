using System.Linq;
using System.Reflection;
using UnityEngine;
using Configs = BuildConfigurations.BuildConfigs;
using Scene = BuildConfigurations.SceneTypes;
using Audio = ButtonSceneChange.AudioBehaviors;

/// <summary>
/// The scene data: one builder per scene name, in plain code, creating the objects and inspector
/// values that the scripts look up. GUITextures and GUITexts are placed in fractions of the screen
/// from the bottom-left, IMGUI components from the top-left. Missing art and sound are blank.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set by Register; Splash copies it into BuildConfigurations and LetterSelect tests it, so it
	/// must be set before those builders run.
	/// </summary>
	static Configs sEdition;

	/// <summary>
	/// The edition's scene names in the build order of BuildConfigurations.SceneTypes.
	/// </summary>
	public static void Register(Configs edition)
	{
		sEdition = edition;
		// Every edition but Therapist prefixes two scene names with its enum name: Full gives
		// "Full_PuzzleSelect" and "Full_VoiceSelect".
		string prefix = edition == Configs.Therapist ? "" : edition + "_";
		EngineHost.AddScene("Splash", Splash);
		EngineHost.AddScene("MainMenu", MainMenu);
		EngineHost.AddScene("Options", Options);
		EngineHost.AddScene(prefix + "PuzzleSelect", PuzzleType);
		// Free alone names this scene "Free_LetterSelect"; every other edition uses the fixed name
		// "Mode" (see LetterSelect).
		EngineHost.AddScene(edition == Configs.Free ? "Free_LetterSelect" : "Mode", LetterSelect);
		EngineHost.AddScene(prefix + "VoiceSelect", SoundType);
		EngineHost.AddScene("2DScene", Game);
		EngineHost.AddScene("WinScreen", WinScreen);
		EngineHost.AddScene("Credits", Credits);
		EngineHost.AddScene("Info", Info);
		EngineHost.AddScene("QuitConfirm", QuitConfirm);
		// The four profile scenes exist only in the Therapist edition, so the one button leading
		// there, Therapist on MainMenu, is limited to it. QuitScene is added last in every
		// edition.
		if (edition == Configs.Therapist)
		{
			EngineHost.AddScene("ProfileSelect", ProfileSelect);
			EngineHost.AddScene("TherapistConfirm", TherapistConfirm);
			EngineHost.AddScene("DeleteConfirm", DeleteConfirm);
			EngineHost.AddScene("ProfileDataView", ProfileDataView);
		}
		EngineHost.AddScene("QuitScene", QuitScene);
	}

	static GameObject Sprite(string name, float x, float y, float width, float height)
	{
		PositionScale ps = new GameObject(name).AddComponent<PositionScale>();
		ps.x = x;
		ps.y = y;
		ps.width = width;
		ps.height = height;
		return ps.gameObject;
	}

	static T Sprite<T>(string name, float x, float y, float width, float height) where T : Component
	{
		return Sprite(name, x, y, width, height).AddComponent<T>();
	}

	static T Btn<T>(string name, float x, float y, float width = 0.1f, float height = 0.08f) where T : Button
	{
		T b = Sprite<T>(name, x, y, width, height);
		b.myTexture = b.guiTexture;
		return b;
	}

	/// <summary>
	/// Audio defaults to IGNORE_AUDIO. Only Play into the game turns music off, and only the
	/// buttons from Game and WinScreen back to MainMenu turn it on again.
	/// </summary>
	static ButtonSceneChange Go(string name, float x, float y, Scene scene, Audio audio = Audio.IGNORE_AUDIO)
	{
		ButtonSceneChange b = Btn<ButtonSceneChange>(name, x, y);
		b.LoadSceneIndex = scene;
		b.AudioBehavior = audio;
		return b;
	}

	static GUIText Text(string name, float x, float y)
	{
		ScreenPosition sp = new GameObject(name).AddComponent<ScreenPosition>();
		sp.x = x;
		sp.y = y;
		return sp.guiText;
	}

	/// <summary>
	/// Named after its kind, as "StartButton". It is placed from the top-left, unlike the
	/// GUITexture sprites, and is always 0.15 × 0.08 of the screen.
	/// </summary>
	static Buttons Imgui(Buttons.buttons kind, float x, float y)
	{
		Buttons b = new GameObject(kind + "Button").AddComponent<Buttons>();
		b.btns = kind;
		b.x = x;
		b.y = y;
		b.width = 0.15f;
		b.height = 0.08f;
		return b;
	}

	static Texture2D Art(string name)
	{
		// A 1 × 1 blank texture. Only the name tells two apart, and each call makes a new one.
		return new Texture2D(1, 1) { name = name };
	}

	static Texture[] Arts(params string[] names)
	{
		return System.Array.ConvertAll(names, Art);
	}

	static LoadCurrentSettings Settings(string name, LoadCurrentSettings.Settings setting, float x, float y)
	{
		LoadCurrentSettings s = Sprite<LoadCurrentSettings>(name, x, y, 0.08f, 0.08f);
		s.setting = setting;
		return s;
	}

	static void NameView(float x, float y)
	{
		NameView view = Text("PlayerName", x, y).gameObject.AddComponent<NameView>();
		view.Target = view.guiText;
		view.PrefixText = "Player: ";
		view.NotSetText = "none";
	}

	static PlatformData.DataStringUnit Link(PlatformData.StringDataTypes type, Configs edition, bool anyEdition, string url)
	{
		return new PlatformData.DataStringUnit { DataType = type, AppVersion = edition, IgnoreAppVersion = anyEdition, Data = url };
	}

	static Pref_Keys.SettingsBuildConfData StartSettings(Configs edition, Settings_Data.LetterType letter, Settings_Data.FieldsCount fields)
	{
		return new Pref_Keys.SettingsBuildConfData { BuildConfig = edition, StartLetter = letter, Fields = fields };
	}

	static AudioFader Fader(GameObject go, float from, float to, bool pause)
	{
		AudioFader f = go.AddComponent<AudioFader>();
		f.StartVolume = from;
		f.EndVolume = to;
		// Every fade lasts 1 s; the tests wait 1.1 s after a scene change for it to finish.
		f.TimeToComplete = 1f;
		f.PauseOnComplete = pause;
		return f;
	}

	static void Splash()
	{
		GameObject globals = new GameObject("Globals");
		BuildConfigurations bc = globals.AddComponent<BuildConfigurations>();
		bc.SetBuildType = sEdition;
		PlatformData pd = globals.AddComponent<PlatformData>();
		pd.Platforms = new[] { Application.platform };
		pd.DataStrings = new[] {
			Link(PlatformData.StringDataTypes.RATE_THIS_APP, Configs.Free, false, "https://example.com/rate/free"),
			Link(PlatformData.StringDataTypes.RATE_THIS_APP, Configs.Full, false, "https://example.com/rate/full"),
			Link(PlatformData.StringDataTypes.RATE_THIS_APP, Configs.Therapist, false, "https://example.com/rate/therapist"),
			Link(PlatformData.StringDataTypes.FACEBOOK_LINK, Configs.Free, true, "https://example.com/facebook"),
			Link(PlatformData.StringDataTypes.TWITTER_LINK, Configs.Free, true, "https://example.com/twitter"),
			Link(PlatformData.StringDataTypes.BUY_VERSION_1, Configs.Free, true, "https://example.com/buy") };
		bc.SetPlatformData = new[] { pd };
		bc.DontStoreAsLastScene = new[] { Scene.QuitDialog, Scene.Delete_Confirm };
		// One entry per edition. The game tests start as Full and expect B items, which rests on
		// Full starting on letter B.
		globals.AddComponent<Pref_Keys>().StartSettingsPerBuildConfig = new[] {
			StartSettings(Configs.Free, Settings_Data.LetterType.A, Settings_Data.FieldsCount.FC_1),
			StartSettings(Configs.Full, Settings_Data.LetterType.B, Settings_Data.FieldsCount.FC_2),
			StartSettings(Configs.Therapist, Settings_Data.LetterType.C, Settings_Data.FieldsCount.FC_3) };
		// Looked up by ConfigName; the game's topText asks for "Bold". With the tests'
		// 800-pixel-wide screen, Bold gives 0.04 × 800 = 32, the size they expect, in yellow
		// #FFFF00FF.
		globals.AddComponent<ScaledTextUtil>().mFontConfigurations = new[] {
			new FontConfiguration { ConfigName = "Plain", FontScalar = 0.03f, FontColor = Color.white },
			new FontConfiguration { ConfigName = "Bold", FontScalar = 0.04f, FontColor = new Color(1f, 1f, 0f, 1f), Style = FontStyle.Bold } };
		GameObject prefab = EngineHost.Prefab("DataManager");
		prefab.AddComponent<DataManager>().MaximumSlots = 8;
		prefab.AddComponent<MakePersistant>();
		globals.AddComponent<ConditionalObjectCreator>().Prefab = prefab;
		globals.AddComponent<QuitHelper>();
		globals.AddComponent<MakePersistant>();

		GameObject music = new GameObject("Music");
		AudioSource sound = music.AddComponent<AudioSource>();
		sound.clip = EngineHost.SilentClip("music", 3600f);
		AudioSourceCtrl ctrl = music.AddComponent<AudioSourceCtrl>();
		ctrl.Sound = sound;
		ctrl.FadeIn = Fader(music, 0f, 1f, false);
		// Only the fade-out pauses the source when it ends; the fade-in leaves it playing.
		ctrl.FadeOut = Fader(music, 1f, 0f, true);
		music.AddComponent<MakePersistant>();

		SplashScreen splash = Sprite<SplashScreen>("SplashArt", 0f, 0f, 1f, 1f);
		splash.SplashScreenTime = 2f;
		splash.MenuMusic = sound;
		splash.SplashSound = splash.gameObject.AddComponent<AudioSource>();
		splash.SplashSound.clip = EngineHost.SilentClip("splash", 1.5f);
		splash.NextScene = Scene.MainMenu;
	}

	static void MainMenu()
	{
		Go("Play", 0.05f, 0.82f, Scene.PuzzleType);
		Go("Options", 0.05f, 0.72f, Scene.Options);
		Go("Credits", 0.05f, 0.62f, Scene.Credits);
		Go("Info", 0.05f, 0.52f, Scene.Info);
		ActiveOnPlatform quit = Go("Quit", 0.05f, 0.42f, Scene.QuitDialog).gameObject.AddComponent<ActiveOnPlatform>();
		quit.Make_ActiveWhen = new RuntimePlatform[0];
		quit.Make_NOTActiveWhen = new[] { RuntimePlatform.IPhonePlayer };
		// Therapist_Confirm is registered only in the Therapist edition, so this button is limited
		// to that edition.
		Go("Therapist", 0.05f, 0.32f, Scene.Therapist_Confirm).gameObject.AddComponent<ActiveOnBuildType>().ActiveTypes = new[] { Configs.Therapist };
		Btn<OpenURLButton>("RateApp", 0.05f, 0.22f).PlatformDataType = PlatformData.StringDataTypes.RATE_THIS_APP;
		NameView(0.3f, 0.8f);
		Settings("SoundIcon", LoadCurrentSettings.Settings.Sound, 0.8f, 0.8f);
		Settings("ModeIcon", LoadCurrentSettings.Settings.Mode, 0.8f, 0.68f);
		Settings("LetterIcon", LoadCurrentSettings.Settings.Letter, 0.8f, 0.56f);
		ConditionalTransforms title = Sprite<ConditionalTransforms>("Title", 0.3f, 0.88f, 0.4f, 0.1f);
		title.Transforms = new PlatformSSTransforms[0];
		title.DefaultTransforms = new[] { new ScreenSpecificTransform { ScreenMin = 0, ScreenMax = 4096, TransModType = TransformType.Scale_X, TransformValue = 2f } };
		Imgui(Buttons.buttons.Start, 0.4f, 0.3f);
		Imgui(Buttons.buttons.Options, 0.4f, 0.4f);
		Imgui(Buttons.buttons.Credits, 0.4f, 0.5f).creditsTexture = Art("credits");
		Imgui(Buttons.buttons.Logo, 0.4f, 0.6f);
		// Sized like the Imgui buttons above, one 0.1 step below Logo.
		Data data = new GameObject("DataButton").AddComponent<Data>();
		data.x = 0.4f;
		data.y = 0.7f;
		data.width = 0.15f;
		data.height = 0.08f;
	}

	static void Options()
	{
		SoundButton sound = Btn<SoundButton>("SoundButton", 0.03f, 0.85f);
		ModeButton mode = Btn<ModeButton>("ModeButton", 0.03f, 0.75f);
		Go("ToPuzzleType", 0.03f, 0.65f, Scene.PuzzleType);
		Go("ToLetterSelect", 0.03f, 0.55f, Scene.LetterSelect);
		Go("ToSoundType", 0.03f, 0.45f, Scene.SoundType);
		Go("Back", 0.03f, 0.35f, Scene.GOTO_LAST_SCENE);
		sound.UpdateObject = Settings("SoundIcon", LoadCurrentSettings.Settings.Sound, 0.2f, 0.85f);
		mode.UpdateObject = Settings("ModeIcon", LoadCurrentSettings.Settings.Mode, 0.2f, 0.75f);
		// Ordered by the SettingType values 0, 1 and 2 that the cast below gives each name.
		string[] current = { "CurrentGender", "CurrentMode", "CurrentLetter" };
		for (int i = 0; i < current.Length; i++)
		{
			// Stacked downward from y 0.5: i = 2 gives 0.5 − 0.2 = 0.3.
			CurrentSettings cs = Sprite<CurrentSettings>(current[i], 0.88f, 0.5f - 0.1f * i, 0.1f, 0.08f);
			cs.current = (Settings_Data.SettingType)i;
			cs.AllowClickInput = true;
			cs.GenderTextures = Arts("girl", "boy", "mute");
			cs.ModeTextures = Arts("color", "line", "silhouette");
		}
		NameData names = new GameObject("NameData").AddComponent<NameData>();
		names.x = 0.4f;
		names.y = 0.05f;
		names.width = 0.3f;
		names.height = 0.08f;
		names.itemOnePosition = new[] { 0.2f, 0.2f, 0.13f, 0.1f };
		names.itemTwoPosition = new[] { 0.2f, 0.32f, 0.13f, 0.1f };
		names.itemThreePosition = new[] { 0.2f, 0.44f, 0.13f, 0.1f };
		names.itemFourPosition = new[] { 0.2f, 0.56f, 0.13f, 0.1f };
		names.mode_button = Imgui(Buttons.buttons.Type, 0.4f, 0.2f);
		names.letter_button = Imgui(Buttons.buttons.Letter, 0.6f, 0.2f);
		names.sound_button = Imgui(Buttons.buttons.Gender, 0.8f, 0.2f);
		// Only the mode and sound buttons get item windows; the letter button draws from
		// letterButtons instead. Each gets three item positions and four textures.
		foreach (Buttons b in new[] { names.mode_button, names.sound_button })
		{
			b.itemOnePosition = new[] { 0.3f, 0.2f, 0.3f, 0.12f };
			b.itemTwoPosition = new[] { 0.3f, 0.35f, 0.3f, 0.12f };
			b.itemThreePosition = new[] { 0.3f, 0.5f, 0.3f, 0.12f };
			b.windowTypeTextures = new[] { Art("item1"), Art("item2"), Art("item3"), Art("marker") };
		}
		names.mode_button.ModeTextures = Arts("color", "line", "silhouette");
		// Only girl and boy here, while CurrentSettings above also has mute.
		names.sound_button.ModeTextures = Arts("girl", "boy");
		// Styles exist only for the first two letters.
		names.letter_button.letterButtons = new GUIStyle[2];
		for (int i = 0; i < 2; i++)
		{
			names.letter_button.letterButtons[i] = new GUIStyle();
			names.letter_button.letterButtons[i].focused.background = Art((char)('a' + i) + " chosen");
			// Adding "" turns the char into the string Art takes: i = 1 gives "b" here and "b
			// chosen" above.
			names.letter_button.letterButtons[i].onNormal.background = Art((char)('a' + i) + "");
		}
		Imgui(Buttons.buttons.Basic_Main, 0.8f, 0.85f);
	}

	static void PuzzleType()
	{
		// One marker per column, shared by its three buttons.
		GUITexture modeMarker = Sprite("ModeMarker", 0.32f, 0.7f, 0.05f, 0.05f).guiTexture;
		GUITexture stackMarker = Sprite("StackMarker", 0.77f, 0.7f, 0.05f, 0.05f).guiTexture;
		for (int i = 0; i < 3; i++)
		{
			// Rows at y 0.7, 0.55 and 0.4; both columns share the row for each i.
			PuzzleSelectButton mode = Btn<PuzzleSelectButton>("Mode" + (Settings_Data.ModeType)i, 0.1f, 0.7f - 0.15f * i);
			mode.Mode = (Settings_Data.ModeType)i;
			mode.Target = modeMarker;
			mode.gameObject.AddComponent<ModeItems>().btn = (ModeItems.Button)i;
			FieldSelectButton stacks = Btn<FieldSelectButton>("Stacks" + (i + 1), 0.55f, 0.7f - 0.15f * i);
			// Stacks1 to Stacks3 take FieldsCount values 1 to 3, not 0 to 2 like the mode column.
			stacks.FieldsCount = (Settings_Data.FieldsCount)(i + 1);
			stacks.Target = stackMarker;
		}
		Go("Next", 0.8f, 0.1f, Scene.LetterSelect);
		Go("Back", 0.05f, 0.1f, Scene.GOTO_LAST_SCENE);
	}

	static void LetterSelect()
	{
		for (int i = 0; i < 26; i++)
		{
			// Seven per row: i % 7 picks the column and i / 7 the row, giving rows of 7, 7, 7 and
			// 5. The last letter, i = 25, lands at x 0.05 + 0.13 × 4 = 0.57 and y 0.8 − 0.15 × 3 =
			// 0.35, above LetterArt at 0.12.
			LetterSelectButton letter = Btn<LetterSelectButton>("Letter" + (Settings_Data.LetterType)i, 0.05f + 0.13f * (i % 7), 0.8f - 0.15f * (i / 7), 0.1f, 0.1f);
			letter.Letter = (Settings_Data.LetterType)i;
			letter.SelectedColor = new Color(1f, 1f, 0f, 1f);
			letter.NotSelectedColor = Color.white;
		}
		Sprite<LetterScript>("LetterArt", 0.4f, 0.12f, 0.12f, 0.12f);
		new GameObject("ModeScene").AddComponent<ModeScene>();
		if (sEdition != Configs.Free)
		{
			// Its code loads the fixed name "Mode", which Free lacks.
			ButtonFoRealz letterButton = Btn<ButtonFoRealz>("LetterBtn", 0.6f, 0.12f);
			letterButton.type = ButtonFoRealz.TypeOfButton.LetterBtn;
			letterButton.letterType = ButtonFoRealz.TheLetter.B;
		}
		Go("Next", 0.8f, 0.02f, Scene.SoundType);
		Go("Back", 0.05f, 0.02f, Scene.GOTO_LAST_SCENE);
	}

	static void SoundType()
	{
		GUITexture marker = Sprite("VoiceMarker", 0f, 0f, 0.05f, 0.05f).guiTexture;
		for (int i = 0; i < 3; i++)
		{
			// Names come from the GenderType names; the tests click "VoiceMute" by this name.
			SoundSelectButton voice = Btn<SoundSelectButton>("Voice" + (Settings_Data.GenderType)i, 0.3f, 0.7f - 0.15f * i);
			voice.SoundType = (Settings_Data.GenderType)i;
			voice.Target = marker;
			voice.XScalarOffset = 0.02f;
		}
		Go("Play", 0.8f, 0.1f, Scene.Game, Audio.TURN_AUDIO_OFF);
		Go("Back", 0.05f, 0.1f, Scene.GOTO_LAST_SCENE);
	}

	/// <summary>
	/// Slots and pieces come before GameManager, whose Start reads them.
	/// </summary>
	static void Game()
	{
		new GameObject("GameSettings").AddComponent<GameSettings>();
		float[] x = { 0.271875f, 0.509375f, 0.75f };
		for (int i = 0; i < 6; i++)
		{
			// Two rows of three: i % 3 picks the column and i < 3 the upper row, so slot4 sits at
			// x 0.509375, y 0.1.
			GameObject slot = Sprite("slot" + i, x[i % 3], i < 3 ? 0.4416667f : 0.1f, 0.2f, 0.3f);
			slot.tag = "slot";
			slot.AddComponent<SlotScript>();
		}
		for (int i = 0; i < 6; i++)
		{
			GameObject peice = Sprite("peice" + i, 0f, 0f, 0.2f, 0.15f);
			peice.tag = "peice";
			peice.AddComponent<AudioSource>();
			Animation animation = peice.AddComponent<Animation>();
			EngineHost.AddState(animation, "ScaleUp", 0.25f);
			EngineHost.AddState(animation, "ScaleDown", 0.5f);
			EngineHost.AddState(animation, "Win", 1f);
			peice.AddComponent<PeiceScript>();
		}
		PeiceNames names = new GameObject("PeiceNames").AddComponent<PeiceNames>();
		names.gameObject.tag = "PeiceNames";
		// Fills every public field of PeiceNames, so a field F gets "F item 1" to "F item 6". Each
		// field must be a string array, or SetValue throws ArgumentException.
		foreach (FieldInfo f in typeof(PeiceNames).GetFields())
		{
			f.SetValue(names, new[] { 1, 2, 3, 4, 5, 6 }.Select(n => f.Name + " item " + n).ToArray());
		}
		GUIText top = Text("topText", 0.4f, 0.95f);
		top.gameObject.tag = "topText";
		// Must match a ConfigName given in Splash.
		top.gameObject.AddComponent<GUIScaledText>().FontConfigurationName = "Bold";
		new GameObject("GameManager").AddComponent<GameManager>().WinDelayTime = 1f;
		ToMainMenu toMenu = new GameObject("ToMainMenu").AddComponent<ToMainMenu>();
		// IMGUI y counts from the top, so this sits at the top right. Back at y 0.01 counts from
		// the bottom and sits at the bottom right, so the two never overlap.
		toMenu.x = 0.85f;
		toMenu.y = 0.02f;
		toMenu.width = 0.13f;
		toMenu.height = 0.06f;
		// Leaving the game turns music back on, so it fades in again on MainMenu.
		Go("Back", 0.83f, 0.01f, Scene.MainMenu, Audio.TURN_AUDIO_ON);
	}

	static void WinScreen()
	{
		TriggerOnWin win = new GameObject("WinSound").AddComponent<TriggerOnWin>();
		win.WinAudio = win.gameObject.AddComponent<AudioSource>();
		win.WinAudio.clip = EngineHost.SilentClip("win", 2f);
		Go("MainMenu", 0.3f, 0.4f, Scene.MainMenu, Audio.TURN_AUDIO_ON);
		Btn<ButtonFoRealz>("PlayAgain", 0.55f, 0.4f).type = ButtonFoRealz.TypeOfButton.Start;
	}

	static void Credits()
	{
		CreditsScroller scroller = new GameObject("CreditsScroller").AddComponent<CreditsScroller>();
		// Three full-screen pages at 2 s each.
		scroller.Textures = new[] { 1, 2, 3 }.Select(n => Sprite("Credits" + n, 0f, 0f, 1f, 1f).guiTexture).ToArray();
		scroller.TimePerScreen = 2f;
		scroller.LeaveCreditsScene = Scene.MainMenu;
	}

	static void Info()
	{
		Btn<OpenURLButton>("Facebook", 0.3f, 0.7f).PlatformDataType = PlatformData.StringDataTypes.FACEBOOK_LINK;
		Btn<OpenURLButton>("Twitter", 0.3f, 0.55f).PlatformDataType = PlatformData.StringDataTypes.TWITTER_LINK;
		Btn<OpenURLButton>("Buy", 0.3f, 0.4f).PlatformDataType = PlatformData.StringDataTypes.BUY_VERSION_1;
		Go("Back", 0.05f, 0.1f, Scene.GOTO_LAST_SCENE);
	}

	static void QuitConfirm()
	{
		Go("Yes", 0.3f, 0.4f, Scene.QuitTimer);
		Go("No", 0.55f, 0.4f, Scene.GOTO_LAST_SCENE);
	}

	static void QuitScene()
	{
		new GameObject("Quit").AddComponent<Timed_Quit>().WaitTime = 2f;
	}

	static void TherapistConfirm()
	{
		Go("Yes", 0.3f, 0.4f, Scene.Profile_Select);
		Go("No", 0.55f, 0.4f, Scene.GOTO_LAST_SCENE);
	}

	static void DeleteConfirm()
	{
		// Both answers lead back to Profile_Select; only Yes is an ApproveDeleteButton.
		Btn<ApproveDeleteButton>("Yes", 0.3f, 0.4f).LoadSceneIndex = Scene.Profile_Select;
		Go("No", 0.55f, 0.4f, Scene.Profile_Select);
	}

	/// <summary>
	/// The edit dialog is centred; rows, arrows and buttons lie around it, so no click reaches two
	/// controls. A row's click area lies above its selection bar.
	/// </summary>
	static void ProfileSelect()
	{
		ProfileTable table = new GameObject("ProfileTable").AddComponent<ProfileTable>();
		table.Name_MaxDisplayChars = 12;
		table.Rows = new DataRowClick[5];
		for (int i = 0; i < 5; i++)
		{
			// Rows at y 0.7, 0.61, 0.52, 0.43 and 0.34, each 0.07 high with 0.02 gaps between
			// them. Their texts sit 0.02 above the row's bottom.
			float y = 0.7f - 0.09f * i;
			DataRowClick row = new GameObject("row" + i).AddComponent<DataRowClick>();
			row.Table = table;
			row.RowNumber = i;
			row.NameText = Text("row" + i + "Name", 0.03f, y + 0.02f);
			row.CreatedText = Text("row" + i + "Created", 0.3f, y + 0.02f);
			row.LastText = Text("row" + i + "Last", 0.47f, y + 0.02f);
			row.SelectionBar = Sprite("row" + i + "Selected", 0.02f, y, 0.6f, 0.07f).guiTexture;
			// It covers only the name column, 0.22 of the bar's 0.6 width, from the same x and y.
			ClickTarget click = Sprite<ClickTarget>("row" + i + "Click", 0.02f, y, 0.22f, 0.07f);
			click.ClickableObject = row;
			click.transform.position = Vector3.forward;
			table.Rows[i] = row;
		}
		for (int i = 0; i < 3; i++)
		{
			// Each sort button sits just left of its column's text (0.03, 0.3, 0.47) at y 0.79,
			// above the top row's edge at 0.77.
			SortRowsButton sort = Btn<SortRowsButton>("Sort" + (ProfileTable.SortProfileTypes)i, new[] { 0.02f, 0.28f, 0.45f }[i], 0.79f, 0.1f, 0.06f);
			sort.Table = table;
			sort.SortType = (ProfileTable.SortProfileTypes)i;
			sort.StartInactive = i > 0;
			sort.InactiveColor = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
		ProfileTableArrow up = Btn<ProfileTableArrow>("ArrowUp", 0.65f, 0.79f, 0.08f, 0.06f);
		up.Table = table;
		// At y 0.25, below the lowest row at 0.34. The up arrow shares the sort buttons' y of
		// 0.79.
		ProfileTableArrow down = Btn<ProfileTableArrow>("ArrowDown", 0.65f, 0.25f, 0.08f, 0.06f);
		down.Table = table;
		down.ADirection = ProfileTableArrow.ArrowDirection.Down_Arrow;
		table.ArrowUpObj = up.gameObject;
		table.ArrowDownObj = down.gameObject;
		table.ActiveUser = Text("ActiveUser", 0.3f, 0.92f);
		ActivateButton activate = Btn<ActivateButton>("Activate", 0.8f, 0.7f);
		activate.PTable = table;
		table.ActivateButton = activate.gameObject;
		EditProfileButton edit = Btn<EditProfileButton>("Edit", 0.8f, 0.6f);
		edit.PTable = table;
		table.EditButton = edit.gameObject;
		DeleteProfileButton delete = Btn<DeleteProfileButton>("Delete", 0.8f, 0.5f);
		delete.PTable = table;
		table.DeleteButton = delete.gameObject;
		DeactivateButton deactivate = Btn<DeactivateButton>("Deactivate", 0.8f, 0.4f);
		deactivate.PTable = table;
		table.DeactivateButton = deactivate.gameObject;
		table.ViewDataButton = Go("ViewData", 0.8f, 0.3f, Scene.Profile_Data_View).gameObject;

		GameObject dialog = new GameObject("EditProfileDialog");
		EditProfileDialog d = dialog.AddComponent<EditProfileDialog>();
		d.Table = table;
		d.Skin = new GUISkin { customStyles = new GUIStyle[2] };
		d.DialogBounds = new Rect(0f, 0f, 0.5f, 0.3f);
		d.TitleBounds = new Rect(0.05f, 0.05f, 0.9f, 0.2f);
		d.TextFieldBounds = new Rect(0.05f, 0.3f, 0.9f, 0.25f);
		d.B1Bounds = new Rect(0.1f, 0.65f, 0.3f, 0.25f);
		d.B2Bounds = new Rect(0.6f, 0.65f, 0.3f, 0.25f);
		d.TitleText = "Profile name";
		d.TitleTextSizeMultiplier = 0.03f;
		d.Button1Texture = Art("OK");
		d.Button2Texture = Art("Cancel");
		// The dialog starts inactive and is reached only through table.DialogObject.
		dialog.SetActive(false);
		table.DialogObject = dialog;

		TotalUsersView total = Text("TotalUsers", 0.05f, 0.15f).gameObject.AddComponent<TotalUsersView>();
		total.Target = total.guiText;
		total.TextPrefix = "Users:";
		NameView(0.05f, 0.08f);
		Go("Back", 0.8f, 0.05f, Scene.MainMenu);
	}

	static void ProfileDataView()
	{
		DataTable table = new GameObject("DataTable").AddComponent<DataTable>();
		table.Rows = new ProfileDataRow[5];
		// x[i] places both the i-th text column and the sort button for SortSessionsTypes value i.
		// The entries must therefore follow that enum's order, which puts Stacks (0.4) left of
		// Score (0.55) on screen.
		float[] x = { 0.05f, 0.2f, 0.55f, 0.4f, 0.7f };
		for (int i = 0; i < 5; i++)
		{
			ProfileDataRow row = new GameObject("data" + i).AddComponent<ProfileDataRow>();
			// Rows from y 0.67 down to 0.27 in steps of 0.1, all above the down arrow at 0.25.
			float y = 0.67f - 0.1f * i;
			row.RowNumber = i;
			row.PuzzleText = Text("data" + i + "Letter", x[0], y);
			row.ModeText = Text("data" + i + "Mode", x[1], y);
			row.ScoreText = Text("data" + i + "Score", x[2], y);
			row.StacksText = Text("data" + i + "Stacks", x[3], y);
			row.DateText = Text("data" + i + "Date", x[4], y);
			table.Rows[i] = row;
			SortDataRowsButton sort = Btn<SortDataRowsButton>("Sort" + (DataTable.SortSessionsTypes)i, x[i], 0.77f, 0.12f, 0.06f);
			sort.Table = table;
			sort.SortType = (DataTable.SortSessionsTypes)i;
			sort.StartInactive = i > 0;
			sort.InactiveColor = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
		PlaySessionArrow up = Btn<PlaySessionArrow>("ArrowUp", 0.88f, 0.65f, 0.08f, 0.06f);
		up.Table = table;
		PlaySessionArrow down = Btn<PlaySessionArrow>("ArrowDown", 0.88f, 0.25f, 0.08f, 0.06f);
		down.Table = table;
		down.ADirection = PlaySessionArrow.ArrowDirection.Down_Arrow;
		table.ArrowUpObj = up.gameObject;
		table.ArrowDownObj = down.gameObject;
		table.TitleText = Text("Title", 0.3f, 0.9f);
		Go("Back", 0.05f, 0.05f, Scene.Profile_Select);
	}
}
