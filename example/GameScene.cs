// The game's one scene, built from the game's classes with their fields set as Unity's scene would set them.
// Missing art is left blank: clips are empty and nothing is drawn.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register hands Build to Engine under Name; Build then creates every object and sets each public
/// field that the game's scripts read.
/// </summary>
public static class GameScene {
	
	public const string Name = "game";
	
	/// <summary>
	/// Each name becomes one SoundData whose clip has the same name; the clips hold no audio.
	/// </summary>
	static readonly string[] SOUNDS = {
		"attack", "attack2", "click", "die_from_boss", "die_from_wall", "fail", "gameover", "hahaha", "hit", "holding",
		"ice", "inapp_purchase", "land_down2", "metal", "nice", "ok", "shop_close", "shop_open", "stone", "superpower",
		"walk1", "walk2", "wood", "woowa", "yes", "wadada", "music_1", "music_2", "music_3", "music_4",
	};
	static readonly string[] COSTUMES = {
		"costume_head", "costume_face", "costume_shoulder", "costume_arm", "costume_glove", "costume_bottom", "costume_foot",
	};
	// the hero's animation events: trigger, method, argument
	static readonly (string, string, int)[] EVENTS = {
		("punch", "HeadingCallback", 1), ("win2", "cbSound", 0), ("win", "cbSound", 1), ("win3", "cbSound", 2),
		("win4", "cbSound", 3), ("win5", "cbSound", 4), ("win6", "cbSound", 5),
		("die", "cbFallDown", 0), ("die2", "cbFallDown", 0), ("die4", "cbFallDown", 0), ("die5", "cbFallDown", 0),
	};
	
	/// <summary>
	/// Host.Start calls this before Engine.Load(Name), which needs the scene registered under that
	/// name.
	/// </summary>
	public static void Register(){
		Engine.RegisterScene(Name, Build);
	}
	
	static GameObject Obj(string name, Transform parent, params Type[] components){
		GameObject obj = new GameObject(name, components);
		obj.transform.parent = parent;
		return obj;
	}
	
	/// <summary>
	/// Only x is set and y and z stay 0, so callers that need height, as main_camera does, set the
	/// position again.
	/// </summary>
	static T Add<T>(string name, Transform parent, float x = 0f) where T : Component {
		T c = Obj(name, parent, typeof(T)).GetComponent<T>();
		c.transform.localPosition = new Vector3(x, 0, 0);
		return c;
	}
	
	static Text Label(string name, Transform parent, string text = ""){
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}
	
	/// <summary>
	/// The Button is added after the listed components. Host.Click finds buttons by object name and
	/// invokes onClick, so these names are the host's click commands. Two buttons are both named
	/// menu, and the first one found is pressed.
	/// </summary>
	static GameObject Btn(string name, Transform parent, Action click, params Type[] components){
		GameObject obj = Obj(name, parent, components);
		obj.AddComponent<Button>().onClick.AddListener(click);
		return obj;
	}
	
	static GameObject Hidden(GameObject obj){
		obj.SetActive(false);
		return obj;
	}
	
	// walls every 25 up to the last one, each with its "zone" trigger and "stick", and the set's "end_zone"
	static GameObject WallSet(string name, float x, float fLast, float fEndZone){
		Transform set = Obj(name, null).transform;
		set.position = new Vector3(x, 0, 0);
		// Walls go from fLast down by 25 while above 0: 245 gives ten walls, 245 to 20; 239 gives
		// ten, 239 to 14; 255 gives eleven, 255 to 5.
		for(float fWall = fLast; fWall > 0f; fWall -= 25f){
			Transform wall = Obj("wall", set).transform;
			wall.localPosition = new Vector3(fWall, 0, 0);
			BoxCollider zone = Add<BoxCollider>("zone", wall);
			zone.isTrigger = true;
			zone.tag = "zone";
			zone.size = new Vector3(1, 4, 4);
			// The stick is solid, not a trigger, and sits 1 past the zone.
			Add<BoxCollider>("stick", wall, 1f).size = new Vector3(1, 4, 4);
		}
		// fEndZone is a local x. The 310 given for wall_0 is 65 past its last wall at 245, the
		// same offset WallCreate.ActiveEndZone uses, and 0 leaves the end_zone at the set's
		// origin.
		BoxCollider end = Add<BoxCollider>("end_zone", set, fEndZone);
		end.isTrigger = true;
		end.tag = "end_zone";
		end.size = new Vector3(1, 10, 10);
		return set.gameObject;
	}
	
	/// <summary>
	/// Any public field not set here keeps its C# default, so a field added to a script needs a
	/// line here as well.
	/// </summary>
	static void Build(){
		// the services first, so that they have started when the hero's first sounds play
		game_sound snd = Add<game_sound>("game_sound", null);
		foreach(string s in SOUNDS)
			snd.m_sndData.Add(new SoundData { name = s, audio = new AudioClip(s) });
		Obj("services", null, typeof(admobmgr), typeof(inapp), typeof(gamecenter));
		
		Add<CameraEffect>("main_camera", null).transform.localPosition = new Vector3(0, 3, -10);
		GameObject minimap = Obj("minimap_camera", null);
		Obj("land", null, typeof(moveLand));
		GameObject colLand = Obj("col_land", null);
		Obj("back", null, typeof(popupback_move)).transform.position = new Vector3(-3.4f, 1.4f, 24.9f);
		
		effectmgr fx = Add<effectmgr>("effectmgr", null);
		// There is one slot per EFFECT value, and slot i is named after and filled for (EFFECT)i,
		// so the enum's values must run from 0 to Length-1.
		fx.m_effect = new GameObject[Enum.GetValues(typeof(EFFECT)).Length];
		for(int i=0; i<fx.m_effect.Length; i++)
			fx.m_effect[i] = Hidden(Obj(((EFFECT)i).ToString(), fx.transform, typeof(testbomb)));
		
		// the fixed sets end with their last wall at 245, 245, 239 and 255; the endless one lies out of the way
		GameObject[] walls = {
			WallSet("wall_0", 0, 245, 310), WallSet("wall_1", 0, 245, 0), WallSet("wall_2", 0, 239, 0), WallSet("wall_3", 0, 255, 0),
		};
		// The endless set waits at -1000 with its end_zone collider off until ActiveEndZone moves
		// and enables it. FindChild finds end_zone because it is a direct child of the set.
		WallSet("wall_create", -1000, 245, 0).AddComponent<WallCreate>().transform.FindChild("end_zone").GetComponent<BoxCollider>().enabled = false;
		GameObject boss = Obj("boss", null, typeof(BoxCollider), typeof(Animator), typeof(Boss));
		boss.tag = "boss";
		boss.transform.position = new Vector3(-1000, 0, 0);
		// The box is offset 263 along x from the boss's origin, so it moves with whatever x
		// InitBoss gives.
		boss.GetComponent<BoxCollider>().center = new Vector3(263, 1, 0);
		boss.GetComponent<BoxCollider>().size = new Vector3(2, 4, 4);
		
		// the hero and the costumes it can wear, hidden until worn
		GameObject hero = Obj("hero", null, typeof(Animator), typeof(CapsuleCollider), typeof(Rigidbody), typeof(myani));
		Animator ani = hero.GetComponent<Animator>();
		// AddEvent makes SetTrigger(trigger) send method(arg) to the hero. For example,
		// SetTrigger("win3") calls cbSound(2), and each die trigger calls cbFallDown(0).
		foreach((string trigger, string method, int arg) in EVENTS)
			ani.AddEvent(trigger, method, arg);
		hero.GetComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
		foreach(string costume in COSTUMES){
			Transform holder = Obj(costume, hero.transform).transform;
			for(int j=0; j<6; j++){
				// Substring(8) drops "costume_", so costume_head holds six hidden items, head_0 to
				// head_5.
				GameObject item = Hidden(Obj(costume.Substring(8) + "_" + j, holder, typeof(Animator)));
				// These components are added to an item that is already hidden, so their OnEnable
				// first runs when the item is shown.
				if(costume == "costume_bottom")
					item.AddComponent<bottom>();
				else if(costume == "costume_foot")
					item.AddComponent<FootMgr>();
			}
		}
		foreach(string belt in new[] { "mangto_1", "waist_1", "lion_1" })
			Hidden(Obj(belt, hero.transform));
		
		Transform canvas = Obj("canvas", null).transform;
		Title title = Add<Title>("title", canvas);
		title.m_logo = Label("logo", title.transform, "Title").gameObject;
		
		myani me = hero.GetComponent<myani>();
		me.ani = ani;
		me.m_Hero = hero.transform;
		me.upperbody = hero.transform;
		// m_wall holds the four fixed sets in order, wall_0 to wall_3; wall_create is not in it.
		me.m_wall = walls;
		me.m_colLand = colLand;
		me.m_miniapCamera = minimap;
		me.m_sliderColorGreen = new Color(0, 1, 0);
		me.m_sliderColorRed = new Color(1, 0, 0);
		
		// the playing screen's top: score, pause and the energy bar
		me.m_top = (RectTransform)Obj("top", canvas, typeof(RectTransform)).transform;
		Obj("score", me.m_top, typeof(Text), typeof(ScoreMgr));
		Btn("pause", me.m_top, me.Pause);
		me.m_slider = Add<Slider>("energy", me.m_top);
		me.m_slider.value = 1f;
		me.m_sliderImage = Add<Image>("energy_fill", me.m_slider.transform);
		
		// the menu's top: its Texts, the leaderboard and the shop
		me.m_topMenu = (RectTransform)Obj("top_menu", canvas, typeof(RectTransform), typeof(MenuInfo)).transform;
		MenuInfo info = me.m_topMenu.GetComponent<MenuInfo>();
		info.m_SuperHeroName = Label("super_hero_name", me.m_topMenu);
		info.m_SuperHeroTopScore = Label("super_hero_score", me.m_topMenu);
		info.m_Ranking = Label("rank", me.m_topMenu);
		info.m_TopScore = Label("top_score", me.m_topMenu);
		info.m_Coin = Label("coin", me.m_topMenu);
		Btn("leaderboard", me.m_topMenu, me.ClickGameCenter);
		
		me.m_start = (RectTransform)Obj("start_panel", canvas, typeof(RectTransform)).transform;
		me.m_btnStart = Hidden(Btn("start", me.m_start, me.ClickStart));
		
		// the result panel, with its restart and menu buttons
		result res = Add<result>("result", canvas);
		// The result panel plays its own coin clip, which is not one of SOUNDS.
		res.gameObject.AddComponent<AudioSource>().clip = new AudioClip("coin");
		res.m_Coin = Label("result_coin", res.transform);
		res.m_myCoin = Label("result_my_coin", res.transform);
		res.m_Score = Label("result_score", res.transform);
		res.m_Top = Label("result_top", res.transform);
		me.m_btn_restart = Btn("restart", res.transform, me.ReSetGame);
		Btn("menu", res.transform, me.GoMenu);
		me.m_result = Hidden(res.gameObject);
		
		// the pause panel and the exit prompt
		Popup popup = Add<Popup>("popup", canvas);
		popup.m_pause = Hidden(Obj("pause_panel", popup.transform));
		Label("pause_text", popup.m_pause.transform, "Paused");
		Btn("resume", popup.m_pause.transform, me.Resume);
		Btn("menu", popup.m_pause.transform, me.GoMenu);
		popup.m_exit = Add<title_popup>("exit", popup.transform);
		Label("exit_text", popup.m_exit.transform, "Quit the game?");
		Btn("yes", popup.m_exit.transform, popup.m_exit.ClickYES);
		// No runs ClickNO and then me.Resume, in that order.
		Btn("no", popup.m_exit.transform, () => { popup.m_exit.ClickNO(); me.Resume(); });
		Hidden(popup.m_exit.gameObject);
		// Both panels are hidden before the popup itself, so showing m_popup shows neither until
		// ShowPause or ShowExit activates one.
		me.m_popup = Hidden(popup.gameObject);
		
		tutorial tuto = Add<tutorial>("tutorial", canvas);
		// tutorial_panel is a sibling under canvas, not a child of the tutorial object, and
		// tutorial_land sits at the scene root.
		tuto.m_tutorial = Hidden(Obj("tutorial_panel", canvas));
		tuto.m_hold_txt = Label("hold_text", tuto.transform, "Hold the button to head-butt").gameObject;
		tuto.m_end_txt = Label("end_text", tuto.transform, "Now let go!").gameObject;
		tuto.m_tutoLand = Hidden(Obj("tutorial_land", null));
		tuto.m_ani = ani;
		tuto.m_slider = Add<Slider>("tutorial_energy", tuto.transform);
		tuto.m_slider.value = 1f;
		
		// The shop is built last because it reads m_topMenu, m_btnStart and m_Hero, all set above.
		BuildShop(canvas, me, title.gameObject);
	}
	
	static void BuildShop(Transform canvas, myani me, GameObject title){
		shop s = Add<shop>("shop", canvas);
		s.tag = "shop_popup";
		// A zero x scale leaves the shop with no width until something scales it.
		s.transform.localScale = new Vector3(0, 1, 1);
		s.m_menu = me.m_topMenu.gameObject;
		s.m_Startbtn = me.m_btnStart;
		s.m_title = title;
		s.m_Hero = me.m_Hero;
		// The shop object is hidden at the end of BuildShop, so this button activates it before
		// calling clickShop.
		Btn("shop", me.m_topMenu, () => { s.gameObject.SetActive(true); s.clickShop(); });
		
		// a row of items for each costume slot; slot 4 holds the three belts
		for(int t=0; t<8; t++){
			select_item row = Add<select_item>("select_" + t, s.transform);
			row.m_iType = t;
			// Eight rows match ItemList's 8 by 6 grid; seven rows of 6 plus slot 4's 3 make 45
			// item buttons.
			for(int j=0; j<(t == 4 ? 3 : 6); j++){
				// j is copied because a for loop's variable is shared by all iterations. Capturing
				// j would give every button the value 6, or 3 in row 4.
				int iIndex = j;
				GameObject item = Btn("item_" + t + "_" + j, row.transform, () => row.ClickItem1(iIndex), typeof(Image), typeof(Outline));
				item.GetComponent<Outline>().enabled = false;
				Add<Image>("equip_img", item.transform).enabled = false;
			}
		}
		
		s.m_notifyPopup = Hidden(Obj("notify", s.transform, typeof(popup_notify)));
		s.m_notifyPopup.GetComponent<popup_notify>().m_txt = Label("notify_text", s.m_notifyPopup.transform);
		PopupBottom bottom = Add<PopupBottom>("popup_bottom", s.transform);
		bottom.m_txtAbility = Label("ability", bottom.transform);
		bottom.m_txtPrice = Label("price", bottom.transform);
		bottom.m_btnBuy = Btn("btn_buy", bottom.transform, bottom.ClickBuy);
		// ClickBuy shows this same notify popup when coins are short.
		bottom.m_notifyPopup = s.m_notifyPopup;
		s.m_btnInapp = Btn("btn_inApp", s.transform, s.ClickInapp, typeof(btn_txt_inapp));
		s.m_btnInapp.GetComponent<btn_txt_inapp>().m_txt = Label("inapp_price", s.m_btnInapp.transform);
		Btn("restore", s.transform, s.ClickRestore, typeof(restore_btn));
		s.m_btnExit = Hidden(Btn("shop_exit", s.transform, s.ClickExit));
		Hidden(s.gameObject);
	}
}
