using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Boss_dasheng :  Game_Fish 
{	
    /// <summary>
    /// NONE and DASHENG share the value 0. A default bossType compares equal to DASHENG, and so
    /// takes the DASHENG branches.
    /// </summary>
    public enum BossType{
		NONE = 0,
		DASHENG = 0,     //大圣
		NIUMOWANG = 1,   //牛魔王
		NEZHA = 2,       //哪吒
	}
	public enum SkillBreakState{
		NONE = 0,
		OPEN = 1,     //可以被破坏
		BREAKED = 2,  //已被破坏
		CLOSE = 3,    //破坏超时
	}
	/// <summary>
	/// The effect eye.
	/// </summary>
	public GameObject[] effect_eye;           //jinjing-huoyan
	/// <summary>
	/// The effect eye2.
	/// </summary>
	public GameObject[] effect_eye2;          //jinjing
	/// <summary>
	/// The effect cudgel.
	/// </summary>
	public GameObject[] effect_cudgel;        //jingubang
	/// <summary>
	/// The effect mao.
	/// </summary>
	public GameObject effect_mao;             //haomao7.8-jingubang
	/// <summary>
	/// The mat_72 b.
	/// </summary>
	private Material mat_72b;
	/// <summary>
	/// The ani_72 b.
	/// </summary>
	private RuntimeAnimatorController ani_72b;
	/// <summary>
	/// The effect_wave.
	/// </summary>
	private GameObject effect_wave;                 //jingubang
	private GameObject effect_72b;                  //72b
	/// <summary>
	/// The effect_mao1.
	/// </summary>
	private GameObject effect_mao1;                 //jingubang - ds_haomao 
	private GameObject effect_fireeye;				//huoyan
	/// <summary>
	/// The dasheng ani.
	/// </summary>
	private Animator dashengAni;
	/// <summary>
	/// The renderers.
	/// </summary>
	[HideInInspector]
	public Renderer[] renderers;
	/// <summary>
	/// The anothers.
	/// </summary>
	private List<Game_Fish> anothers;
	/// <summary>
	/// The mat_init.
	/// </summary>
	private Material mat_init;
	/// <summary>
	/// The other fish.
	/// </summary>
	private Game_Fish otherFish;
	/// <summary>
	/// The type of the boss.
	/// </summary>
	[HideInInspector]
	public BossType bossType;
	/// <summary>
	/// The effect_reward.
	/// </summary>
	private GameObject effect_reward;
	/// <summary>
	/// Whether a voice line is playing.
	/// </summary>
	private bool isPlaySound;

	public BYMaster master;
	/// <summary>
	/// 受技能影响的玩家
	/// </summary>
	public List<JSONObject> skillAffectPlayer;
	/// <summary>
	/// 当前破坏状态
	/// </summary>
	private SkillBreakState breakState;
	public SkillBreakState BreakState{
		get{ return breakState; }
	}
	/// <summary>
	/// The click point.
	/// </summary>
	[HideInInspector]
	public Transform ClickPoint;
	/// <summary>
	/// 破坏点
	/// </summary>
	public Transform BreakPoint;

	/// <summary>
	/// The effect list.
	/// </summary>
	List<GameObject> effectList = new List<GameObject> ();

	/// <summary>
	/// The direction.
	/// </summary>
	private int direction = -1;  //-1 left      1 right
	/// <summary>
	/// The edge.
	/// </summary>
	private float edge = 1.2f;  //viewPort
	/// <summary>
	/// The speed.
	/// </summary>
	private float speed = 3f;
	void Start()
	{
		renderers = GetComponentsInChildren<SkinnedMeshRenderer>();
		mat_72b = (Material)BYResourceManager.LoadAsset("Pool", "dasheng/DS_72b_mat.mat", false);
		ani_72b = (RuntimeAnimatorController)BYResourceManager.LoadAsset("Pool", "dasheng/JS_swk_model.controller", false);
	}
	/// <summary>
	/// Starts this instance.
	/// </summary>
	public void initStart()
	{
		init ();
		dashengAni = getAni ();
		mat_init = GetComponentInChildren<SkinnedMeshRenderer> ().material;
		if (bossType == BossType.DASHENG) 
		{
			effect_reward = PoolDefine.getPrefab ("dieEffect");    //LoadAsset --- Skill
			effect_72b = PoolDefine.getPrefab ("ds_72b");
			effect_wave = PoolDefine.getPrefab ("ds_gunzi");
			effect_mao1 = PoolDefine.getPrefab ("ds_haomao");
			effect_fireeye = PoolDefine.getPrefab ("ds_fireeye");
		} else if (bossType == BossType.NIUMOWANG) 
		{
			effect_wave = PoolDefine.getPrefab ("niugongji1");
			effect_fireeye = PoolDefine.getPrefab ("niugongji2");
			effect_mao1 = PoolDefine.getPrefab ("niugongji3");
		}
	}
	/// <summary>
	/// 触发技能
	/// </summary>
	/// <param name="skillID">Skill I.</param>
	public override void TriggerSkill(int skillID)
	{
        if (master == null)
        {
            return;
        }
		// The first skill trigger after a break only resets the state and sends nothing. A broken
		// weak point cancels exactly one upcoming skill.
		if (breakState == SkillBreakState.BREAKED) {
			breakState = SkillBreakState.NONE;
			return;
		}
        master.SendSkill("skill_start", skillID);
		UI_Match.Instance.ShowRedTip (1.5f);
	}
	public override void TriggerBreak(int breakID)
	{
		if (master == null || breakState == SkillBreakState.BREAKED) {
			return;
		}
		master.SendSkillBreak ("open_baodian", ZentezaUser.Instance.uid, null);
	}
	/// <summary>
	/// 开启破坏
	/// </summary>
	public void OpenBreak(bool isOpen,float time = 0)
	{
		if (isOpen) {
			breakState = SkillBreakState.OPEN;
			// The timer key "CloseBreak" is shared with SkillBreaked, and a new timer replaces the
			// pending one of its key. So a break replaces the pending close; else the close would
			// wipe the BREAKED state, and the next skill would not be cancelled.
			TimerController.Instance.AddNormalTimer ("CloseBreak", time, (args) => {
				breakState =SkillBreakState.CLOSE;
			});
		} 
		// Falls back to the boss's own transform when no break point is assigned, so the tip
		// always has an anchor.
		Transform point = BreakPoint == null ? transform : BreakPoint;
		UI_Match.Instance.ShowBreakTip (isOpen, point, time);
	}
	public void SkillBreaked()
	{
		if (breakState == SkillBreakState.BREAKED) {
			return;
		}
		// Set before any other work, so a repeated break call returns at the guard above. After 4
		// seconds the state drops back to NONE.
		breakState = SkillBreakState.BREAKED;
		TimerController.Instance.AddNormalTimer ("CloseBreak", 4, (args) => {
			breakState =SkillBreakState.NONE;
		});
		StartCoroutine (SetAni ());
		// Spawned skill effects are hidden, not removed, and effectList is never cleared here.
		// Null entries are skipped because pooled effects may already be gone.
		if (effectList != null && effectList.Count > 0) {  //特效销毁
			for (int i = 0, count = effectList.Count; i < count; i++) {
				var eff = effectList [i];
				if (eff == null) {
					continue;
				}
				eff.SetActive (false);
			}
		}
		// Clearing these timer keys stops pending skill effects and attack sounds that were queued
		// before the break.
		TimerController.Instance.Clear ("skill_effect");
		TimerController.Instance.Clear ("sound_attack");
		SetEffActive (effect_cudgel, false);
		if (effect_mao != null) {
			effect_mao.SetActive(false);
		}
		SetEffActive (effect_eye2, false);
		SetEffActive (effect_eye, false);
	}
	/// <summary>
	/// Sets "shouji" for a single frame, so the Animator sees the hit trigger and then returns to
	/// its normal flow.
	/// </summary>
	IEnumerator SetAni()
	{	
		AniSetBool(dashengAni, "shouji", true);
		yield return null;
		AniSetBool (dashengAni, "shouji", false);
		string sound = "sound_ds_shouji";
		if(bossType == BossType.NIUMOWANG){
			sound = "sound_nmw_shouji";
		}
		AudioHelper.getInstance ().PlayGameSound (sound);
	}
	#region 老师的动画命令
	/// <summary>
	/// Skill the specified messageObj.
	/// </summary>
	/// <param name="messageObj">Message obj.</param>
	public void Skill(JSONObject messageObj)
    {
    }
    /// <summary>
    /// Skills the over.
    /// </summary>
    public void SkillOver(int skillid)
	{
		// skillid 0 ends the clones, 1 ends the transformation, and 2 to 4 restore the players hit
		// by the matching skill.
		if (skillid == 0) {
			AllFenShenOver ();
		} else if (skillid == 1) {
			// otherFish is only set by Change72, so skill 1 must have run before this call.
			otherFish.DestroyObject (null);
			SetDashengActive (false);
		}else if(skillid == 2 || skillid == 3 || skillid == 4){
			if(master != null && skillAffectPlayer != null && skillAffectPlayer.Count > 0){
				for(int i = 0,count = skillAffectPlayer.Count; i < count ;i++){
					string pid =  skillAffectPlayer[i].ToString();
					Player player = master.PlayerWithId (pid);
					if (player == null || !player.gameObject.activeInHierarchy) {
						continue;
					}
					player.SkillRecover (skillid, null);
				}
			}
			// The list is cleared after recovery, so a second SkillOver for the same skill
			// restores no one.
			skillAffectPlayer = null;
		}
	}
	#endregion
	/// <summary>
	/// Fenshenover.
	/// </summary>
	public void fenshenover()
	{
		// Gives the clone the transformed look before it is removed 1.5 seconds later.
		for (int i = 0, count = renderers.Length; i < count; i++) {    //fish Changed72
			Renderer re = renderers [i];
			re.material = mat_72b;
			re.GetComponent<Animator> ().runtimeAnimatorController = ani_72b;
		}
		StartCoroutine (waitAaction (1.5f, ()=>
			{
				DestroyObject(null);
			}));
        AudioHelper.getInstance ().PlayGameSound ("attack05");
	}
	private void AllFenShenOver()
	{
		if (anothers != null) {
			for (int i = 0, count = anothers.Count; i < count; i++) {
				Game_Fish other = anothers [i];
				if (other != null) {
					(other as Boss_dasheng).fenshenover ();
				}
			}
		}
	}
	/// <summary>
	/// Skill_0 the specified idlist and trueid.
	/// </summary>
	/// <param name="idlist">Idlist.</param>
	/// <param name="trueid">Trueid.</param>
	public void skill_0(List<JSONObject> idlist,int trueid)
	{
		if (effect_mao != null) {
			effect_mao.SetActive (true);
		}
		EffectMananger.SpwanEffect (effect_mao1, transform.position);
		// Clone creation waits for the length of the "twomore" clip, so the clones appear when the
		// animation ends.
		waitAniFinish (dashengAni, "twomore", ()=> {
			Fenshen(idlist,trueid);
		});
		StartCoroutine (waitAaction (1.7f, () => {
			AudioHelper.getInstance().PlayGameSound("sound_ds_jingubang");
		}));
	}
	/// <summary>
	/// Fenshen the specified idlist and trueid.
	/// </summary>
	/// <param name="idlist">Idlist.</param>
	/// <param name="trueid">Trueid.</param>
	private void Fenshen(List<JSONObject> idlist,int trueid)
	{
		if (effect_mao != null) {
			effect_mao.SetActive (false);
		}
		anothers = new List<Game_Fish> ();
		float duration = 1;							//viewPortPoint  Fish Move Time
		int fenshenNum = 4;							//Number Of Fish Clones
		// The last of the five viewport points is the screen centre. trueid picks the real boss's
		// spot, and that point is then removed, so the four clones take the remaining points in
		// order. trueid must be 0 to 4, and idlist needs at least fenshenNum entries.
		Vector3[] viewPortPoint = new Vector3[]{new Vector3(0.2f,0.7f,10),new Vector3(0.2f,0.3f,10),new Vector3(0.8f,0.7f,10),new Vector3(0.8f,0.3f,10),new Vector3(0.5f,0.5f,10)};
		List<Vector3> vpList = new List<Vector3>(viewPortPoint);
		transform.DOMove (MainCamera.ViewportToWorldPoint(vpList[trueid]), duration);  //DoTween Show DashengMove
		// The removal must come after the boss's DOMove reads vpList[trueid]. Otherwise the boss
		// and a clone could be sent to the same point.
		vpList.RemoveAt(trueid);
		for(int i =0;i<fenshenNum;i++)
		{
			// Instantiate copies this whole object, this component included. Each clone is a
			// Boss_dasheng that AllFenShenOver can later cast and call fenshenover on.
			GameObject clone = GameObject.Instantiate (gameObject);
			Game_Fish fish = clone.GetComponent<Game_Fish> ();
			fish.init ();
			anothers.Add (fish);
			if (master != null) {
				master.AddFish (fish);
			}
			// Clone IDs come from the server's idlist, so hits on a clone can be matched to the
			// server's fish. The clone is named after the same entry.
			fish.ID  = (int)idlist [i].n;
			clone.name = idlist [i].ToString ();
			Vector3 pos = MainCamera.ViewportToWorldPoint(vpList[0]);
			clone.transform.DOMove (pos,duration);  //DoTween Show FishClone Move
			vpList.RemoveAt(0);
			// The clone gets its own renderer list, so fenshenover on a clone changes only the
			// clone's look.
			fish.GetComponent<Boss_dasheng> ().renderers = clone.GetComponentsInChildren<SkinnedMeshRenderer> ();
		}
		AudioHelper.getInstance().PlayGameSound("sound_ds_fenshen");
        if (master != null) {
            // Clears the local player's cannon target, so it does not stay locked on the boss
            // after the boss moves and clones appear.
            master.self.player.kCannon.SetCurrentFish(null);
        }

	}
	/// <summary>
	/// Skill_1.
	/// </summary>
	public void skill_1()
	{
		GameObject effect = EffectMananger.SpwanEffect (effect_72b, transform);
		effect.transform.localPosition = Vector3.zero;
		// A fifth of the boss's y scale, as every other DASHENG effect. For example, a boss with y
		// scale 5 gives an effect scale of 1.
		effect.transform.localScale = (Vector3.one / 5) * transform.localScale.y;
		//Change Is Create InFish  direction: LocalScale OFF
		AudioHelper.getInstance().PlayGameSound("laserAttack");
	}
	/// <summary>
	/// Change72 the specified fishtype and duration.
	/// </summary>
	/// <param name="fishtype">Fishtype.</param>
	/// <param name="duration">Duration.</param>
	public void Change72(int fishtype,float duration)
    {
        GameObject effectPrefab = FishDefine.getFish(fishtype);
        GameObject effect = ObjectPoolExtensions.Spawn(effectPrefab);
        // The effect is scaled before it is parented, so the parent's scale then multiplies it.
        effect.transform.localScale = Vector3.one * FishDefine.getFishScale(fishtype);
        effect.transform.parent = transform;
        effect.transform.localPosition = Vector3.zero;
        // Keeps the prefab's own rotation, then turns the effect 90 degrees about y to face along
        // the boss.
        effect.transform.localRotation = Quaternion.Euler(effectPrefab.transform.localEulerAngles);
        effect.transform.Rotate(Vector3.up, 90);
        otherFish = effect.GetComponent<Game_Fish>();
        if (master != null)
        {
            master.AddFish(otherFish);
        }
        SetDashengActive(true);
        AudioHelper.getInstance().PlayGameSound("magicAttack");
	}

	/// <summary>
	/// true shows the transformed material and controller. false restores mat_init and removes the
	/// controller.
	/// </summary>
	private void SetDashengActive(bool state)
    {
        for (int i = 0, count = renderers.Length; i < count; i++)
        {    //fish Changed72
            Renderer re = renderers[i];
            if (state)
            {
                re.material = mat_72b;
                re.GetComponent<Animator>().runtimeAnimatorController = ani_72b;
            }
            else
            {
                re.material = mat_init;
                re.GetComponent<Animator>().runtimeAnimatorController = null;
            }
        }
    }
	public void skill_2()
	{
		SetEffActive (effect_cudgel, true);
		GameObject effect = EffectMananger.SpwanEffect (effect_wave, transform);
		effect.transform.localPosition = Vector3.zero;
		effect.transform.localEulerAngles = Vector3.zero;
		// DASHENG divides by 5 and NIUMOWANG by 3. For example, a y scale of 6 gives an effect
		// scale of 1.2 or 2. Any other boss type keeps a divide of 1 and an empty clip name.
		float divide = 1;           
		string wait = string.Empty;
		if (bossType == BossType.DASHENG) {
			divide = 5;
			wait = "shuagun";
		} else if (bossType == BossType.NIUMOWANG) {
			divide = 3;
			wait = "attack1";
		}
		effect.transform.localScale = Vector3.one*transform.localScale.y/divide; 
		effectList.Add (effect);
		waitAniFinish (dashengAni, wait, ()=> {
			SetEffActive (effect_cudgel, false);
		});
		if(bossType == BossType.DASHENG){
			AudioHelper.getInstance ().PlayGameSound ("sound_ds_jingubang");
		}else if( bossType == BossType.NIUMOWANG){
			// Nested timers chain the sounds. attack1_1 plays at 0.8 s, attack1_2 at 1.5 s, and
			// attack1_3 together with attack1 at 5.9 s.
			TimerController.Instance.AddNormalTimer("sound_attack1_1",0.8f,(args1)=>{
				AudioHelper.getInstance ().PlayGameSound ("sound_nmw_attack1_1");
				TimerController.Instance.AddNormalTimer("sound_attack1_2",0.7f,(args2)=>{
					AudioHelper.getInstance ().PlayGameSound ("sound_nmw_attack1_2");
					TimerController.Instance.AddNormalTimer("sound_attack1_3",4.4f,(args3)=>{
						AudioHelper.getInstance ().PlayGameSound ("sound_nmw_attack1_3");
						AudioHelper.getInstance ().PlayGameSound ("sound_nmw_attack1");
					});
				});
			});
		}
		// isPlaySound keeps voice lines from overlapping. NIUMOWANG leaves here because it has no
		// such voice line, and the flag stays unset.
		if (!isPlaySound) {				                                //AudioSound Play
			string name = "sound_ds_jingubang1";						//Sound Name
			if (bossType == BossType.NIUMOWANG) {
				return;
			}
			AudioHelper.getInstance ().PlayGameSound (name, 1.3f);
			isPlaySound = true;
			// 2.2 seconds is how long the flag blocks other voice lines.
			StartCoroutine (waitAaction (2.2f, ()=>{
				isPlaySound = false;
			}));
		}
	}
	/// <summary>
	/// Starts the skill2.
	/// </summary>
	/// <param name="duration">Duration.</param>
	/// <param name="list">List.</param>
	public void startSkill2(float duration,List<JSONObject> list)
    {
        if (master == null)
        {
            return;
        }
        // The list is copied so that SkillOver works on the players of this cast even if the
        // caller reuses its own list.
        skillAffectPlayer = new List<JSONObject> (list);
		AudioHelper.getInstance ().PlayGameSound ("sound_ds_attack");
		UIHelper.VibrateEffect ();
		for(int i = 0,count = list.Count;i < count ;i++)
		{
			JSONObject obj = list [i];
			if (obj == null) {
				continue;
			}
			string pid = obj.ToString ();
			Player player =  master.PlayerWithId (pid);
			// Players who are missing or inactive are skipped, and they are not removed from
			// skillAffectPlayer.
			if (player == null || !player.gameObject.activeInHierarchy) {
				continue;
			}
			player.SkillAffect (2, duration);
		}
	}
	public void skill_4()
	{
		if (effect_mao != null) {
			effect_mao.SetActive (true);
		}
		GameObject effect = EffectMananger.SpwanEffect (effect_mao1, transform);
		effect.transform.localPosition = Vector3.zero;
		effect.transform.localEulerAngles = Vector3.zero;
		float divide = 1;            
		string wait = string.Empty;
		if (bossType == BossType.DASHENG) {
			divide = 5;
			wait = "bamao";
		} else if (bossType == BossType.NIUMOWANG) {
			divide = 3;
			wait = "attack3";
		}
		effect.transform.localScale = Vector3.one*transform.localScale.y/divide; 
		effectList.Add (effect);
		waitAniFinish (dashengAni, wait, ()=> {   //wait Animaion name="bamao" time=2.64 switch SetBool
			if (effect_mao != null) {
				effect_mao.SetActive (false);
			}
		});
		if (bossType == BossType.DASHENG) {
			StartCoroutine (waitAaction (1.7f, () => {
				AudioHelper.getInstance().PlayGameSound("sound_ds_jingubang");
			}));
		}else if(bossType == BossType.NIUMOWANG){
			// attack3_1 and attack3 play at 3.7 s, and attack3_2 at 6.1 s.
			TimerController.Instance.AddNormalTimer("sound_attack3_1",3.7f,(args1)=>{
				AudioHelper.getInstance ().PlayGameSound ("sound_nmw_attack3_1");
				AudioHelper.getInstance ().PlayGameSound ("sound_nmw_attack3");
				TimerController.Instance.AddNormalTimer("sound_attack3_2",2.4f,(args2)=>{
					AudioHelper.getInstance ().PlayGameSound ("sound_nmw_attack3_2");
				});
			});
		}
		if (!isPlaySound) {				                              //AudioSound Play
			string name = "sound_ds_sadouchengbing";					//Sound Name
			if (bossType == BossType.NIUMOWANG) {
				return;
			}
			AudioHelper.getInstance ().PlayGameSound (name, 1.3f);
			isPlaySound = true;
			StartCoroutine (waitAaction (3.5f, ()=>{
				isPlaySound = false;
			}));
		}
	}
	/// <summary>
	/// Starts the skill4.
	/// </summary>
	/// <param name="duration">Duration.</param>
	/// <param name="list">List.</param>
	public void startSkill4(float duration,List<JSONObject> list)
    {
        if (master == null)
        {
            return;
        }
        skillAffectPlayer = new List<JSONObject> (list);
		for(int i = 0,count = list.Count;i < count ;i++)
		{
			JSONObject obj = list [i];
			if (obj == null) {
				continue;
			}
			string pid = obj.ToString ();
			Player player =  master.PlayerWithId (pid);
			if (player == null || !player.gameObject.activeInHierarchy) {
				continue;
			}
			player.SkillAffect (4, duration);
		}
	}

    private void SetGunState(bool state)
    {
        if (master == null)
        {
            return;
        }
        GameObject[] parr = master.mPlayers;
        for (int i = 0, count = parr.Length; i < count; i++)
        {
            GameObject item = parr [i];
            if (item == null || !item.activeInHierarchy)
            {
                continue;
            }
            // true pauses cannon firing for every active player.
            item.GetComponent<Player>().kCannon.IsPauseFire = state;
        }
    }

	public void skill_3()
	{
		SetEffActive (effect_eye,true);
		// eye2 turns on at about 7.67 s and off 2.875 s later, at about 10.54 s.
		TimerController.Instance.AddNormalTimer ("skill_effect_3_2", 7.666666F, (args1) => {
			SetEffActive(effect_eye2,true);
			TimerController.Instance.AddNormalTimer ("skill_effect_3_3", 2.875f, (args2) => {
				SetEffActive(effect_eye2,false);
			});
		});//jinjing-huoyan?-jinjing-xiaoshijinjing
		GameObject effect = EffectMananger.SpwanEffect (effect_fireeye, transform);
		effect.transform.localPosition = Vector3.zero;
		effect.transform.localEulerAngles = Vector3.zero;
		float divide = 1;             //parent
		string wait = string.Empty;
		if (bossType == BossType.DASHENG) {
			divide = 5;
			wait = "huoyan";
		} else if (bossType == BossType.NIUMOWANG) {
			divide = 3;
			wait = "attack2";
		}
		effect.transform.localScale = Vector3.one*transform.localScale.y/divide; 
		effectList.Add (effect);
		waitAniFinish (dashengAni, wait, ()=> {    
			SetEffActive(effect_eye,false);
		});
		if(bossType == BossType.DASHENG){
			AudioHelper.getInstance ().PlayGameSound ("sound_ds_hyjj");
		}else if( bossType == BossType.NIUMOWANG){
			// The sounds play at 0.4 s, 2.0 s and 4.8 s.
			TimerController.Instance.AddNormalTimer("sound_attack2_1",0.4f,(args1)=>{
				AudioHelper.getInstance ().PlayGameSound ("sound_nmw_attack2");
				TimerController.Instance.AddNormalTimer("sound_attack2_2",1.6f,(args2)=>{
					AudioHelper.getInstance ().PlayGameSound ("sound_nmw_attack2_2");
					TimerController.Instance.AddNormalTimer("sound_attack2_3",2.8f,(args3)=>{
						AudioHelper.getInstance ().PlayGameSound ("sound_nmw_attack2_3");
						AudioHelper.getInstance ().PlayGameSound ("sound_nmw_attack2.1");
					});
				});
			});
		}
		if (!isPlaySound) {					                             //AudioSound Play
			string name = "sound_ds_huoyanjinjing";					     //Sound Name
			if (bossType == BossType.NIUMOWANG) {
				return;
			}
			AudioHelper.getInstance ().PlayGameSound (name, 1.3f);
			isPlaySound = true;
			StartCoroutine (waitAaction (4.7f, ()=>{
				isPlaySound = false;
			}));
		}
	}
	/// <summary>
	/// Starts the skill3.
	/// </summary>
	/// <param name="duration">Duration.</param>
	/// <param name="list">List.</param>
	public void startSkill3(float duration,List<JSONObject> list)
	{
        if (master == null)
        {
            return;
        }
        skillAffectPlayer = new List<JSONObject> (list);
		AudioHelper.getInstance ().PlayGameSound ("sound_ds_hyjj1");
		for(int i = 0,count = list.Count;i < count ;i++)
		{
			JSONObject obj = list [i];
			if (obj == null) {
				continue;
			}
			string pid = obj.ToString ();
			Player player =  master.PlayerWithId (pid);
			if (player == null || !player.gameObject.activeInHierarchy) {
				continue;
			}
			player.SkillAffect (3, duration);
		}
	}
	/// <summary>
	/// Sets the eff active.
	/// </summary>
	/// <param name="list">List.</param>
	/// <param name="state">If set to <c>true</c> state.</param>
	private void SetEffActive(GameObject[] list,bool state)
	{
		if (list == null || list.Length == 0) {
			return;
		}
		for (int i = 0, count = list.Length; i < count; i++) {
			GameObject eff = list [i];
			if (eff == null) {
				continue;
			}
			eff.SetActive (state);
		}
	}
	/// <summary>
	/// Waits the ani finish.
	/// </summary>
	/// <param name="ani">Ani.</param>
	/// <param name="name">Name.</param>
	/// <param name="action">Action.</param>
	private void waitAniFinish(Animator ani,string name,Action action)
	{
		// The wait length is the clip length that GetClipLength returns for the named clip.
		StartCoroutine(waitAaction(GetClipLength (ani, name),action));  //Function Custom
	}
	/// <summary>
	/// Waits the aaction.
	/// </summary>
	/// <returns>The aaction.</returns>
	/// <param name="time">Time.</param>
	/// <param name="action">Action.</param>
	private IEnumerator waitAaction(float time,Action action)
	{
		yield return new WaitForSeconds(time);
		action ();
	}
	/// <summary>
	/// Reward voice line.
	/// </summary>
	public void RewardEffect()
    {
		if (isPlaySound) {
			return;
		}
		string[]sounds = new string[]{"sound_ds_fanjiang1","sound_ds_fanjiang2","sound_ds_fanjiang3","sound_ds_fanjiang4"};
		if (bossType == BossType.NIUMOWANG) {
			return;
		}
		// There is a 10 percent chance per call. Range(0,100) with ints returns 0 to 99, and
		// Range(0,Length) never reaches Length.
		if (UnityEngine.Random.Range (0, 100) < 10) {
			string name = sounds[UnityEngine.Random.Range(0,sounds.Length)];
			AudioHelper.getInstance().PlayGameSound(name, 1);
			isPlaySound = true;
			StartCoroutine (waitAaction (3.3f, () => {
				isPlaySound = false;
			}));
		}
	}
	public void Leave()
	{
		var name = "sound_ds_leave";
		if (bossType == BossType.NIUMOWANG) {
			name = "sound_nmw_leave";
		}
		AudioHelper.getInstance().PlayGameSound(name, 1.3f);
	}
	/// <summary>
	/// leave
	/// </summary>
	private void leaveComplete(){
		// Clones are removed and cannons are freed before the boss itself is destroyed.
		AllFenShenOver ();
		SetGunState (false);
		DestroyObject (null);
	}

	private void LateUpdate_Obsolete()
	{
		transform.Translate(Vector3.left * direction * speed * Time.deltaTime);

		Vector2 viewPortPos = MainCamera.WorldToViewportPoint(transform.position);				//Change View
		// The edge value of 1.2 lets the boss travel 0.2 of a viewport past either side before it
		// turns. It turns at x below -0.2 or above 1.2, and flips scale.x to face the new way.
		if (viewPortPos.x < 1 - edge && direction == -1) {
			direction = 1;
			Vector3 scale = transform.localScale;
			scale.x *= -1;
			transform.localScale = scale;
		} else if (viewPortPos.x > edge && direction == 1) {
			direction = -1;
			Vector3 scale = transform.localScale;
			scale.x *= -1;
			transform.localScale = scale;
		}
	}
}
