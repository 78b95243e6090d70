/*
 * Runs the hero of a side-scrolling wall-smashing game: a coroutine moves the hero along x, a
 * mouse press starts a punch, and while the punch is held the hero is in "heading" mode, which
 * drains an energy slider. Trigger contacts with "zone" walls either break the wall and score a
 * point (heading) or kill the hero and call GameOver, which pays coins and saves. Contacts with
 * "end_zone" call Next, which swaps in the next wall set, and NextStage then places the boss and
 * restarts running. Costume objects sit in eight slot lists whose index j matches GameData's
 * item[slot, j] flags. Going back to the menu or restarting reloads the whole scene, so only
 * static fields and the global data carry over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class myani : MyAction {

#region adminSetting
	/// <summary>
	/// Static, so it keeps its value through the scene reload in ReSetGame, which sets it to false.
	/// </summary>
	static bool m_bTitle = true;
#endregion

#region Scene
	//--NowLoading-----------------------------------------------
	int randomType;
	public GameObject 		m_result;
	/// <summary>
	/// Set while the pause or exit popup is shown, so TimeScaleEnd does not overwrite the zero time
	/// scale during a pause.
	/// </summary>
	private bool 			m_bPause;
	public GameObject 		m_popup;
	//-player-position---------------------------------------------
	public GameObject 			m_colLand;
	//--camera-----------------------------------------------------
	public GameObject 	m_miniapCamera;

	//---wall----------------------------------------------------
	public GameObject[] m_wall;
	/// <summary>
	/// 0–3 selects the hand-placed wall set in m_wall; 4 means walls generated through WallCreate,
	/// and it stays at 4 from then on.
	/// </summary>
	public int m_iStage;

#endregion

#region ani
	public Slider 			m_slider;

	public Transform 			upperbody;
	public Animator 			ani;
	public CapsuleCollider 		m_capsule;
	public GameObject 			m_btn_restart;

	/// <summary>
	/// True from mouse-down until HeadingEnd; it blocks a second punch and stops Energy from
	/// refilling.
	/// </summary>
	private bool				m_bPunch = false;
	private bool 				m_bZone = false;
	/// <summary>
	/// Set by HeadingCallback only while the punch is still held. While true, zones break instead
	/// of killing, boss contact deals damage, and Heading drains the slider.
	/// </summary>
	private bool				m_bHeading = false;
	private bool 				m_bDie = false;
	/// <summary>
	/// Walls broken in this run; the counts 5, 11, 15 and 17 trigger fun motions in OnTriggerEnter.
	/// </summary>
	private int 				m_iDestroy = 0;

	public RectTransform		m_topMenu;
	public RectTransform		m_top;
	public RectTransform		m_start;
	public Color 				m_sliderColorGreen;
	public Color 				m_sliderColorRed;
	public Image			 	m_sliderImage;

	public GameObject 			m_btnStart;
	private bool 				m_bStart = false;

	/// <summary>
	/// Base slider maximum; SetMaxEnergy adds the costume energy bonus on top of it.
	/// </summary>
	private float 				MAX_ENERGY = 1.0f;
	//--energy-----------------------------------------------------
	public float 				m_fReduceEnergyTime = 0.8f;
	/// <summary>
	/// Refill rate per second used by Energy; SetMaxEnergy overwrites this default.
	/// </summary>
	public float 				m_fFillEnergyTime = 0.1f;
#endregion

#region GameStart
	//--AdInformation----------------------------------------------
	static int m_iAdCount = 0;
	//############### Sequence #####################################
	public Transform 	m_Hero;
	/// <summary>
	/// Hero speed along +x in units per second, before time scaling.
	/// </summary>
	private float 		m_fSpeed = 9f;
	Coroutine m_corHero;
#endregion

#region GameMenu
	/// <summary>
	/// Eight costume slots; list index j lines up with GameData.Instance.m_Item.item[slot, j].
	/// </summary>
	private List<GameObject>[] m_ListCostume = new List< GameObject >[8];
#endregion


	/// <summary>
	/// Loop condition of RunHero; Next clears it and NextStage sets it again.
	/// </summary>
	bool m_bRun = true;

	void Awake()
	{
		Application.targetFrameRate = 60;
	}
	void Start () {
		m_bPause = false;
		SetCostume();
		m_capsule = GetComponent< CapsuleCollider >();
		m_btn_restart.SetActive(false);
		Time.timeScale = 1.0f;
		// Int Range excludes its upper bound, so this picks a motion from 0 to 5.
		FunMotion(UnityEngine.Random.Range(0,6));

		// Starts the top menu 100 units up; the menu path later slides it back down by 100, and in
		// play it stays hidden.
		m_topMenu.localPosition += Vector3.up * 100;
		// Must run before the mode check below, because on an ad turn it forces MENU mode.
		FullScreenAd();
		if(global.iMode == GAMEMODE.MENU){
			m_top.localPosition += Vector3.up * 100;

			FindObjectOfType< Title >().TitleAni(0);

			if(global.bTutorial==1)
			{
				TutorialMgr.StartTutorial();
			}
			else{
				MoveBy(m_topMenu.gameObject,new Vector3(0,-100,0),0.2f,0,55,EaseAct.none, null);
				m_btnStart.SetActive(true);
			}
			MenuInfo.Instance.SetSuperHeroName(global.strSuperHeroName);
			MenuInfo.Instance.SetSuperHeroTopScore(global.iSuperHeroTopScore);
			MenuInfo.Instance.SetRanking(global.iMyRank);
			MenuInfo.Instance.SetTopScore(global.iTopScore);
			MenuInfo.Instance.SetCoin(global.iMyCoin);
		}
		else if(global.iMode == GAMEMODE.PLAY){
			m_bStart = true;
			FindObjectOfType< Title >().TitleAni(1);
			m_corHero = StartCoroutine("RunHero");
		}
		else{
			FindObjectOfType< Title >().TitleAni(1);
		}
		// Each scene load starts on the first wall set with the others hidden, at stage 0.
		m_wall[0].SetActive(true);
		m_wall[1].SetActive(false);
		m_wall[2].SetActive(false);
		m_wall[3].SetActive(false);
		m_iStage = 0;
		StartCoroutine("StartMusic");
	}
#region StartInit
	IEnumerator StartMusic()
	{
		yield return new WaitForSeconds(1.0f);

		game_sound.Instance.StopMusic();
		game_sound.Instance.PlayMusic("music_1",0.8f);
	}
#endregion
#region GameStart

	/// <summary>
	/// m_iAdCount is static and Start runs on every scene load, so it counts loads. From 0, calls 1
	/// to 10 do nothing; on the 11th the count passes 10, is reset to 0 and an ad is flagged. The
	/// ad is only requested when global.iAds is 1, which PurchasedItem clears.
	/// </summary>
	void FullScreenAd()
	{
		bool gameOverAds = false;
		m_iAdCount++;
		if( m_iAdCount > 10){
			m_iAdCount = 0;
			gameOverAds = true;

		}
		if( global.iAds == 1 && gameOverAds ){
			global.iMode = GAMEMODE.MENU;
			admobmgr.Instance.RequestInterstitial();
		}	
	}
	public void EndAds()
	{
		// Restores normal time after the ad.
		Time.timeScale = 1.0f;
	}
#endregion

#region GameMenu
	public void SetCostume()
	{
		for(var i=0;i<8;i++)
			m_ListCostume[i] = new List< GameObject >();
		
		// The animator is disabled while costume objects are collected and toggled, then enabled
		// again once energy has been recomputed.
		ani.enabled = false;
		SetList(ref m_ListCostume[0],"costume_head");//-head
		SetList(ref m_ListCostume[1],"costume_face");//-face
		SetList(ref m_ListCostume[2],"costume_shoulder");//-shoulder
		SetList(ref m_ListCostume[3],"costume_arm");//-arm
		// Slot 4 is built from three named objects instead of a container's children, so its
		// indices 0–2 follow this order.
		m_ListCostume[4].Add(MainScript.Searchs(transform,"mangto_1").gameObject);
		m_ListCostume[4].Add(MainScript.Searchs(transform,"waist_1").gameObject);
		m_ListCostume[4].Add(MainScript.Searchs(transform,"lion_1").gameObject);
		SetList(ref m_ListCostume[5],"costume_glove");//-glove
		SetList(ref m_ListCostume[6],"costume_bottom");//-bottom
		SetList(ref m_ListCostume[7],"costume_foot");//-foot

		for(var i=0;i<8;i++){
			CheckCostume(i);
		}
		SetMaxEnergy();
		ani.enabled = true;
	}
	public void RestoreCostumeAll(){
		
		// Hides every costume first so that only equipped items end up active after the second
		// pass.
		for(var i=0;i<8;i++){
			for(var j=0;j<m_ListCostume[i].Count;j++)
			{
				m_ListCostume[i][j].SetActive(false);
			}

			
		}
		for(var i=0;i<8;i++){
			for(var j=0;j<m_ListCostume[i].Count;j++)
			{
				if(GameData.Instance.m_Item.item[i,j].bEquip){
					Debug.Log("i="+i +" index=" + j);
					m_ListCostume[i][j].SetActive(true);
					// Bottom and foot items are reinitialised, and the current animator state is
					// replayed from time 0 so they start in step with the body.
					if(i==6){
						m_ListCostume[i][j].GetComponent< bottom >().InitInstance();
						AnimatorStateInfo currentBaseState = ani.GetCurrentAnimatorStateInfo(0); 
						ani.Play(currentBaseState.shortNameHash,0,0.0f);
					}
					else if(i==7){
						m_ListCostume[i][j].GetComponent< FootMgr >().InitInstance();
						AnimatorStateInfo currentBaseState = ani.GetCurrentAnimatorStateInfo(0); 
						ani.Play(currentBaseState.shortNameHash,0,0.0f);
					}
				}
			}
		}
		SetMaxEnergy();
	}
	/// <summary>
	/// Sums the ability values of equipped items. Slots 0–3 and slot 4 index 0 add energy; every
	/// other equipped item adds speed. Example: fSpeed 50 gives a fill rate of 0.2 + 0.2 * 0.5 =
	/// 0.3 per second, and fEnergy 30 gives a slider maximum of 1.0 + 0.3 = 1.3. With nothing
	/// equipped the rate is 0.2 and the maximum is 1.0.
	/// </summary>
	void SetMaxEnergy()
	{
		float fEnergy = 0;
		float fSpeed = 0;
		for(var i=0;i<8;i++){
			for(var j=0;j<m_ListCostume[i].Count;j++)
			{
				if(GameData.Instance.m_Item.item[i,j].bEquip){
					if(i < 4 || (i==4 && j==0) ){
						fEnergy += ItemAvility.fAbility[i,j];
					}
					else{
						fSpeed += ItemAvility.fAbility[i,j];
					}
				}
			}
		}
		
		m_fFillEnergyTime = 0.2f + 0.2f *(fSpeed*0.01f);
		m_slider.maxValue = MAX_ENERGY + fEnergy*0.01f;
		Debug.Log("m_slider.maxValue = " + m_slider.maxValue + " global.fExtEnergy=" + fEnergy);
	}
	public void CheckCostume(int iType)
	{	
		// Activates the first equipped item in the slot and stops. Slot 4 keeps scanning so that
		// several items can be active. This only turns items on; it never hides any.
		for(var i=0;i<m_ListCostume[iType].Count;i++)
		{
			if(GameData.Instance.m_Item.item[iType,i].bEquip)
			{
				m_ListCostume[iType][i].SetActive(true);
				if(iType ==4 )//-벨트만 중복장착이 해당된다
					continue;
				break;
			}
		}
	}
	//- 코수튬을 장착
	public void EquipCostume(int iType,int iIndex)
	{
		// Bottom and foot items restart the current animator state at time 0. Any active item in
		// the other slot of the pair is disabled and re-enabled, which runs its enable callbacks
		// again so both stay in step.
		if(iType == 6 || iType == 7){
			Debug.Log("equip costume ");
			m_ListCostume[iType][iIndex].SetActive(true);
			AnimatorStateInfo currentBaseState = ani.GetCurrentAnimatorStateInfo(0); 
			ani.Play(currentBaseState.shortNameHash,0,0.0f);
			if(iType==7){
				for(var i=0;i<m_ListCostume[6].Count;i++)
				{
					if(m_ListCostume[6][i].activeSelf){
						m_ListCostume[6][i].SetActive(false);
						m_ListCostume[6][i].SetActive(true);
					}
				}
			}else if(iType==6){
				for(var i=0;i<m_ListCostume[7].Count;i++)
				{
					if(m_ListCostume[7][i].activeSelf){
						m_ListCostume[7][i].SetActive(false);
						m_ListCostume[7][i].SetActive(true);
					}
				}
			}
		}
		else{
			m_ListCostume[iType][iIndex].SetActive(true);
		}
	}
	//- 장착중인 코스튬을 벗는다
	public void UnEquipCostume(int iType,int iIndex)
	{
		// Only hides the object; the equip flag in GameData is not touched here.
		m_ListCostume[iType][iIndex].SetActive(false);
	}
	//- 장착중인 코스튬을 취소
	public void UnEquipCostumeAll(int iType)
	{
		// Slot 4 is skipped so that stacked items stay on.
		if(iType==4){//-벨트는 중첩된다
			
		}else{
			for(var i=0;i<m_ListCostume[iType].Count;i++)
			{
				m_ListCostume[iType][i].SetActive(false);
			}
		}
	}
	//-리스트 세팅
	void SetList(ref List< GameObject > list,string s,int iType=0)
	{
		// The child order of the found transform sets each item's index j in the list.
		Transform t = MainScript.Searchs(transform,s);
		for(var i=0;i<t.childCount;i++)
		{
			list.Add(t.GetChild(i).gameObject);
		}
	}
#endregion
#region GameStart
	/// <summary>
	/// Each frame in PLAY mode moves the hero along +x by m_fSpeed times the frame time. In other
	/// modes the loop keeps waiting without moving. It exits on death, or once m_bRun is false when
	/// the loop condition is checked.
	/// </summary>
	IEnumerator RunHero()
	{
		do{
			if(global.iMode == GAMEMODE.PLAY){
				if(m_bDie  == false)
				{
					float x = m_Hero.position.x + m_fSpeed*Time.deltaTime*Time.timeScale;
					m_Hero.position  = new Vector3(x,m_Hero.position.y,m_Hero.position.z);
				}else{
					break;
				}
			}
			yield return null;
		}while(m_bRun );

		yield return null;
	}
#endregion
	public void GoMenu()
	{
		// The mode is set before the reload so that the next Start takes the menu path.
		global.iMode = GAMEMODE.MENU;
		// A live hero still gets paid through GameOver(1), which skips the result panel.
		if(m_bDie == false)
			GameOver(1);

		gamecenter.Instance.GetRankFromGamecenter();
		ReSetGame();
	}
	IEnumerator PunchEnd()
	{
		// Holds the punch flag for 0.5 seconds of scaled time, then clears it.
		m_bPunch = true;
		yield return new WaitForSeconds(0.5f);
		Debug.Log("punch == false ");
		m_bPunch = false;
	}
	//-튜토리얼을 종료시킴
	public void EndTutorial()
	{
		// Leaves tutorial mode and shows the same menu as the non-tutorial path in Start, then
		// saves the tutorial state.
		global.iMode = GAMEMODE.MENU;
		TutorialMgr.StopTutorial();
		MoveBy(m_topMenu.gameObject,new Vector3(0,-100,0),0.2f,0,55,EaseAct.none, null);
		m_btnStart.SetActive(true);
		global.SaveTutorial();
	}
	public void PlaySnd(string snd)
	{
		game_sound.Instance.PlaySnd(snd);
	}
	public void ClickStart()
	{
		// Only acts from the menu, so repeated taps cannot start a second RunHero.
		if(global.iMode == GAMEMODE.MENU){
			m_btnStart.SetActive(false);
			
			global.iMode = GAMEMODE.PLAY;
			m_bStart = true;
			MoveTo(m_top.gameObject,new Vector3(0,297.3f,-6950.0f),0.5f,0,1,EaseAct.EaseSineIn, null);
			MoveBy(m_start.gameObject,new Vector3(-2000,0,0),1.0f,0,1,EaseAct.EaseSineIn, null);
			MoveBy(m_topMenu.gameObject,new Vector3(0,100,0),0.2f,0,55,EaseAct.none, null);
			m_corHero = StartCoroutine("RunHero");
			PlaySnd("click");
		}
	}
	void Update () {
		//-esc button
		if(Input.GetKeyDown(KeyCode.Escape))
        {
			// Escape closes the result and shop panels and opens the exit popup. If ShowExit
			// returns false the game resumes; otherwise time and music are paused. The early
			// return skips gameplay input for that frame.
			if(m_result.activeSelf)
				m_result.SetActive(false);
			GameObject shop = GameObject.FindWithTag("shop_popup");
			if(shop){
				shop.SetActive(false);
			
			}
			m_popup.SetActive(true);
			bool bExit = m_popup.GetComponent<Popup>().ShowExit(true);
			

			if(!bExit )
			{
				Resume();
			}
			else{
				m_bPause = true;
				CameraEffect.CameraFX.Pause();
				Time.timeScale = 0.0f;
				game_sound.Instance.PauseMusic();
			}
			
			return;
		}

		// Tutorial mode bypasses energy and punch handling entirely.
		if(global.bTutorial == 1)
			return;
		// Heading and Energy cannot both change the slider in one frame, because Energy requires
		// m_bHeading to be false.
		Heading();
		Energy();
		//---------------------------------------------mouse down
		if (Input.GetMouseButtonDown(0))
		{
			// Clicks before the start and clicks during a punch are ignored. Clearing "end"
			// re-arms HeadingEnd for this punch.
			if(m_bStart == false){

				return;
			}
			if(m_bPunch == true)
				return;
				
			ani.SetBool("end",false);
			m_bPunch = true;
			ani.SetTrigger("punch");
		}
		//---------------------------------------------mouse up
		else if(Input.GetMouseButtonUp(0))
		{
			// Releasing the button ends heading, and with it the punch.
			Debug.Log("Button UP!!");
			HeadingEnd();
		}
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.CompareTag("boss"))
		{
			// While heading, each physics contact with an enabled boss collider deals damage, so
			// staying in contact keeps hitting.
			if(m_bHeading){
				if(col.gameObject.GetComponent< BoxCollider >().enabled)
					FindObjectOfType< Boss >().Damage();
			}
			else{
				// Without heading, the boss wins and the hero dies, is paid and is pushed back 3
				// units. Disabling the boss collider stops OnCollisionStay from repeating the
				// death.
				if(col.gameObject.GetComponent< BoxCollider >().enabled)
				{
					FindObjectOfType< Boss >().Win(0);
					Die(1);
					GameOver();
					MoveBy(m_Hero.gameObject,-3,0,0  ,0.1f,0,0,EaseAct.none,null);
					col.gameObject.GetComponent< BoxCollider >().enabled = false;
				}
			}
		}
	}

	void OnCollisionStay(Collision col)
	{
		// Same handling as OnCollisionEnter, applied on every frame of continued contact.
		if(col.gameObject.CompareTag("boss"))
		{
			if(m_bHeading){
				if(col.gameObject.GetComponent< BoxCollider >().enabled)
					FindObjectOfType< Boss >().Damage();
			}
			else{
				if(col.gameObject.GetComponent< BoxCollider >().enabled)
				{
					FindObjectOfType< Boss >().Win(0);
					Die(1);
					GameOver();
					MoveBy(m_Hero.gameObject,-3,0,0  ,0.1f,0,0,EaseAct.none,null);
					col.gameObject.GetComponent< BoxCollider >().enabled = false;
				}
			}
		}
	}
	/// <summary>
	/// Realtime waits are not affected by the slowed time scale. After 0.1 s time runs at half
	/// speed for 1 s, then returns to normal, unless a pause began in between.
	/// </summary>
	IEnumerator TimeScaleEnd()
	{
		yield return new WaitForSecondsRealtime(0.1f);
		if(m_bPause == false)
			Time.timeScale = 0.5f;

		yield return new WaitForSecondsRealtime(1f);
		if(m_bPause == false)
			Time.timeScale = 1.0f;
	}
	IEnumerator SetExplosion()
	{
		yield return new WaitForSecondsRealtime(0.2f);
	}
	//-Zone 충돌 처리
	void OnTriggerEnter(Collider col)
	{
		// Contacts are ignored after death, so one wall cannot kill or score twice.
		if(m_bDie) return;

		if(col.gameObject.CompareTag("zone"))
		{
			if(m_bHeading){//-attack
				// The zone collider and its sibling "stick" collider are disabled so that this
				// wall counts only once. Effect offsets are fixed x/z shifts from the zone
				// position.
				if(col.gameObject.GetComponent< BoxCollider >().enabled){
					StopCoroutine("SetExplosion");

					col.gameObject.GetComponent< BoxCollider >().enabled  = false;
					
					m_iDestroy ++;
					//stick
					col.transform.parent.FindChild("stick").GetComponent< BoxCollider >().enabled  = false;
					// Restarted on every break (it was stopped just above), so only one runs at a
					// time.
					StartCoroutine("SetExplosion");
					Vector3 pos = col.gameObject.transform.position;
					effectmgr.Instance.StartEffect(EFFECT.BOMB1, new Vector3(pos.x + 3.5f ,pos.y,pos.z));
					if(m_iStage == 0){
						effectmgr.Instance.StartEffect(EFFECT.SMOKE_STONE , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
						effectmgr.Instance.StartEffect(EFFECT.BOMB_STONE , new Vector3(pos.x + 2.7f ,pos.y,pos.z-1.57f));
						game_sound.Instance.PlaySnd("stone");
					}
					else if(m_iStage==1){
						effectmgr.Instance.StartEffect(EFFECT.SMOKE_ICE , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
						effectmgr.Instance.StartEffect(EFFECT.BOMB_ICE , new Vector3(pos.x + 2.7f ,pos.y,pos.z-1.57f));
						game_sound.Instance.PlaySnd("ice");
					}
					else if(m_iStage == 2){
						effectmgr.Instance.StartEffect(EFFECT.SMOKE_WOOD , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
						effectmgr.Instance.StartEffect(EFFECT.BOMB_WOOD , new Vector3(pos.x + 2.7f ,pos.y,pos.z-1.57f));
						game_sound.Instance.PlaySnd("wood",0.7f);
					}
					else if(m_iStage == 3){
						effectmgr.Instance.StartEffect(EFFECT.SMOKE_IRON , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
						effectmgr.Instance.StartEffect(EFFECT.BOMB_IRON , new Vector3(pos.x + 2.7f ,pos.y,pos.z-1.57f));
						game_sound.Instance.PlaySnd("metal",0.8f);
					}else{
						// On generated walls (stage 4) the material comes from the parent's tag,
						// "1" to "4", in the same order as stages 0–3.
						string s = col.transform.parent.tag;
						if(s.CompareTo("1")==0){
							effectmgr.Instance.StartEffect(EFFECT.SMOKE_STONE , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
							effectmgr.Instance.StartEffect(EFFECT.BOMB_STONE , new Vector3(pos.x + 2.7f ,pos.y,pos.z-1.57f));
							game_sound.Instance.PlaySnd("stone");
						}
						else if(s.CompareTo("2")==0){
							effectmgr.Instance.StartEffect(EFFECT.SMOKE_ICE , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
							effectmgr.Instance.StartEffect(EFFECT.BOMB_ICE , new Vector3(pos.x + 2.7f ,pos.y,pos.z-1.57f));
							game_sound.Instance.PlaySnd("ice");
						}
						else if(s.CompareTo("3")==0){
							effectmgr.Instance.StartEffect(EFFECT.SMOKE_WOOD , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
							effectmgr.Instance.StartEffect(EFFECT.BOMB_WOOD , new Vector3(pos.x + 2.7f ,pos.y,pos.z-1.57f));
							game_sound.Instance.PlaySnd("wood",0.7f);
						}
						else if(s.CompareTo("4")==0){
							effectmgr.Instance.StartEffect(EFFECT.SMOKE_IRON , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
							effectmgr.Instance.StartEffect(EFFECT.BOMB_IRON , new Vector3(pos.x + 2.7f ,pos.y,pos.z-1.57f));
							game_sound.Instance.PlaySnd("metal",0.8f);
						}
					}

					#region 펀모션
					// The 5th and 15th breaks play slow motion, but only on stage 0. The 15th
					// plays motion 5, the 17th motion 4, and the 5th and 11th a random motion.
					if(m_iDestroy == 5 || m_iDestroy == 15)
					{
						if(m_iStage == 0){
							StopCoroutine("TimeScaleEnd");
							StartCoroutine("TimeScaleEnd");
						}
						if(m_iDestroy==15)
							FunMotion(5);
						else
							FunMotion(Random.Range(0,6));
					}
					else if(m_iDestroy == 17){
						FunMotion(4);
					}
					else if(m_iDestroy == 11 ){
						FunMotion(Random.Range(0,6));
					}
					#endregion
					CameraEffect.Shake(new Vector3(0,0.2f,0f));

					// Each broken wall scores exactly one point.
					ScoreMgr.AddScore(1);
				}
			}
			else{//-hit
				// Running into a zone without heading kills the hero; the zone is disabled so a
				// second contact is ignored.
				col.gameObject.GetComponent< BoxCollider >().enabled  = false;
				Vector3 pos = col.gameObject.transform.position;
				effectmgr.Instance.StartEffect(EFFECT.BOMB2, new Vector3(pos.x + 3.5f ,pos.y,pos.z));

				if(m_iStage == 0){
					effectmgr.Instance.StartEffect(EFFECT.SMOKE_STONE , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
				}
				else if(m_iStage==1){
					effectmgr.Instance.StartEffect(EFFECT.SMOKE_ICE , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
				}
				else if(m_iStage == 2){
					effectmgr.Instance.StartEffect(EFFECT.SMOKE_WOOD , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
				}
				else if(m_iStage == 3){
					effectmgr.Instance.StartEffect(EFFECT.SMOKE_IRON , new Vector3(pos.x + 3.8f ,pos.y,pos.z));
				}
				Die();
				GameOver();
			}
		}
		else if(col.gameObject.CompareTag("end_zone"))
		{
			// The collider is disabled before Next so that one end zone advances only one stage.
			if(col.gameObject.GetComponent< BoxCollider >().enabled)
			{
				col.gameObject.GetComponent< BoxCollider >().enabled  = false;
				Next();
			}
		}
	}
	/// <summary>
	/// The int RandomRange excludes 5, so a wall death picks 0–4. 0, 1 and 2 map to die2, die4 and
	/// die5, while 3 and 4 both play "die". A boss death always uses die4. The same trigger is sent
	/// to the bottom and foot costume animators.
	/// </summary>
	void Die(int iType=0) // 0 => wall,1 boss
	{
		m_bDie = true;
		// Root motion lets the death animation move the body.
		ani.applyRootMotion = true;

		int iRand = UnityEngine.Random.RandomRange(0,5);

		game_sound.Instance.PlaySnd("hit");
		if(iType>0){
			iRand = 1;
			game_sound.Instance.PlaySnd("die_from_boss");
		}
		else	game_sound.Instance.PlaySnd("die_from_wall");

		if(iRand==0){
			ani.SetTrigger("die2");
			bottomAni.SetAni("die2");
			FootMgrAni.SetAni("die2");
		}
		else if(iRand==1){
			ani.SetTrigger("die4");
			bottomAni.SetAni("die4");
			FootMgrAni.SetAni("die4");

		}else if(iRand==2){
			ani.SetTrigger("die5");
			bottomAni.SetAni("die5");
			FootMgrAni.SetAni("die5");
		}else{		
			ani.SetTrigger("die");
			bottomAni.SetAni("die");
			FootMgrAni.SetAni("die");
		}
		m_btn_restart.SetActive(true);
		CameraEffect.Shake(new Vector3(0,0.3f,0f));
	}
	public void ReSetGame()
	{
		PlaySnd("click");
		// Reloading the active scene resets every instance field; statics and global values
		// remain.
		m_bTitle = false;
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	public void HeadingCallback(int iType)
	{
		// Heading is only entered if the punch is still held. Releasing the button earlier clears
		// m_bPunch through HeadingEnd and cancels it.
		if(iType==1)
		{
			Debug.Log("HeadingCallback -------1  ");
			if(m_bPunch){
				m_bHeading = true;

				// The int RandomRange picks 0 or 1, choosing one of the two attack sounds.
				if(Random.RandomRange(0,2)==0){
					game_sound.Instance.PlaySnd("attack");
				}else{
					game_sound.Instance.PlaySnd("attack2",0.8f);
				}
			}
			Debug.Log("HeadingCallback m_bheading = " + m_bHeading + "");
		}
		else{
		}
	}
	public void Heading()
	{
		// Example: at the 0.8 per second drain and time scale 1, a full slider of 1.0 runs out in
		// about 1.25 s, and HeadingEnd is forced when it reaches 0. The bar turns red below 0.3.
		if(m_bHeading && m_bDie == false)
		{
			float fValue = m_slider.value - m_fReduceEnergyTime * Time.deltaTime* Time.timeScale;

			if(fValue <= 0)
			{
				Debug.Log("Energy Empty!!");
				fValue = 0.0f;

				HeadingEnd();//-heading
			}
			m_slider.value = fValue;
			if(fValue < 0.3f)
				m_sliderImage.color = m_sliderColorRed;
			else
				m_sliderImage.color = m_sliderColorGreen;
		}
	}
	public void Energy()
	{
		// Refills only while idle, clamped to the costume-based maximum. Example: at 0.2 per
		// second, refilling from 0 to 1.0 takes 5 s.
		if(m_bDie == false && m_bHeading == false && m_bPunch == false){
			float fValue = m_slider.value + 
				m_fFillEnergyTime * Time.deltaTime * Time.timeScale;
			if(fValue >= m_slider.maxValue ){
				fValue = m_slider.maxValue;
			}
			m_slider.value = fValue;
			if(fValue < 0.3f)
				m_sliderImage.color = m_sliderColorRed;
			else
				m_sliderImage.color = m_sliderColorGreen;
		}
	}
	public void HeadingEnd()
	{
		// The "end" animator bool makes this run once per punch; the next mouse-down clears it.
		if(ani.GetBool("end") == false){
			m_bHeading = false;
			m_bPunch = false; //-punch end
			ani.SetBool("end",true);
			Debug.Log(" m_bheading = " + m_bHeading);
			game_sound.Instance.StopSnd("wadada");
		}
	}
	#region 펀모션
	//기본모션 돌리기
	public void FunMotion(int iType)
	{
		// Values outside 0–5 set no trigger.
		if(iType == 0)
			ani.SetTrigger("win2");
		else if(iType == 1)
			ani.SetTrigger("win");
		else if(iType == 2)
			ani.SetTrigger("win3");
		else if(iType == 3)
			ani.SetTrigger("win4");
		else if(iType == 4)
			ani.SetTrigger("win5");
		else if(iType == 5)
			ani.SetTrigger("win6");
	}
	#endregion

#region GameOver

	void GameOver(int iType=0)
	{
		int iGetCoin = 0;
		int iBonusCoin = 0;
		int iCurrentScore = ScoreMgr.GetScore();
		// The coin total is captured before payout so the result panel can show the before and
		// after values.
		int iPrevCoin = global.iMyCoin;

		bool bCheckBonus = false;

		// Beating the top score pays 10 coins per point above the old top. Only the highest tier
		// reached adds a bonus below. Example: old top 40 and score 60 gives 200 + 3000 bonus,
		// plus 60 * 10, for 3800 coins.
		if(global.iTopScore < iCurrentScore)
		{
			iBonusCoin += (iCurrentScore - global.iTopScore)*10;
			bCheckBonus = true;

			global.iTopScore = iCurrentScore;

			global.SaveScore();
		}
		game_sound.Instance.StopMusic();
		game_sound.Instance.PlaySnd("gameover");
		gamecenter.Instance.SetLeaderBoard(0,global.iTopScore);
		if(iCurrentScore >= 1000){
			gamecenter.Instance.SetAchive(4);
			iBonusCoin += 100000;
		}
		else if(iCurrentScore >= 300){
			gamecenter.Instance.SetAchive(3);
			iBonusCoin += 30000;
		}
		else if(iCurrentScore >= 100){
			gamecenter.Instance.SetAchive(2);
			iBonusCoin += 8000;
		}
		else if(iCurrentScore >= 50){
			gamecenter.Instance.SetAchive(1);
			iBonusCoin += 3000;
		}
		else if(iCurrentScore >= 17 ){
			gamecenter.Instance.SetAchive(0);
			iBonusCoin += 500;
		}
		
		iGetCoin = iCurrentScore*10 + iBonusCoin;
		global.iMyCoin += iGetCoin;

		global.SaveMyCoin();
		
		//-get rank
		if(bCheckBonus)
			gamecenter.Instance.GetRankFromGamecenter();

		// GoMenu passes 1 to pay coins without showing the result panel.
		if(iType==0)
		{
			m_result.SetActive(true);
			m_result.GetComponent< result >().ShowResult(iGetCoin,iPrevCoin,iCurrentScore,global.iTopScore);
		}
	}
#endregion
#region Option

	public void ClickGameCenter()
	{
		gamecenter.Instance.ClickLeaderBoard();
		PlaySnd("click");

	}
#endregion
#region stage
	void Next()
	{
		// Clearing m_bRun ends RunHero's loop; the coroutine is also stopped below.
		m_bRun = false;
		// Stages 0–2 hide the current wall set and place the next one 6.51 units ahead of the
		// hero. From stage 3 onward, WallCreate generates the walls and the stage stays at 4.
		if(m_iStage == 0){
			m_wall[0].SetActive(false);
			m_wall[1].transform.position = m_Hero.transform.position + new Vector3(6.51f,0,0);
			m_wall[1].SetActive(true);
			m_iStage ++;
		}else if(m_iStage==1){
			m_wall[1].SetActive(false);
			m_wall[2].transform.position = m_Hero.transform.position + new Vector3(6.51f,0,0);
			m_wall[2].SetActive(true);
			m_iStage ++;
		}else if(m_iStage ==2){
			m_wall[2].SetActive(false);
			m_wall[3].transform.position = m_Hero.transform.position + new Vector3(6.51f,0,0);
			m_wall[3].SetActive(true);
			m_iStage ++;
		}
		else {
			m_wall[3].SetActive(false);
			WallCreate.Instance.transform.position = m_Hero.transform.position + new Vector3(6.51f,0,0);
			WallCreate.Instance.SetWall();
			m_iStage =4;
		}
		// The minimap camera and the landing collider are moved to fixed offsets ahead of the
		// hero.
		MoveTo(m_miniapCamera,m_Hero.transform.position.x + 124.0f,m_miniapCamera.transform.position.y,m_miniapCamera.transform.position.z,0.8f,0,0,EaseAct.none,null);
		
		Vector3 pos2 = m_colLand.transform.position;
		m_colLand.transform.position = new Vector3(m_Hero.transform.position.x + 149.5f,pos2.y,pos2.z);

		StopCoroutine(m_corHero);
		StartCoroutine("NextStage");
	}
#endregion
	public void cbWalkSound(int iType)
	{
		// Sounds play only when a sound manager instance exists.
		if(game_sound.Instance){
			if(iType==0){
				game_sound.Instance.PlaySnd("walk1");
			}
			else if(iType==1){
				game_sound.Instance.PlaySnd("walk2");
			}
		}
	}
	public void cbFallDown(int iType)
	{
		game_sound.Instance.PlaySnd("land_down2");
	}
	public void cbSound(int iType)
	{
		if(game_sound.Instance){
			if(iType ==0){
				game_sound.Instance.PlaySnd("nice");
			}
			else if(iType ==1){
				game_sound.Instance.PlaySnd("woowa");
			}
			else if(iType ==2){
				game_sound.Instance.PlaySnd("yes");
			}else if(iType ==3){
				game_sound.Instance.PlaySnd("ok");
			}else if(iType ==4){
				game_sound.Instance.PlaySnd("superpower");
			}else if(iType ==5){
				game_sound.Instance.PlaySnd("hahaha");
			}else if(iType==10){
				game_sound.Instance.PlaySnd("land_down2");
			}
			
		}
	}
	IEnumerator NextStage()
	{
		// Runs after Next, so m_iStage is already 1 to 4 here, and LastWall[m_iStage-1] stays
		// within its 3 entries.
		yield return new WaitForSeconds(0.6f);
		game_sound.Instance.StopMusic();
		string strMusic = string.Empty;
		if(m_iStage==0){
		}
		float fVolume = 0.8f;
		// Generated stage: picks music 1–4 and places the boss relative to WallCreate. Example:
		// ActiveEndZone returning 250 gives c = 32 - 13 = 19.
		if(m_iStage > 3)
		{
			int iRand = Random.RandomRange(1,5);
			strMusic = string.Format("music_{0}",iRand);
			float b = WallCreate.Instance.ActiveEndZone();
			float c = 263.0f - b;
			c = 32.0f - c;
			FindObjectOfType< Boss >().InitBoss(WallCreate.Instance.transform.position.x + c);
			if(iRand==3)
				fVolume = 0.6f;

		}
		float[] LastWall = new float[]{245.0f,239.0f,255.0f};
		if(m_iStage < 4){
			strMusic = string.Format("music_{0}",m_iStage +1);
			if(m_iStage == 2)
				fVolume = 0.6f;

			// Example for stage 1: LastWall[0] is 245, so d = 30 - 18 = 12 and the end zone moves
			// to local x 65 + 245 = 310.
			float d = 30.0f - ( 263.0f - LastWall[m_iStage-1]);

			FindObjectOfType< Boss >().InitBoss(m_wall[m_iStage].transform.position.x + d);
			Transform child = m_wall[m_iStage].transform.FindChild("end_zone");
			Vector3 pos = child.localPosition;
			pos.x = 65.0f + LastWall[m_iStage-1];
			Debug.Log(" endzone position =" + pos + " LastWall[ m_iStage -1 ]=" + LastWall[m_iStage-1]);
			child.localPosition = pos;
		}

		game_sound.Instance.PlayMusic(strMusic,fVolume);
		// Running resumes only after the music and boss have been set up.
		m_bRun = true;
		m_corHero = StartCoroutine("RunHero");
	}

	public void Pause()
	{
		PlaySnd("click");
		// Pressing pause after death goes straight back to the menu.
		if(m_bDie) GoMenu();
		else{
			m_popup.SetActive(true);
			m_popup.GetComponent<Popup>().ShowPause(true);
			m_bPause = true;
			CameraEffect.CameraFX.Pause();
			Time.timeScale = 0.0f;
			game_sound.Instance.PauseMusic();
		}
	}
	public void Resume()
	{
		PlaySnd("click");
		m_bPause = false;
		m_popup.GetComponent<Popup>().ShowPause(false);
		m_popup.SetActive(false);
		// Reverses every step of Pause: flag, popup, time scale, camera effect and music.
		Time.timeScale = 1.0f;
		CameraEffect.CameraFX.Resume();
		game_sound.Instance.ResumeMusic();
	}
	//- 아이템 모두 구매
	public void PurchasedItem()
	{
		// Marks an 8 by 6 grid of items as purchased, then turns ads off and saves.
		for(var i=0;i<8;i++){
			for(var j=0;j<6;j++){
				GameData.Instance.m_Item.item[i,j].bPurchased = true;
			}
		}
		GameData.Instance.SaveItem();
		global.iAds = 0;
		global.SaveAds();
		global.SavePurchased();
	}

}
