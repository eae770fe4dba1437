/*
 * Turns online ad parameters into argument objects and uses them to decide when interstitial,
 * banner and video ads may appear. InitParams loads the global interstitial rule, the pause and
 * game-over interstitial switches and the fight banner switch. It must run before the Show
 * methods, or those methods use the default objects from the field initializers. The four video
 * argument objects are built lazily on first property access and then cached. Each initializer
 * falls back to a default-constructed object when its parameter or a required field is empty,
 * while a non-numeric value makes int.Parse or float.Parse throw.
 */
using System.Globalization;
using UnityEngine;
using MagicSDK;

namespace MagicSDK {
public class MFineBootDataHelper : MagicSingleton<MFineBootDataHelper> {

	/// <summary>
	/// Holds the Time.time of the last interstitial shown. Because it starts at 0, the first
	/// interstitial is allowed once Time.time reaches the global cdSeconds.
	/// </summary>
	private float _lastPlayTimes=0f;
	/// <summary>
	/// The four video argument fields start null and are filled on first access through their
	/// getters.
	/// </summary>
	private MFreeVideoAdArgs _MFreeVideoAdArgs;
	private MReviveVideoAdArgs _MReviveVideoAdArgs;
	private MLoginVideoAdArgs _MLoginVideoAdArgs;
	private MOverVideoAdArgs _MOverVideoAdArgs;

	private MGlobalInterAdArgs globalInterAdArgs=new MGlobalInterAdArgs();
	private MPauseInterAdArgs pauseInterAdArgs=new MPauseInterAdArgs();
	private MOverInterAdArgs overInterAdArgs=new MOverInterAdArgs();
	private MFightBannerAdArgs fightBannerAdArgs=new MFightBannerAdArgs();



	// Use this for initialization
	void Start () {
		// Keeps this object alive across scene loads, so the cooldown timer and cached arguments
		// survive scene changes.
		DontDestroyOnLoad (this);

	}

	public void InitParams(){
		//插屏
		InitGlobalArgs();
		InitPauseAdArgs ();
		InitOverAdArgs ();
		InitFightBannerAdArgs ();

	}


	#region 插屏
	private void InitGlobalArgs ()
	{
		string global = MagicSDKUtil.MagicGetOnlineParam ("AD_interstital_global");
		Debug.Log("AD_interstital_global = " + global);
		if (string.IsNullOrEmpty (global)) {
			globalInterAdArgs= new MGlobalInterAdArgs ();
			return;
		}

		string cdSeconds = MagicSDKUtil.ParseUMengOnlineConfig (global, "cdSeconds");
		string rate = MagicSDKUtil.ParseUMengOnlineConfig (global, "rate");
		// Both fields are required; if either one is empty, the defaults are used rather than a
		// half-filled object.
		if (string.IsNullOrEmpty(cdSeconds) || string.IsNullOrEmpty(rate)) {
			Debug.Log("AD_interstital_global数据出现错误-----------------------------------------------------");
			globalInterAdArgs= new MGlobalInterAdArgs ();

		} else {
			// InvariantCulture makes a value like 1.5 parse the same on devices whose locale uses
			// a comma as the decimal separator.
			float cdSeconds_f = float.Parse (cdSeconds, CultureInfo.InvariantCulture);
			int rate_i = int.Parse (rate);

			globalInterAdArgs= new MGlobalInterAdArgs (cdSeconds_f, rate_i);

		}
	}

	private void InitPauseAdArgs ()
	{
		string pause = MagicSDKUtil.MagicGetOnlineParam ("AD_interstital_pause_inter");
		Debug.Log("AD_interstital_pause_inter = " + pause);
		if (string.IsNullOrEmpty (pause)) {
			pauseInterAdArgs= new MPauseInterAdArgs ();
			return;
		}

		string open = MagicSDKUtil.ParseUMengOnlineConfig (pause, "open");

		if (string.IsNullOrEmpty(open)) {
			Debug.Log("AD_interstital_pause_inter数据出现错误-----------------------------------------------------");
			pauseInterAdArgs= new MPauseInterAdArgs ();

		} else {
			int open_i = int.Parse (open);
			pauseInterAdArgs= new MPauseInterAdArgs (open_i);

		}
	}

	private void InitOverAdArgs ()
	{
		string over = MagicSDKUtil.MagicGetOnlineParam ("AD_interstital_gameover_inter");
		Debug.Log("AD_interstital_gameover_inter = " + over);
		if (string.IsNullOrEmpty (over)) {
			overInterAdArgs= new MOverInterAdArgs ();
			return;
		}

		string open = MagicSDKUtil.ParseUMengOnlineConfig (over, "open");

		if (string.IsNullOrEmpty(open)) {
			Debug.Log("AD_interstital_gameover_inter数据出现错误-----------------------------------------------------");
			overInterAdArgs= new MOverInterAdArgs ();

		} else {
			int open_i = int.Parse (open);
			overInterAdArgs= new MOverInterAdArgs (open_i);

		}
	}

	public void SetLastPlayTimes(){

		_lastPlayTimes = Time.time;
	}

	public void ShowPauseInterAd(bool isRate){
		// When the global rate is 1, no ad is shown unless the caller passes isRate as true; with
		// any other rate value, isRate is ignored.
		if (globalInterAdArgs.rate==1 && !isRate) {

			return;
		}
		// Example: with cdSeconds 30, an ad last shown at 100 and Time.time 125, 25 < 30, so
		// nothing is shown. At 130 the ad is shown and the timer restarts from 130.
		if (Time.time - _lastPlayTimes >= globalInterAdArgs.cdSeconds && pauseInterAdArgs.open == 1) {
			MagicSDKUtil.MagicShowInterstitial ();
			SetLastPlayTimes ();
		}

	}

	public void ShowOverInterAd(bool isRate){
		if (globalInterAdArgs.rate==1 && !isRate) {

			return;
		}
		// Shares _lastPlayTimes with ShowPauseInterAd, so a pause ad also delays the next
		// game-over ad, and the other way round.
		if (Time.time - _lastPlayTimes >= globalInterAdArgs.cdSeconds && overInterAdArgs.open == 1) {
			MagicSDKUtil.MagicShowInterstitial ();
			SetLastPlayTimes ();
		}

	}
	#endregion

	#region banner
	/// <summary>
	/// Returns false when the parameter or its open field is empty, and true when open was parsed.
	/// </summary>
	private bool InitFightBannerAdArgs ()
	{
		bool successedInit = true;
		string fightBanner = MagicSDKUtil.MagicGetOnlineParam ("AD_banner_fight");
		Debug.Log("AD_banner_fight = " + fightBanner);
		if (string.IsNullOrEmpty (fightBanner)) {
			successedInit = false;
			fightBannerAdArgs= new MFightBannerAdArgs ();
			return successedInit;
		}

		string open = MagicSDKUtil.ParseUMengOnlineConfig (fightBanner, "open");

		if (string.IsNullOrEmpty(open)) {
			successedInit = false;
			fightBannerAdArgs= new MFightBannerAdArgs ();

		} else {
			int open_i = int.Parse (open);
			fightBannerAdArgs= new MFightBannerAdArgs (open_i);

		}
		return successedInit;
	}

	public void ShowFightBannerAD(bool isRate,int type){
		if (globalInterAdArgs.rate==1 && !isRate) {
			return;
		}
		// The banner has no cooldown; only the rate gate and the open switch apply, and type is
		// passed straight to MagicShowBanner.
		if (fightBannerAdArgs.open == 1) {
			
			MagicSDKUtil.MagicShowBanner (type);

		}
	}
	#endregion



	#region

	public MFreeVideoAdArgs GetFreeVideoAdArgs{
		get{ 
			// Every path of InitFreeVideoArgs assigns a new object, so the online parameter is
			// read at most once per instance. The exception is when parsing throws, which leaves
			// the field null and makes the next access try again.
			if (_MFreeVideoAdArgs == null) {
				InitFreeVideoArgs ();
			}
			return _MFreeVideoAdArgs;
		}
	}

	private void InitFreeVideoArgs ()
	{
		string freeVideo = MagicSDKUtil.MagicGetOnlineParam ("AD_video_free");
		Debug.Log("AD_video_free = " + freeVideo);
		if (string.IsNullOrEmpty (freeVideo)) {
			_MFreeVideoAdArgs= new MFreeVideoAdArgs ();
			return;
		}

		string open = MagicSDKUtil.ParseUMengOnlineConfig (freeVideo, "open");
		string cdSeconds = MagicSDKUtil.ParseUMengOnlineConfig (freeVideo, "cdSeconds");
		string timesMax = MagicSDKUtil.ParseUMengOnlineConfig (freeVideo, "timesMax");
		// open, cdSeconds and timesMax must all be present; if one field is empty, the other
		// values are discarded as well.
		if (string.IsNullOrEmpty(open) || string.IsNullOrEmpty(cdSeconds) || string.IsNullOrEmpty(timesMax)) {
			Debug.Log("AD_video_free数据出现错误-----------------------------------------------------");
			_MFreeVideoAdArgs= new MFreeVideoAdArgs ();

		} else {
			
			int open_i = int.Parse (open);
			float cdSeconds_f = float.Parse (cdSeconds, CultureInfo.InvariantCulture);
			int timesMax_i = int.Parse (timesMax);
			_MFreeVideoAdArgs= new MFreeVideoAdArgs (open_i, cdSeconds_f, timesMax_i);

		}
	}
	#endregion

	#region

	public MReviveVideoAdArgs GetReviveVideoAdArgs{
		get{ 
			if (_MReviveVideoAdArgs == null) {
				InitReviveVideoArgs ();
			}
			return _MReviveVideoAdArgs;
		}
	}

	private void InitReviveVideoArgs ()
	{
		string reviveVideo = MagicSDKUtil.MagicGetOnlineParam ("AD_video_revive");
		Debug.Log("AD_video_revive = " + reviveVideo);
		if (string.IsNullOrEmpty (reviveVideo)) {
			_MReviveVideoAdArgs= new MReviveVideoAdArgs ();
			return;
		}

		string open = MagicSDKUtil.ParseUMengOnlineConfig (reviveVideo, "open");
		// This cooldown comes from the revivevideoCd field and is parsed as an int, unlike the
		// float cdSeconds of the other arguments.
		string Cd = MagicSDKUtil.ParseUMengOnlineConfig (reviveVideo, "revivevideoCd");

		if (string.IsNullOrEmpty(open) || string.IsNullOrEmpty(Cd) ) {
			Debug.Log("AD_video_revive数据出现错误-----------------------------------------------------");
			_MReviveVideoAdArgs= new MReviveVideoAdArgs ();

		} else {
			
			int open_i = int.Parse (open);
			int cd_i = int.Parse (Cd);
			_MReviveVideoAdArgs= new MReviveVideoAdArgs(open_i, cd_i);

		}
	}

	//1关视频复活机会设置
	public bool IshasReviveChance(int playTime){
		// Example: with a video available and open set to 1, a revivevideoCd of 3 gives true for
		// playTime 0, 3 or 6 and false for 1 or 4. A revivevideoCd of 1 or less gives true for
		// every playTime. The cd <= 1 test runs before the modulo, so a cd of 0 never divides by
		// zero.
		bool isHasReviveChance = false;
		//视频是否有 && 后台是否开视频复活开关
		if (MagicSDKUtil.MagicHasVideo() && GetReviveVideoAdArgs.open == 1) {
			//1关只弹一次视频
			if ( playTime > 1 || GetReviveVideoAdArgs.revivevideoCd >1) {

				//通关次数整除视频复活CD数，代表当前关卡是复活关卡
				if (GetReviveVideoAdArgs.revivevideoCd <= 1 || playTime % GetReviveVideoAdArgs.revivevideoCd  == 0) {

					isHasReviveChance = true;
				}
			} else {

				// Reached only when playTime is 1 or less and revivevideoCd is 1 or less.
				isHasReviveChance = true;
			}
		}

		return isHasReviveChance;

	}
	#endregion


	#region

	public MLoginVideoAdArgs GetLoginVideoAdArgs{
		get{ 
			if (_MLoginVideoAdArgs == null) {
				InitLoginVideoArgs ();
			}
			return _MLoginVideoAdArgs;
		}
	}

	private void InitLoginVideoArgs ()
	{
		string loginVideo = MagicSDKUtil.MagicGetOnlineParam ("AD_video_daily_login");
		Debug.Log("AD_video_daily_login = " + loginVideo);
		if (string.IsNullOrEmpty (loginVideo)) {
			_MLoginVideoAdArgs= new MLoginVideoAdArgs ();
			return;
		}

		string open = MagicSDKUtil.ParseUMengOnlineConfig (loginVideo, "open");

		if (string.IsNullOrEmpty(open)) {
			Debug.Log("AD_video_daily_login数据出现错误-----------------------------------------------------");
			_MLoginVideoAdArgs= new MLoginVideoAdArgs ();

		} else {

			int open_i = int.Parse (open);
			_MLoginVideoAdArgs= new MLoginVideoAdArgs (open_i);

		}
	}
	#endregion

	#region

	public MOverVideoAdArgs GetOverVideoAdArgs{
		get{ 
			if (_MOverVideoAdArgs == null) {
				InitOverVideoAdArgs ();
			}
			return _MOverVideoAdArgs;
		}
	}

	private void InitOverVideoAdArgs ()
	{
		string overVideo = MagicSDKUtil.MagicGetOnlineParam ("AD_video_over");
		Debug.Log("AD_video_over = " + overVideo);
		if (string.IsNullOrEmpty (overVideo)) {
			_MOverVideoAdArgs= new MOverVideoAdArgs ();
			return;
		}

		string open = MagicSDKUtil.ParseUMengOnlineConfig (overVideo, "open");
		string cdSeconds = MagicSDKUtil.ParseUMengOnlineConfig (overVideo, "cdSeconds");
		string timeNumb = MagicSDKUtil.ParseUMengOnlineConfig (overVideo, "timeNumb");
		string timesMax = MagicSDKUtil.ParseUMengOnlineConfig (overVideo, "timesMax");

		// All four fields are required; open, timeNumb and timesMax are parsed as ints and
		// cdSeconds as an invariant-culture float.
		if (string.IsNullOrEmpty(open) || string.IsNullOrEmpty(cdSeconds) || string.IsNullOrEmpty(timeNumb) || string.IsNullOrEmpty(timesMax)) {
			Debug.Log("AD_video_over数据出现错误-----------------------------------------------------");
			_MOverVideoAdArgs= new MOverVideoAdArgs ();

		} else {

			int open_i = int.Parse (open);
			float cdSeconds_f = float.Parse (cdSeconds, CultureInfo.InvariantCulture);
			int timeNumb_i = int.Parse (timeNumb);
			int timesMax_i = int.Parse (timesMax);
			_MOverVideoAdArgs= new MOverVideoAdArgs (open_i, cdSeconds_f,timeNumb_i,timesMax_i);

		}
	}
	#endregion
}

}
