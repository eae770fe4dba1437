/*
 * Runs the in-game shop panel: it fills nine item slots (GameObject_item_0 to _8) from the product
 * sheet, turns clicks into purchase events, a rewarded video or a Facebook link, and keeps the
 * coin counter current. DoStart wires slots 1-5 and the close button once, and each Open rebinds
 * slots 6-8, subscribes to "OnConsumeSuccess" and restores the video countdown from
 * Prefs.WatchADTimeUTC. Close removes that subscription, so Open and Close must stay paired. A
 * successful consume refreshes coins and plays a coin-fly animation. DoUpdate draws the video
 * cooldown each frame while _timeCount_begin is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using FenvaNix;
using DG.Tweening;
using System.Xml.Serialization;
using Object = UnityEngine.Object;


public class ShopPanel : WPanel
{
	Button Button_Close;
	Text txt_Title;
	Text txt_coins_box_num;
	RectTransform GameObject_UI_RT;

	/// <summary>
	/// Target UTC time of the video cooldown, taken from Prefs.WatchADTimeUTC; while it is later
	/// than now, the video slot shows a countdown and OnAdsVideo does nothing.
	/// </summary>
	DateTime oldTime;
	/// <summary>
	/// True while DoUpdate should draw the countdown; set in Open and OnAdsVideo, cleared when
	/// under one second remains.
	/// </summary>
	bool _timeCount_begin;

	Text txt_next_video_time;
    Button Button_video_pay;
    /// <summary>
    /// Debounce flag for OnClickPay; cleared on a click and set again one second later.
    /// </summary>
    bool _enableClick = true;

    public ShopPanel() : base("Panel_Shop")
	{

	}
	
	/// <summary>
	/// Looks up the UI nodes once. Listeners for slots 6-8 are set anew on every Open instead.
	/// </summary>
	public override void DoStart ()
	{
		base.DoStart ();

		GameObject_UI_RT = GetComponentInNode<RectTransform>("GameObject_UI");

        Transform t0 = GameObject_UI_RT.Find("Button_Close");
        Button_Close = t0.GetComponent<Button>();
        Button_Close.onClick.AddListener(OnClickCloseButton);

        txt_Title = GameObject_UI_RT.Find("Text_title").GetComponent<Text>();
        txt_coins_box_num = GameObject_UI_RT.Find("Text_coins_box_num").GetComponent<Text>();
        // Requires txt_coins_box_num to be found first, since setUpCoin writes straight to it.
        setUpCoin(Prefs.coinNum);

		showItem();
        // These two fields are filled by showAdsVideo when the panel opens.
        txt_next_video_time = null;
        Button_video_pay = null;

    }

    void setUpCoin(int coin)
    {
        txt_coins_box_num.text = coin.ToString();
    }

    /// <summary>
    /// Handles a purchase result keyed by product sheet row. On success it reports price and coin
    /// amount to analytics; on failure it waits 0.1 s, hides the coin particles and shows TipPanel
    /// with text id 10045.
    /// </summary>
    void onBuyProduct(bool isSuccess, int productColumKey)
    {
        Debug.Log("ShopPanel:onBuyProduct() isSuccess:" + isSuccess + ", productColumKey:" + productColumKey);
        if (isSuccess)
        {
            Dictionary<int, ProductRowData> datas = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<ProductSheetData>().key2RowDataDict;
            ProductRowData pp;

            if(datas.TryGetValue(productColumKey,out pp)) {
                // The price string needs at least two space-separated tokens, the second a number
                // parsed with invariant culture, e.g. "ABC 1.99" gives 1.99.
                string[] money = pp.price.Split(' ');
                double price = double.Parse(money[1], CultureInfo.InvariantCulture);
                string googleplay = pp.googleplay;
                int users = 1;
                double gameCoins = pp.gold_num;
                Debug.Log(price + "  " + googleplay + "  " + users + "  " + gameCoins);
                MagicSdk.Instance.UMAnalayzForPaySuccess(price, googleplay, users, gameCoins, 1);
                MagicSdk.Instance.onEvent("Buy_" + googleplay);
            }
            else {
                Debug.LogError("未能找到商品id " + productColumKey);
            }
        }
        else
        {            
            // The TipPanel's Close turns the particles back on through setParticleStatus(true)
            // while the shop stays open.
            WEntry.instance.GetManager<WCallBackManager>().AddCallBack(0.1f, (objs) => {
                setParticleStatus(false);
                WEntry.instance.GetManager<WUIManager>().OpenPanel<TipPanel>(false, null, 0, string.Empty, 10045);
                MagicSdk.Instance.onEvent("purchase_fail");
            });
        }
    }

    /// <summary>
    /// Called through the "OnConsumeSuccess" message; resultCode 0 counts as success. Coins are
    /// shown now and again after one second via onRefreshCoinNum.
    /// </summary>
    private void onConsumePurchase(int resultCode, string resultProductGoogleName) {
        if (resultCode == 0)
        {
            setUpCoin(Prefs.coinNum);
			WEntry.instance.GetManager<WCallBackManager>().AddCallBack(1f,onRefreshCoinNum);

            // dict_shop_index maps the product name to a slot; only slots 0-5 are coin packs that
            // get the fly animation.
            if (Prefs.dict_shop_index.ContainsKey(resultProductGoogleName))
            {
                int item_index = Prefs.dict_shop_index[resultProductGoogleName];
                if (item_index >= 0 && item_index <= 5)
                {
                    flyCoin(item_index);
                }
            }

            autoShowNoAds();
        } else {
            Debug.Log("ShopPanel:onConsumePurchase() 2");
        }
    }

    private void onQueryInventory(int code,string result) {
        Debug.Log("ShopPanel:onQueryInventory() resultCode:" + code + ", resultProductGoogleName:" + result);
    }

    //获得商品详情的回调
    private void onQuerySkuDetail(int code, string result) {
        Debug.Log("ShopPanel:onQuerySkuDetail() resultCode:" + code + ", resultProductGoogleName:" + result);
    }

    /// <summary>
    /// Spawns index coin images near the slot's coin icon and tweens each to the coin counter, so
    /// slot 3 flies three coins and slot 0 none.
    /// </summary>
    void flyCoin(int index)
	{
        Transform tr0 = GameObject_UI_RT.Find("GameObject_item_" + index);
        if(tr0)
        {
			Transform Image_shop_coin = tr0.Find("Image_shop_coin");

            int count = index;
			for(int i=0;i<count;i++)
			{
                // The sound plays once per coin, all in the same frame, while the tweens are
                // staggered.
                WEntry.instance.GetManager<WAudioManager>().Play(10009);
                {
					GameObject go = new GameObject("coin_obj_" + i.ToString(), typeof(Image));
					// Random.Range(0,100) on ints yields 0-99, so each offset is (0..99 - 50)/10,
					// i.e. -5.0 to 4.9 units around the icon.
					go.transform.position = new Vector3(Image_shop_coin.position.x + (UnityEngine.Random.Range (0, 100)-50) / 10f, Image_shop_coin.position.y + (UnityEngine.Random.Range (0, 100)-50) / 10f, Image_shop_coin.position.z);
					go.transform.SetParent(GameObject_UI_RT);
					go.transform.localScale = Vector3.one;
					go.transform.localRotation = Quaternion.identity;
					Image img = go.GetComponent<Image>();
                    Sprite col = WEntry.instance.GetLogic<FenvaNix.GameAtlasPool>().GetSprite(FenvaNix.EAtlasType.sprite2dui, "img_coin");
                    img.sprite = col;

                    float move_duriation = 0.5f;
                    float scale_duriation = 0.5f;

                    Sequence tweenSequence = DOTween.Sequence();
                    Sequence tweenSequence2 = DOTween.Sequence();
                    // Staggers coins by 0.2 s each: coin i=2 starts moving at 0.4 s and lands at
                    // 0.9 s.
                    tweenSequence.AppendInterval(i * 0.2f);
                    tweenSequence2.AppendInterval(i * 0.2f);
					tweenSequence.Append(go.transform.DOMove(new Vector3(txt_coins_box_num.transform.position.x + 10f,txt_coins_box_num.transform.position.y,txt_coins_box_num.transform.position.z),move_duriation).SetEase(Ease.Flash));
					// Shrinks the coin to half size over the same 0.5 s as the move;
					// scale_duriation is used as the target scale.
					tweenSequence2.Append(go.transform.DOScale(new Vector3(scale_duriation,scale_duriation,scale_duriation),move_duriation).SetEase(Ease.Flash));
					// Destroys the coin once its move finishes; the scale sequence runs separately
					// on the same transform.
					tweenSequence.AppendCallback(()=>{
                        GameObject.DestroyImmediate(go);
					});
				}
			}
        }
    }

	/// <summary>
	/// Delayed refresh scheduled by onConsumePurchase; it also repaints the no-ads button in case
	/// needShowAds changed.
	/// </summary>
	void onRefreshCoinNum(params object[] args)
	{
        setUpCoin(Prefs.coinNum);
		autoShowNoAds();
	}

    public override void Open(bool direct = false, params object[] args)
    {
        base.Open(direct, args);
		// Level number relative to the first level, e.g. 12 - 10 + 1 gives "level_3".
		string shop = "level_"+(Prefs.currentToSolveMaxLevelIndex - Prefs.defaultLvIndex + 1);
		MagicSdk.Instance.onEvent("open_shop_level",shop);
        if (args.Length > 0)
        {
            
            Debug.Log("ShopPanel:Open() args > 0" );

        }
        else
        {
            Debug.Log("ShopPanel:Open() args <= 0");
        }

        // Added on every Open and removed in Close; opening twice without closing would register
        // the handler twice.
        NormalSingleton<Messenger>.Instance.AddEventListener<int, string>("OnConsumeSuccess", onConsumePurchase);

        setUpCoin(Prefs.coinNum);
        showNoAds();
        showAdsVideo();
		showFacebook();
		// The countdown resumes only if a video is available and the stored target time is still
		// in the future.
		oldTime = Prefs.WatchADTimeUTC;
		if (!MagicSdk.Instance.HasVideo()) {
			_timeCount_begin = false;
		} else {
			if (DateTime.Compare (oldTime, DateTime.UtcNow) > 0) {
				_timeCount_begin = true;
			} else {
				_timeCount_begin = false;
			}
		}
    }

    public override void Close(bool direct = false)
    {
        NormalSingleton<Messenger>.Instance.RemoveEventListener<int, string>("OnConsumeSuccess", onConsumePurchase);
        base.Close(direct);

        // If HomePanel is about to open, its setGaungStatus(true) is called on the way back.
        bool isShow = WEntry.instance.GetManager<WUIManager>().IsPanelWillOpened<HomePanel>();
        if (isShow)
        {
            Debug.Log("isShow is true");
            HomePanel panel = WEntry.instance.GetManager<WUIManager>().GetPanel<HomePanel>();
            if (panel != null)
            {
                panel.setGaungStatus(true);
            }
        }
        else
        {
            Debug.Log("isShow is false");
        }

    }

    /// <summary>
    /// While counting, converts the remaining time to an "mm:ss" label each frame; otherwise
    /// re-applies the coin label to the video slot every frame.
    /// </summary>
    public override void DoUpdate ()
	{
		base.DoUpdate ();
		if (_timeCount_begin) {
            if (DateTime.Compare(oldTime, DateTime.UtcNow) > 0)
            {
                TimeSpan timeLeft = oldTime - DateTime.UtcNow;
                // TimeSpan.ToString gives "hh:mm:ss", e.g. "00:29:45", which parses as a time of
                // day and formats as "29:45"; this drops hours and expects under 24 hours left.
                DateTime dt2 = Convert.ToDateTime(timeLeft.ToString());
                string t = string.Format("{0:mm:ss}", dt2);
                // Stops the countdown once under one second remains, so the next frame restores
                // the coin display.
                if (timeLeft.TotalSeconds < 1)
                {
                    _timeCount_begin = false;
                }
                setVideoStatus(true, t);
            }
		} else {
			setVideoStatus(false,string.Empty);
		}
	}

	public override void UpdateLanguage (SystemLanguage currentLanguage)
	{
		base.UpdateLanguage (currentLanguage);

		txt_Title.text = WTools.GetLanguageText(10036,WEntry.instance.config.currentLanguage);
	}

	void OnClickCloseButton()
	{
		Debug.Log ("ShopPanel:OnClickPlayButton()");

		WEntry.instance.GetManager<WAudioManager>().Play(10003);

        WEntry.instance.GetManager<WUIManager>().ClosePanel<ShopPanel>();
	}
    /// <summary>
    /// Dispatches a slot click: 0-5 only log and send an event, 6 sends an event when ads are on, 7
    /// plays a video, 8 opens the Facebook link. Any click within one second of the previous
    /// accepted one is ignored.
    /// </summary>
    void OnClickPay(int i)
    {
        if (!_enableClick)
        {
            return;
        }
        else
        {
            _enableClick = false;
            DOVirtual.DelayedCall (1, () => {
                _enableClick = true;
            });
        }

        Debug.Log("OnClickPay() ######" + i);

        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        
        if (i >= 0 && i <= 5)
        {
            // Throws KeyNotFoundException from the dictionary if the slot has no pay id.
            int item_id = Prefs.dict_shop_pay_id[i];
            Debug.Log("OnClickPay() item_id:" + item_id);
            MagicSdk.Instance.onEvent("purchase_click_" + i);
        }
        else if (i == 6)
        {           
            if (Prefs.needShowAds)
            {
                int item_id = Prefs.dict_shop_pay_id[i];
                MagicSdk.Instance.onEvent("purchase_click_" + i);
            }
        }
        else if(i == 7)
        {
            OnAdsVideo();
        }
        else if (i == 8) {
            // The 50-coin reward is given only while isShowFacebookIcon is true; the flag is then
            // cleared, so later clicks only open the link.
            if (Prefs.isShowFacebookIcon) {
                Prefs.coinNum = Prefs.coinNum + 50;
                setUpCoin(Prefs.coinNum);
            }
            Prefs.isShowFacebookIcon = false;
            autoSetFacebookStatus();
            string url = getFacebookIconURL();
            // The URL may be empty when the online parameter lacks the key.
            Application.OpenURL(url);
        }
    }

    /// <summary>
    /// Reads the "in_game_url" online parameter and pulls out "FB_event_icon_url"; null and empty
    /// both come back as an empty string.
    /// </summary>
    public static string getFacebookIconURL() {
		string onlineParam = MagicSdk.Instance.GetOnlineParam("in_game_url");
		string eventFacebook = MagicSDKUtil.ParseUMengOnlineConfig (onlineParam, "FB_event_icon_url");
		Debug.Log("MagicSDKUtil: getFacebookIconURL () numStr1:" + eventFacebook);
		if(string.IsNullOrEmpty(eventFacebook))
		{
            return string.Empty;
		}
        return eventFacebook;
    }

    void setItemStatus(int index, bool isShow)
    {
        Transform tr0 = GameObject_UI_RT.Find("GameObject_item_" + index);
        if (tr0)
        {
            tr0.gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// Switches slot 8 between its reward look (coin, amount, like text) and its liked look, based
    /// on Prefs.isShowFacebookIcon.
    /// </summary>
    void autoSetFacebookStatus() {
        int index = 8;
        Transform tr0 = GameObject_UI_RT.Find("GameObject_item_" + index);
        if (tr0)
        {
            Transform Button_pay = tr0.Find("Button_pay");
            Text Text = Button_pay.Find("Text").GetComponent<Text>();
            Transform Image_shop_coin = Button_pay.Find("Image_shop_coin");
            Text Text_like = Button_pay.Find("Text_like").GetComponent<Text>();
            Text Text_liked = Button_pay.Find("Text_liked").GetComponent<Text>();
            if (Prefs.isShowFacebookIcon) {
                Text.transform.gameObject.SetActive(true);
                Image_shop_coin.gameObject.SetActive(true);
                Text_like.gameObject.SetActive(true);
                Text_liked.gameObject.SetActive(false);
            }
            else {
                Image_shop_coin.gameObject.SetActive(false);
                Text.transform.gameObject.SetActive(false);
                Text_like.gameObject.SetActive(false);
                Text_liked.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows or hides the two glitter children under the coin icon of slots 1-5; missing children
    /// are skipped.
    /// </summary>
    public void setParticleStatus(bool isShow)
    {
        for(int i =1; i <= 5 ;i++)
        {
            Transform t0 = GameObject_UI_RT.Find("GameObject_item_" + i);
            if (t0)
            {
                Transform Image_shop_coin = t0.Find("Image_shop_coin");
                Transform jinbishanguang_Shao = Image_shop_coin.Find("jinbishanguang_Shao");
                Transform jinbishanguang_DUO = Image_shop_coin.Find("jinbishanguang_DUO");
                if (jinbishanguang_Shao != null)
                {
                    jinbishanguang_Shao.gameObject.SetActive(isShow);
                }
                if(jinbishanguang_DUO != null)
                {
                    jinbishanguang_DUO.gameObject.SetActive(isShow);
                }
            }
        }
    }

    /// <summary>
    /// Fills slots 1-5 from sheet rows defaultShopID+1 to +5, e.g. 101-105 when defaultShopID is
    /// 100, and binds their pay buttons. Called once from DoStart, so the listeners are added only
    /// once.
    /// </summary>
    void showItem()
	{
		Debug.Log ("ShopPanel:showItem()");
		// The explicit cast throws if the current scene is not a PlayScene; a null scene is
		// allowed and falls back to sheet prices.
		PlayScene scene = (PlayScene)WEntry.instance.GetManager<WSceneManager> ().currentScene;
		int shopid = 0;
		for(int i =1; i <= 5 ;i++)
		{
			shopid = Prefs.defaultShopID + i;
			ProductRowData pr0 = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<ProductSheetData>().GetRowData(shopid);

			Transform tr0 = GameObject_UI_RT.Find("GameObject_item_" + i);
			if (tr0) {
				Transform Image_price_box_green = tr0.Find ("Image_price_box_green");
				Text Text_price_old = tr0.Find ("Text_price_old").GetComponent<Text>();
                Text_price_old.text = pr0.old_gold_num.ToString();
                Text Text_price = tr0.Find ("Text_price").GetComponent<Text>();
                Text_price.text = pr0.gold_num.ToString();
                Button Button_Pay = tr0.Find("Button_pay").GetComponent<Button>();
                if (i == 1) {
                    Button_Pay.onClick.AddListener(() =>
                    {
                        OnClickPay(1);
                    });
                }else if (i == 2) {
                    Button_Pay.onClick.AddListener(() => {
                        OnClickPay(2);
                        Debug.LogError("hqttt   " + Button_Pay.transform.name);
                    });
                }
                else if (i == 3) {
                    Button_Pay.onClick.AddListener(() => {
                        OnClickPay(3);
                    });
                }
                else if (i == 4) {
                    Button_Pay.onClick.AddListener(() => {
                        OnClickPay(4);
                    });
                }
                else if (i == 5) {
                    Button_Pay.onClick.AddListener(() => {
                        OnClickPay(5);
                    });
                }
                
                Text Text = Button_Pay.transform.Find("Text").GetComponent<Text>();
                // A localised price from the scene, keyed by slot, wins over the sheet's price
                // string.
                if (scene != null && scene.dict_local_price != null && scene.dict_local_price.ContainsKey(i))
                {
                    Debug.Log("ShopPanel:showItem()1 text:" + scene.dict_local_price[i] + ",i:" + i);
                    Text.text = scene.dict_local_price[i];
                }
                else
                {
                    Text.text = pr0.price;
                    Debug.Log("ShopPanel:showItem()2 text:" + pr0.price + ",i:" + i);
                }

			    Image Image_recommend = tr0.Find ("Image_recommend").GetComponent<Image>();
                // Flags 1 and 2 both show the recommend badge; any other value hides it.
                if (pr0.flag == 1)
                {
                    Image_recommend.gameObject.SetActive(true);
                } else if (pr0.flag == 2) {
                    Image_recommend.gameObject.SetActive(true);
                }
                else
                {
                    Image_recommend.gameObject.SetActive(false);
                }
                Transform Image_red_line = tr0.Find("Image_red_line");
                // The struck-out old amount and its box show only when the current amount differs
                // from the old one.
                if (pr0.gold_num == pr0.old_gold_num)
                {
                    Text_price_old.gameObject.SetActive(false);
                    Image_price_box_green.gameObject.SetActive(false);
                    Image_red_line.gameObject.SetActive(false);
                }
                else {
                    Text_price_old.gameObject.SetActive(true);
                    Image_price_box_green.gameObject.SetActive(true);
                    Image_red_line.gameObject.SetActive(true);
                }
            }
        }
	}

    /// <summary>
    /// Sets up slot 6 (the no-ads item) on every Open: label, price and button listener.
    /// RemoveAllListeners before AddListener keeps repeated Opens from stacking handlers.
    /// </summary>
    void showNoAds()
    {
        PlayScene scene = (PlayScene)WEntry.instance.GetManager<WSceneManager>().currentScene; int i = 6;
        Transform tr0 = GameObject_UI_RT.Find("GameObject_item_" + i);
        if (tr0)
        {
            Text Text_price = tr0.Find("Text_price").GetComponent<Text>();
            Text_price.text = WTools.GetLanguageText(10038, WEntry.instance.config.currentLanguage);
            Transform t5 = tr0.Find("Button_pay");
            Button Button_Pay = tr0.Find("Button_pay").GetComponent<Button>();
            Button_Pay.onClick.RemoveAllListeners();
            Button_Pay.onClick.AddListener(() => { OnClickPay(i); });
            autoShowNoAds();
            Text Text = t5.transform.Find("Text").GetComponent<Text>();
            
            ProductRowData pr0 = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<ProductSheetData>().GetRowData(Prefs.defaultShopID + i);

            if (scene != null && scene.dict_local_price != null && scene.dict_local_price.ContainsKey(i))
            {
                Debug.Log("ShopPanel:showNoAds()1 text:" + scene.dict_local_price[i]);
                Text.text = scene.dict_local_price[i];
            }
            else
            {
                Text.text = pr0.price;
                Debug.Log("ShopPanel:showNoAds()2 text:" + pr0.price);
            }
        }
    }
    /// <summary>
    /// Paints the slot 6 button green while ads are shown and gray once they are not, so it
    /// reflects Prefs.needShowAds after a purchase.
    /// </summary>
    void autoShowNoAds() {
        int i = 6;
        Transform tr0 = GameObject_UI_RT.Find("GameObject_item_" + i);
        if (tr0)
        {
            Button Button_Pay = tr0.Find("Button_pay").GetComponent<Button>();
            if (Prefs.needShowAds)
            {
                Sprite col = WEntry.instance.GetLogic<FenvaNix.GameAtlasPool>().GetSprite(FenvaNix.EAtlasType.sprite2dui, "btn_shop_green_box");
                Button_Pay.image.sprite = col;
            }
            else
            {
                Sprite col = WEntry.instance.GetLogic<FenvaNix.GameAtlasPool>().GetSprite(FenvaNix.EAtlasType.sprite2dui, "btn_shop_gray_box");
                Button_Pay.image.sprite = col;
            }
        }
    }

    /// <summary>
    /// Sets up slot 7 (free video coins) and caches its label and button in the fields cleared by
    /// DoStart; the button starts in its coin state.
    /// </summary>
    void showAdsVideo()
    {
        int i = 7;
        Transform tr0 = GameObject_UI_RT.Find("GameObject_item_" + i);
        if (tr0)
        {
            txt_next_video_time = tr0.Find("Text_price").GetComponent<Text>();
            txt_next_video_time.text = WTools.GetLanguageText(10039, WEntry.instance.config.currentLanguage);
            Transform tr1 = tr0.Find("Button_pay");
            Button_video_pay = tr0.Find("Button_pay").GetComponent<Button>();
            Button_video_pay.onClick.RemoveAllListeners();
            Button_video_pay.onClick.AddListener(() => { OnClickPay(i); });
            Text Text = tr1.Find("Text").GetComponent<Text>();
            ProductRowData pr0 = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<ProductSheetData>().GetRowData(Prefs.defaultShopID + i);
            Text.text = "+" + pr0.gold_num;
            setVideoStatus(false, string.Empty);
        }
    }

    /// <summary>
    /// Slot 7 shows either the countdown text or the coin icon with "+amount", never both.
    /// </summary>
    void setVideoStatus(bool isShowTime,string time) {
        int i = 7;
        Transform tr0 = GameObject_UI_RT.Find("GameObject_item_" + i);
        if (tr0)
        {
            Transform tr1 = tr0.Find("Button_pay");
            Text Text = tr1.Find("Text").GetComponent<Text>();
            Text Text_Time = tr1.Find("Text_Time").GetComponent<Text>();
            Transform Image_shop_coin = tr1.Find("Image_shop_coin");
            if (isShowTime)
            {
                Text_Time.text = time;
                Text_Time.gameObject.SetActive(true);
                Text.gameObject.SetActive(false);
                Image_shop_coin.gameObject.SetActive(false);
            }
            else {
                Text_Time.gameObject.SetActive(false);
                Text.gameObject.SetActive(true);
                Image_shop_coin.gameObject.SetActive(true);
                ProductRowData pr0 = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<ProductSheetData>().GetRowData(Prefs.defaultShopID + i);
                Text.text = "+" + pr0.gold_num;
            }
        }
    }

    /// <summary>
    /// Starts a rewarded video unless the cooldown is still running, in which case the click does
    /// nothing. Without a video it hides particles and shows TipPanel text 10047.
    /// </summary>
    void OnAdsVideo()
    {
		MagicSdk.Instance.onEvent("Free_coins_video");
        if (DateTime.Compare(oldTime, DateTime.UtcNow) > 0) {
            
        }
		else if (MagicSdk.Instance.HasVideo())
        {
            Debug.Log("MainPanel:OnClickTipButton() has video");
			MagicSdk.Instance.onEvent("Free_coins_video_play");
			MagicSdk.Instance.onEvent("Shop_video");
            MagicSdk.Instance.ShowVideo();
            int i = 7;
			ProductRowData pr0 = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<ProductSheetData>().GetRowData(Prefs.defaultShopID + i);
            // Coins are granted right after ShowVideo is called, not after the video finishes. The
            // stored time reads back 30 minutes on, so the countdown runs from here.
            Prefs.coinNum = Prefs.coinNum + pr0.gold_num;
            setUpCoin(Prefs.coinNum);
			// Storing the time and setting _timeCount_begin lets DoUpdate start the countdown on
			// the next frame.
			Prefs.WatchADTimeUTC = DateTime.UtcNow;
			oldTime = Prefs.WatchADTimeUTC;
			_timeCount_begin = true;
		}
		else
		{
            Debug.Log("MainPanel:OnClickTipButton() has not video");
            setParticleStatus(false);
            WEntry.instance.GetManager<WUIManager>().OpenPanel<TipPanel>(false, null, 0, string.Empty, 10047);
        }
    }

	/// <summary>
	/// Shows slot 8 only when the online switch allows it; otherwise hides the whole slot.
	/// </summary>
	void showFacebook() {
		int index = 8;
		Transform tr0 = GameObject_UI_RT.Find("GameObject_item_" + index);
		if (tr0) {
            if (isNeedToShowFacebookIcon())
            {
                tr0.gameObject.SetActive(true);
                Text Text_fb = tr0.Find("Text_fb").GetComponent<Text>();
                Text_fb.text = WTools.GetLanguageText(10041, WEntry.instance.config.currentLanguage);
                Text Text_price = tr0.Find("Text_price").GetComponent<Text>();
                Text_price.text = WTools.GetLanguageText(10040, WEntry.instance.config.currentLanguage);
                Transform tr1 = tr0.Find("Button_pay");
                Button Button_video_pay = tr0.Find("Button_pay").GetComponent<Button>();
                Button_video_pay.onClick.RemoveAllListeners();
                Button_video_pay.onClick.AddListener(() => { OnClickPay(index); });
                Text Text_like = tr1.Find("Text_like").GetComponent<Text>();
                Text_like.text = WTools.GetLanguageText(10037, WEntry.instance.config.currentLanguage);
                Text Text_liked = tr1.Find("Text_liked").GetComponent<Text>();
                Text_liked.text = WTools.GetLanguageText(10037, WEntry.instance.config.currentLanguage);
                Text Text = tr1.Find("Text").GetComponent<Text>();
                ProductRowData pr0 = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<ProductSheetData>().GetRowData(Prefs.defaultShopID + index);
                Text.text = "+" + pr0.gold_num;
                autoSetFacebookStatus();
            }
            else {
                tr0.gameObject.SetActive(false);
            }
        }
	}

    /// <summary>
    /// Reads "FB_event_icon_swt" from the "in_app_opts" online parameter; a positive integer such
    /// as "1" gives true, "0" or empty gives false, and non-numeric text makes Convert.ToInt32
    /// throw FormatException.
    /// </summary>
    public static bool isNeedToShowFacebookIcon()
    {
        string optionsCode = MagicSdk.Instance.GetOnlineParam("in_app_opts");
        string numStr1 = MagicSDKUtil.ParseUMengOnlineConfig(optionsCode, "FB_event_icon_swt");
        if (string.IsNullOrEmpty(numStr1) || numStr1 == string.Empty)
        {
            return false;
        }
        else
        {
            int finalNum = Convert.ToInt32(numStr1);
            if (finalNum > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
