using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the scene that the host builds and plays it through the host's own commands.
public class GameTests {
	
	myani m_hero;
	
	static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
	
	static string Text(string name){
		foreach(Text t in UnityEngine.Object.FindObjectsOfType<Text>())
			if(t.name == name) return t.text;
		return null;
	}
	
	static bool Shown(string name){ return Text(name) != null; }
	
	// Runs the commands and returns what the game printed meanwhile.
	static string Do(params string[] lines){
		// Saved so the finally can restore it even when a command throws; otherwise later tests
		// would keep printing into this StringWriter.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { foreach(string line in lines) Host.Do(line); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}
	
	// A start with nothing played before, but what the test sets on global and GameData first.
	void Begin(int bTutorial = 0, Action before = null){
		// Game state is static and outlives each test, so every field a test reads is reset here.
		// The assembly attribute keeps the tests from sharing it in parallel.
		global.iMode = GAMEMODE.MENU;
		global.bTutorial = bTutorial;
		global.iTopScore = global.iMyCoin = global.iMyRank = global.iPurchased = 0;
		global.iAds = global.iMusic = 1;
		GameData.Instance.m_Item.item = new ItemData[8, 6];
		// The private static ad counter is reset by reflection. Without this, the interstitial on
		// the 11th start would depend on how many loads earlier tests made.
		typeof(myani).GetField("m_iAdCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		gamecenter.m_dicScore.Clear();
		gamecenter.m_setAchive.Clear();
		// Runs before Host.Start so that the scene's first frames read the values the test set.
		if(before != null) before();
		Host.Start();
		// Gives the scene a frame to start before the hero is looked up.
		Do("wait 0.1");
		m_hero = Find<myani>();
	}
	
	float HeroX { get { return m_hero.m_Hero.position.x; } }
	
	// Breaks the first wall, at x 20, and runs into the second without heading.
	string BreakOneWallAndDie(){
		// The down at 1.8 s and the hold of 0.5 s break the first wall. After the up, the hero
		// meets the next wall unheaded, and 3 s is enough for the run to end.
		return Do("click start", "wait 1.8", "down", "wait 0.5", "up", "wait 3");
	}
	
	// Puts the hero just before the active set's end_zone and runs until the next set is laid.
	void ReachEndZone(){
		int iStage = m_hero.m_iStage;
		// Stages 0 to 3 use the laid-out m_wall sets; from stage 4 on, the end zone belongs to the
		// set WallCreate builds.
		Transform end = iStage < 4 ? m_hero.m_wall[iStage].transform.FindChild("end_zone") : WallCreate.Instance.transform.FindChild("end_zone");
		// Two units short, so one second of running crosses the end zone.
		m_hero.m_Hero.position = end.position - new Vector3(2f, 0, 0);
		Do("wait 1");
	}
	
	[Fact]
	public void FirstStartTutorialEndsIntoTheMenuAndIsSaved(){
		Begin(1);
		Do("wait 2");
		Assert.True(Shown("hold_text"));
		Assert.False(m_hero.m_btnStart.activeSelf);
		Do("down", "wait 2.2");
		Assert.True(Shown("end_text"));
		Do("up");
		Assert.Equal(0, global.bTutorial);
		Assert.Equal(0, PlayerPrefs.GetInt("tutorial", 1));
		Assert.True(m_hero.m_btnStart.activeSelf);
		Assert.False(Shown("end_text"));
	}
	
	[Fact]
	public void LaterStartShowsTheMenuWithTopScoreRankAndCoins(){
		Begin(0, () => { global.iTopScore = 1234; global.iMyRank = 3; global.iMyCoin = 500; });
		Assert.Equal("1,234", Text("top_score"));
		Assert.Equal("3", Text("rank"));
		Assert.Equal("500", Text("coin"));
		Assert.True(m_hero.m_btnStart.activeSelf);
		Assert.False(Shown("hold_text"));
	}
	
	[Fact]
	public void StartRunsTheHeroHoldingHeadsAndLettingGoRefills(){
		Begin();
		Do("click start", "wait 0.5");
		Assert.Equal(GAMEMODE.PLAY, global.iMode);
		Assert.InRange(HeroX, 4f, 5f);
		Do("down", "wait 0.5");
		Assert.InRange(m_hero.m_slider.value, 0.5f, 0.7f);
		float fHeld = m_hero.m_slider.value;
		Do("up", "wait 0.5");
		Assert.True(m_hero.m_slider.value > fHeld);
	}
	
	[Fact]
	public void HeadingThroughAWallBreaksIt(){
		Begin();
		string output = Do("click start", "wait 1.8", "down", "wait 0.7");
		Assert.Equal(1, ScoreMgr.GetScore());
		Assert.Equal("1", Text("score"));
		Assert.Contains("[audio] stone", output);
		Assert.True(effectmgr.Instance.m_effect[(int)EFFECT.BOMB_STONE].activeSelf);
		Assert.False(m_hero.m_wall[0].transform.GetChild(9).FindChild("stick").GetComponent<BoxCollider>().enabled);
		Assert.True(HeroX > 21f);
	}
	
	[Fact]
	public void AWallMetWithoutHeadingEndsTheRun(){
		Begin(0, () => global.iMyCoin = 100);
		BreakOneWallAndDie();
		// a score of 1 over a top of 0: 10 for the new top and 10 for the point
		Assert.Equal(120, global.iMyCoin);
		Assert.Equal(120, PlayerPrefs.GetInt("my_coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("top_score"));
		Assert.True(m_hero.m_result.activeSelf);
		Assert.True(m_hero.m_btn_restart.activeSelf);
		// The result counts down from the 20 earned to 0, while the owned coins count up to 120
		// within the next 3 s.
		Assert.Equal("20", Text("result_coin"));
		Do("wait 3");
		Assert.Equal("0", Text("result_coin"));
		Assert.Equal("120", Text("result_my_coin"));
		// After the run ends the hero must not move.
		float x = HeroX;
		Do("wait 1");
		Assert.Equal(x, HeroX);
	}
	
	[Fact]
	public void AnEndZoneLaysTheNextSetWithItsBossAndFromStage4TheGeneratedOne(){
		Begin();
		Do("click start");
		ReachEndZone();
		Assert.Equal(1, m_hero.m_iStage);
		Assert.False(m_hero.m_wall[0].activeSelf);
		float x = m_hero.m_wall[1].transform.position.x;
		// A range rather than a value, because the next set's x varies slightly.
		Assert.InRange(x, 315f, 316.6f);
		Assert.Equal(x + 12f, Find<Boss>().transform.position.x, 1);
		Assert.Equal(310f, m_hero.m_wall[1].transform.FindChild("end_zone").localPosition.x, 1);
		Assert.True(HeroX > x - 6f);
		ReachEndZone();
		ReachEndZone();
		Assert.Equal(3, m_hero.m_iStage);
		ReachEndZone();
		Assert.Equal(4, m_hero.m_iStage);
		Assert.False(m_hero.m_wall[3].activeSelf);
		Transform set = WallCreate.Instance.transform;
		Assert.Equal(310f, set.FindChild("end_zone").localPosition.x, 1);
		Assert.Equal(set.position.x + 14f, Find<Boss>().transform.position.x, 1);
		Assert.Contains(set.GetChild(0).tag, new[] { "1", "2", "3", "4" });
		ReachEndZone();
		// After stage 4 the stage stays at 4, and each new set is generated.
		Assert.Equal(4, m_hero.m_iStage);
	}
	
	[Fact]
	public void HeadingWearsTheBossDownAndTouchingItOtherwiseEndsTheRun(){
		Begin();
		Do("click start");
		ReachEndZone();
		BoxCollider box = Find<Boss>().GetComponent<BoxCollider>();
		m_hero.m_Hero.position = new Vector3(Find<Boss>().transform.position.x + 263f - 4f, 0, 0);
		Do("down", "wait 0.6", "up");
		Assert.False(box.enabled);
		Assert.False(m_hero.m_result.activeSelf);
		ReachEndZone();
		Assert.True(box.enabled);
		// Same spot as the headed pass, so the only difference is that there is no heading: the
		// re-enabled boss now ends the run.
		m_hero.m_Hero.position = new Vector3(Find<Boss>().transform.position.x + 263f - 4f, 0, 0);
		string output = Do("wait 0.6");
		Assert.Contains("[audio] die_from_boss", output);
		Assert.True(m_hero.m_result.activeSelf);
	}
	
	[Fact]
	public void RestartReloadsIntoPlayAndTheMenuButtonGoesBackKeepingCoins(){
		Begin();
		BreakOneWallAndDie();
		Do("click restart", "wait 0.5");
		// A restart reloads the scene, so the old myani reference is stale and is found again.
		m_hero = Find<myani>();
		Assert.Equal(GAMEMODE.PLAY, global.iMode);
		Assert.Equal(0, ScoreMgr.GetScore());
		Assert.True(HeroX > 3f);
		Do("click pause", "click menu", "wait 0.5");
		m_hero = Find<myani>();
		Assert.Equal(GAMEMODE.MENU, global.iMode);
		Assert.Equal(0f, HeroX);
		// The 20 coins from the one-wall run survive both reloads.
		Assert.Equal("20", Text("coin"));
	}
	
	[Fact]
	public void PauseAndResumeAndEscapeOpensThenClosesTheExitPrompt(){
		Begin();
		Do("click start", "wait 0.5", "click pause", "wait 0.5");
		float x = HeroX;
		Assert.True(Shown("pause_text"));
		Do("wait 0.5");
		Assert.Equal(x, HeroX);
		Do("click resume", "wait 0.5");
		Assert.True(HeroX > x);
		Assert.False(m_hero.m_popup.activeSelf);
		Do("esc");
		Assert.True(Shown("exit_text"));
		// The exit prompt freezes time; closing it restores a scale of 1.
		Assert.Equal(0f, Time.timeScale);
		Do("esc");
		Assert.False(Shown("exit_text"));
		Assert.Equal(1f, Time.timeScale);
	}
	
	Transform Costume(string holder, int i){ return MainScript.Searchs(m_hero.transform, holder).GetChild(i); }
	
	[Fact]
	public void TheShopOpensAndClosesRestoringTheCostumes(){
		Begin();
		Do("click shop", "wait 2");
		GameObject shopObj = GameObject.FindWithTag("shop_popup");
		Assert.NotNull(shopObj);
		Assert.Equal(0.5f, m_hero.m_Hero.localScale.x, 2);
		Assert.True(Shown("inapp_price"));
		Do("click item_0_2");
		Assert.True(Costume("costume_head", 2).gameObject.activeSelf);
		// Clicking an item that is not bought only previews its costume and leaves bEquip false.
		Assert.False(GameData.Instance.m_Item.item[0, 2].bEquip);
		Do("click shop_exit", "wait 2");
		Assert.False(shopObj.activeSelf);
		Assert.False(Costume("costume_head", 2).gameObject.activeSelf);
		Assert.Equal(1f, m_hero.m_Hero.localScale.x, 2);
	}
	
	[Fact]
	public void ClickingAPurchasedItemEquipsOrUnequipsItAndTheEnergyBarFollows(){
		// Item 0,1 is equipped first to show that equipping 0,3 unequips another item of the same
		// row.
		Begin(0, () => GameData.Instance.m_Item.item[0, 3].bPurchased = GameData.Instance.m_Item.item[0, 1].bEquip = true);
		Do("click shop", "wait 2", "click item_0_3");
		Assert.True(GameData.Instance.m_Item.item[0, 3].bEquip);
		Assert.False(GameData.Instance.m_Item.item[0, 1].bEquip);
		Assert.True(MainScript.Searchs(Find<shop>().transform, "item_0_3").FindChild("equip_img").GetComponent<Image>().enabled);
		Assert.True(Costume("costume_head", 3).gameObject.activeSelf);
		Do("click shop_exit", "wait 2");
		// Head item 3 raises the bar's maximum from 1 to 1.2.
		Assert.Equal(1.2f, m_hero.m_slider.maxValue, 3);
		Do("click shop", "wait 2", "click item_0_3", "click shop_exit", "wait 2");
		Assert.False(GameData.Instance.m_Item.item[0, 3].bEquip);
		Assert.False(Costume("costume_head", 3).gameObject.activeSelf);
		Assert.Equal(1f, m_hero.m_slider.maxValue, 3);
	}
	
	[Fact]
	public void BuyingAnItemWithCoinsAndWithTooFew(){
		Begin(0, () => global.iMyCoin = 600);
		Do("click shop", "wait 2", "click item_0_0", "click btn_buy");
		// Item 0,0 costs 500: 600 - 500 = 100. The remaining 100 is then too few for item 0,1.
		Assert.Equal(100, global.iMyCoin);
		Assert.Equal(100, PlayerPrefs.GetInt("my_coin"));
		Assert.Equal("100", Text("coin"));
		Assert.True(GameData.Instance.m_Item.item[0, 0].bPurchased);
		Assert.True(GameData.Instance.m_Item.item[0, 0].bEquip);
		Assert.False(MainScript.Searchs(Find<shop>().transform, "btn_buy").gameObject.activeSelf);
		Do("click item_0_1", "click btn_buy");
		Assert.Equal("Not enough coin.", Text("notify_text"));
		Assert.Equal(100, global.iMyCoin);
		Assert.False(GameData.Instance.m_Item.item[0, 1].bPurchased);
	}
	
	[Fact]
	public void TheInAppPurchaseIsUnpaidByTheStoreAndWhenPaidUnlocksEveryItemAndTurnsAdsOff(){
		Begin();
		Do("click shop", "wait 2", "click btn_inApp");
		Assert.Equal(0, global.iPurchased);
		Assert.False(GameData.Instance.m_Item.item[7, 5].bPurchased);
		// restore_btn hides the restore button when the shop first opens; its onClick is pressed as it is
		Button restore = MainScript.Searchs(Find<shop>().transform, "restore").GetComponent<Button>();
		Assert.False(restore.gameObject.activeSelf);
		restore.onClick.Invoke();
		Assert.Equal(0, global.iPurchased);
		// The store reports unpaid until m_bPaid is set, so the first click changes nothing.
		inapp.Instance.m_bPaid = true;
		Do("click btn_inApp");
		Assert.Equal(1, global.iPurchased);
		Assert.Equal(0, global.iAds);
		Assert.Equal(0, PlayerPrefs.GetInt("ads"));
		Assert.True(GameData.Instance.m_Item.item[7, 5].bPurchased);
		Assert.Equal("Success Purchased!", Text("notify_text"));
		Assert.False(Shown("inapp_price"));
	}
	
	[Fact]
	public void Every11thStartRequestsAnInterstitialAndReturnsToTheMenu(){
		Begin();
		// Set to PLAY so each reload counts as a start. Begin's start is the 1st and the loop
		// makes the 2nd to 10th.
		global.iMode = GAMEMODE.PLAY;
		string output = "";
		for(int i=2; i<=10; i++){
			Engine.Load(GameScene.Name);
			output += Do("wait 0.1");
		}
		Assert.DoesNotContain("interstitial", output);
		Assert.Equal(GAMEMODE.PLAY, global.iMode);
		// The 11th start requests the interstitial, drops back to the menu and leaves time running
		// at 1.
		Engine.Load(GameScene.Name);
		Assert.Contains("interstitial", Do("wait 0.1"));
		Assert.Equal(GAMEMODE.MENU, global.iMode);
		Assert.Equal(1f, Time.timeScale);
	}
	
	[Fact]
	public void TheLeaderboardAndAchievementsAfterARun(){
		Begin();
		// The rival's 100 beats the player's 17, so the player ranks 2 and the rival is shown as
		// the super hero.
		gamecenter.m_dicScore["rival"] = 100;
		Do("click start", "wait 0.5");
		// Adds score directly instead of breaking walls; leaving through the menu then ends the
		// run.
		ScoreMgr.AddScore(17);
		Do("click pause", "click menu", "wait 0.1");
		Assert.Equal(17, gamecenter.m_dicScore[gamecenter.PLAYER]);
		Assert.Contains(GPGSIds.achievement_challenge_hero_rank_c, gamecenter.m_setAchive);
		Assert.Equal(2, global.iMyRank);
		Assert.Equal("rival", Text("super_hero_name"));
		Assert.Equal("100", Text("super_hero_score"));
		Assert.Contains("2. me 17", Do("click leaderboard"));
	}
	
	[Fact]
	public void NoSoundWhileMusicIsOff(){
		Begin(0, () => global.iMusic = 0);
		Assert.DoesNotContain("[audio]", BreakOneWallAndDie() + Do("wait 3"));
		Assert.Equal(1, ScoreMgr.GetScore());
	}
	
	// GameOver: 10 coins a point, 10 more for each point over the old top, and the bonus of the highest tier
	[Theory]
	[InlineData(5, 10, 50, 10)]
	[InlineData(17, 0, 170 + 170 + 500, 17)]
	[InlineData(50, 0, 500 + 500 + 3000, 50)]
	[InlineData(100, 0, 1000 + 1000 + 8000, 100)]
	[InlineData(300, 0, 3000 + 3000 + 30000, 300)]
	[InlineData(1000, 0, 10000 + 10000 + 100000, 1000)]
	public void GameOverPaysCoinTiersAndKeepsTheTopScore(int iScore, int iTop, int iCoin, int iNewTop){
		// Example 5 over a top of 10: 5 × 10 = 50, with no top bonus and no tier, and the top
		// stays 10.
		Begin(0, () => global.iTopScore = iTop);
		Do("click start", "wait 0.2");
		ScoreMgr.AddScore(iScore);
		Do("click pause", "click menu", "wait 0.1");
		Assert.Equal(iCoin, global.iMyCoin);
		Assert.Equal(iNewTop, global.iTopScore);
	}
	
	[Fact]
	public void SetMaxEnergySplitsItemsBetweenTheBarAndItsRefill(){
		Begin(0, () => {
			ItemData[,] item = GameData.Instance.m_Item.item;
			item[0, 0].bEquip = item[4, 0].bEquip = item[4, 1].bEquip = item[5, 0].bEquip = true;
		});
		// energy: head 5 and the first belt 20; refill: the second belt 30 and the glove 10
		Assert.Equal(1.25f, m_hero.m_slider.maxValue, 3);
		// The refill items add 30% + 10% = 40% to 0.2, giving 0.28.
		Assert.Equal(0.2f + 0.2f * 0.4f, m_hero.m_fFillEnergyTime, 3);
		Assert.True(MainScript.Searchs(m_hero.transform, "waist_1").gameObject.activeSelf);
	}
}
