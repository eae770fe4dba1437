/*
 * Keeps game progress and settings. Lasting values go to PlayerPrefs and session state lives in
 * static fields. Each saved key is an EPrefsKeyType name, with a level index, mid level ID or big
 * level ID appended for per-item statuses. A key that was never written reads as 0, which equals
 * lock_status. initLevel must run once after the sheet data is loaded, because the index maps, the
 * per-mid-level tables and the Cur_select_lv_Index setter depend on it. initPref seeds first-run
 * progress. finishLevel moves the session selection forward, and moves the saved progress forward
 * only when the player is at the frontier.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// 保存持久的数据
public static class Prefs
{
    public static int defaultBigLvID { get { return 1001; } }
    // 默认中关卡
    public static int defaultMidLv { get { return 30001; } }

    // 默认关卡
    public static int defaultLv { get { return 10001; } }
    /// <summary>
    /// This is a level index, a position, while defaultLv is a level ID. GetLevelIdByLevelIndex
    /// maps an index to an ID.
    /// </summary>
    public static int defaultLvIndex { get { return 1; } }
    public static int PlaySceneID { get { return 10002; } }

    public static int defaultShopID{get{return 10000;}}
    
    /// <summary>
    /// Member names become PlayerPrefs keys through ToString. Renaming a member leaves values saved
    /// under the old name unread.
    /// </summary>
    public enum EPrefsKeyType
    {
        current_big_lv,//保存的当前关卡ID
        current_mid_lv,
        current_solved_max_level_index,
        max_mid_lv,
        max_level,
        coin_num,
        knowledge_points,
        lv,
        mid_lv,
        big_lv,
        first_play_status,
        how_to_play_status,
        IsRate,
        PlayTimeTrack,
        WatchADTimeUTC,
        isShowFacebookIcon,
        isShowNoAdsIcon,
        got_status,
        enableShowExtraWords,
        isGotRateCoins
    }
    /// <summary>
    /// These status values apply to levels, mid levels and big levels. 0 matches PlayerPrefs'
    /// default for a missing key, so any item never written reads as locked.
    /// </summary>
    public static int lock_status { get { return 0; } }
    public static int unlock_status { get { return 1; } }
    public static int finish_status { get { return 2; } }
    public static int got_status { get { return 3; } }
    public static int first_play_status { get { return 1; } }
    /// <summary>
    /// 当刷新的时候，记录刷新的位置，跳到选择界面的时候，自动调到刷新的时候的位置
    /// </summary>
    private static int _curr_select_lvId;
    private static int _curr_select_mid_lv;
    private static int _curr_select_big_lv;
    private static int _cur_select_lv_Index = 1;
    public static int CurrSelectLvId
    {
        get { return _curr_select_lvId; }
        set { _curr_select_lvId = value; }
    }
    public static int curr_select_mid_lv
    {
        get { return _curr_select_mid_lv; }
        set { _curr_select_mid_lv = value; }
    }
    public static int curr_select_big_lv
    {
        get { return _curr_select_big_lv; }
        set { _curr_select_big_lv = value; }
    }
    /// <summary>
    /// A stored 0 means this was never saved, and initPref then replaces it with defaultBigLvID.
    /// The same holds for currentMidLv with defaultMidLv.
    /// </summary>
    public static int currentBigLv
    {
        get
        {
            return PlayerPrefs.GetInt(EPrefsKeyType.current_big_lv.ToString());
        }
        set
        {
            PlayerPrefs.SetInt(EPrefsKeyType.current_big_lv.ToString(), value);
            PlayerPrefs.Save();
        }
    }
    public static int currentMidLv
    {
        get
        {
            return PlayerPrefs.GetInt(EPrefsKeyType.current_mid_lv.ToString());
        }
        set
        {
            PlayerPrefs.SetInt(EPrefsKeyType.current_mid_lv.ToString(), value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// 是否已经领取五星评价的奖励
    /// 0 ： 未领取      1：领取
    /// </summary>
    public static int isGotRateCoins
    {
        get
        {
            return PlayerPrefs.GetInt(EPrefsKeyType.isGotRateCoins.ToString());
        }
        set
        {
            // Whatever value is assigned, 1 is stored, so this property works as a one-way flag.
            PlayerPrefs.SetInt(EPrefsKeyType.isGotRateCoins.ToString(), 1);
        }
    }
    //记录当前已经解决到几关（保存的当前关卡的默认关数）    
    public static int currentToSolveMaxLevelIndex
    {
        // Holds a level index, not an ID. It is the highest unlocked level, and finishLevel moves
        // it only when the selected level equals it.
        get
        {
            return PlayerPrefs.GetInt(EPrefsKeyType.current_solved_max_level_index.ToString());
        }
        set
        {
            PlayerPrefs.SetInt(EPrefsKeyType.current_solved_max_level_index.ToString(), value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// 遍历关卡获得最大字母个数
    /// </summary>
    /// <returns></returns>
    public static int calcMaxLettersNum(Dictionary<int, LevelRowData> levelDic, int startLv, int endLv,ref int sum_knowledge)
    {
        // Walks keys startLv..endLv inclusive. It adds each knowledge_point to the sum and keeps
        // the longest letters length. Example: lengths 4, 6 and 5 with points 1, 2 and 2 return 6
        // and set sum_knowledge to 5. If startLv > endLv, it returns 0 and sets 0. A key missing
        // from levelDic throws KeyNotFoundException.
        int maxLettersNum = 0;
        int tmp = 0;
        int sum = 0;
        for (int i = startLv; i <= endLv; i++)
        {
            LevelRowData rowData = levelDic[i];
            sum += rowData.knowledge_point;
            tmp = rowData.letters.Length;
            if (tmp > maxLettersNum) maxLettersNum = tmp;
        }
        sum_knowledge = sum;
        return maxLettersNum;
    }
    public static int coinNum
    {
        get
        {
            return PlayerPrefs.GetInt(EPrefsKeyType.coin_num.ToString());
        }
        // Saves the value first. It then pushes the new count to each of the four panels that the
        // UI manager reports as opening. Finally it raises isUpdateCoinNum.
        set
        {
            PlayerPrefs.SetInt(EPrefsKeyType.coin_num.ToString(), value);
            PlayerPrefs.Save();
            //更新金币数
            if (WEntry.instance.GetManager<WUIManager>().IsPanelWillOpened<MainPanel>())
            {
                MainPanel panel = WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>();
                if (panel != null)
                {
                    panel.setUpCoinNum(value);
                }
            }
            if (WEntry.instance.GetManager<WUIManager>().IsPanelWillOpened<SelectLevelPanel>())
            {
                SelectLevelPanel panel = WEntry.instance.GetManager<WUIManager>().GetPanel<SelectLevelPanel>();
                if (panel != null)
                {
                    panel.setCoinNum(value.ToString());
                }
            }
            if (WEntry.instance.GetManager<WUIManager>().IsPanelWillOpened<SelectLvSetPanel>())
            {
                SelectLvSetPanel panel = WEntry.instance.GetManager<WUIManager>().GetPanel<SelectLvSetPanel>();
                if (panel != null)
                {
                    panel.setCoinNum(value.ToString());
                }
            }
            if (WEntry.instance.GetManager<WUIManager>().IsPanelWillOpened<HomePanel>())
            {
                HomePanel panel = WEntry.instance.GetManager<WUIManager>().GetPanel<HomePanel>();
                if (panel != null)
                {
                    panel.setUpCoins(value.ToString());
                }
            }
            isUpdateCoinNum = true;
        }
    }

    /// <summary>
    /// Set to true on every coinNum assignment; this class never sets it back to false.
    /// </summary>
    public static bool isUpdateCoinNum = false;

    public static int knowledgePoints
    {
        get
        {
            return PlayerPrefs.GetInt(EPrefsKeyType.knowledge_points.ToString());
        }
        set
        {
            PlayerPrefs.SetInt(EPrefsKeyType.knowledge_points.ToString(), value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    ///  key 默认键值
    /// </summary>
    public static int getLevelStatus(int lv)
    {
        // The key is the enum name followed by the level index, so level 12 uses "lv12". An unset
        // level returns 0, which is lock_status.
        return PlayerPrefs.GetInt(EPrefsKeyType.lv.ToString() + lv.ToString());
    }
    public static void setLevelStatus(int lv, int status)
    {
        PlayerPrefs.SetInt(EPrefsKeyType.lv.ToString() + lv.ToString(), status);
        PlayerPrefs.Save();
    }
    public static string getLevelGotStatus(int lv)
    {
        // Returns an empty string when nothing was saved for the level.
        return PlayerPrefs.GetString(EPrefsKeyType.got_status.ToString() + lv.ToString());
    }
    public static void setLevelGotStatus(int lv, string status)
    {
        PlayerPrefs.SetString(EPrefsKeyType.got_status.ToString() + lv.ToString(), status);
        PlayerPrefs.Save();
    }
    public static int getMidLevelStatus(int midLv)
    {
        return PlayerPrefs.GetInt(EPrefsKeyType.mid_lv.ToString() + midLv.ToString());
    }
    public static void setMidLevelStatus(int midLv, int status)
    {
        PlayerPrefs.SetInt(EPrefsKeyType.mid_lv.ToString() + midLv.ToString(), status);
        PlayerPrefs.Save();
    }
    public static int getBigLevelStatus(int bigLv)
    {
        return PlayerPrefs.GetInt(EPrefsKeyType.big_lv.ToString() + bigLv.ToString());
    }
    public static void setBigLevelStatus(int bigLv, int status)
    {
        PlayerPrefs.SetInt(EPrefsKeyType.big_lv.ToString() + bigLv.ToString(), status);
        PlayerPrefs.Save();
    }
    public static bool getFirstPlayStatus(int lv)
    {
        // True only after setFirstPlayStatus has stored 1 for that level; a missing key counts as
        // 0.
        if (PlayerPrefs.GetInt(EPrefsKeyType.first_play_status.ToString() + lv.ToString(), 0) == 1) return true;
        return false;
    }

    public static void setFirstPlayStatus(int lv)
    {
        PlayerPrefs.SetInt(EPrefsKeyType.first_play_status.ToString() + lv.ToString(), 1);
        PlayerPrefs.Save();
    }

    public static string getLevelTitle(int mid_lv, int lv)
    {
        MidlvRowData midRow = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>().GetRowData(mid_lv);
        // Numbers the level within its mid level. Example: with startlv 11 and lv 13, the result
        // is lvname followed by " 3".
        string ret = midRow.lvname + " " + (lv - midRow.startlv + 1);
        return ret;
    }

    public static int getLevelTipCoin(int lv)
    {
        LevelRowData rowData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<LevelSheetData>().GetRowData(lv);
        return rowData.tip_coin;
    }

    /// <summary>
    /// Advances the game after the selected level is won. As the comparisons show, a mid row's
    /// startlv/endlv hold level indices and a big row's startlv/endlv hold mid level IDs. Saved
    /// progress moves only when the selected mid level and level index equal the saved ones.
    /// Otherwise only the session selection moves. An index past the mid level's endlv matches no
    /// branch and changes nothing.
    /// </summary>
    public static void finishLevel()
    {
        BiglvRowData bigLevelRowData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<BiglvSheetData>().GetRowData(curr_select_big_lv);
        MidlvRowData midLevelRowData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>().GetRowData(curr_select_mid_lv);
        // The player is at the frontier: the selected level is the highest unlocked level of the
        // saved mid level.
        if (curr_select_mid_lv == currentMidLv && Cur_select_lv_Index == currentToSolveMaxLevelIndex)
        {
            //记录通往新关的时候
            if (Cur_select_lv_Index < midLevelRowData.endlv)
            {
                // Example: in a mid level covering indices 1–10, finishing 4 marks 4 finished.
                // Index 5 then becomes both the selection and the frontier, and is unlocked. The
                // Cur_select_lv_Index setter also refreshes CurrSelectLvId.
                setLevelStatus(currentToSolveMaxLevelIndex, finish_status);
                Cur_select_lv_Index++;
                currentToSolveMaxLevelIndex = Cur_select_lv_Index;
                setLevelStatus(currentToSolveMaxLevelIndex, unlock_status);
                PlayerPrefs.Save();
                return;
            }
            else if (Cur_select_lv_Index == midLevelRowData.endlv)
            {
                // Handles the last level of the mid level. The level and the mid level are marked
                // finished, then the next mid level is opened; this crosses into the next big
                // level when the current mid level was the big level's last. Example: finishing
                // index 10 of a mid level ending at 10 unlocks the next mid level and index 11.
                setLevelStatus(currentToSolveMaxLevelIndex, finish_status);
                setMidLevelStatus(currentMidLv, finish_status);
                if (curr_select_mid_lv == bigLevelRowData.endlv)
                {
                    //当关卡通往新的一大关的时候
                    setBigLevelStatus(currentBigLv, finish_status);
                    // Big level IDs are treated as consecutive, so the next one is the current ID
                    // plus one. Its row's startlv gives the first mid level ID to open.
                    curr_select_big_lv++;
                    currentBigLv = curr_select_big_lv;
                    setBigLevelStatus(currentBigLv, unlock_status);
                    BiglvRowData rowData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<BiglvSheetData>().GetRowData(curr_select_big_lv);
                    curr_select_mid_lv = rowData.startlv;
                    currentMidLv = curr_select_mid_lv;
                }
                else
                {
                    // Within a big level, mid level IDs are likewise stepped by one.
                    curr_select_mid_lv++;
                    currentMidLv = curr_select_mid_lv;
                }
                setMidLevelStatus(curr_select_mid_lv, unlock_status);
                MidlvRowData nextMidRow = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>().GetRowData(curr_select_mid_lv);
                // The frontier becomes the first index of the newly opened mid level. The
                // selection moves one past the finished level.
                currentToSolveMaxLevelIndex = nextMidRow.startlv;
                Cur_select_lv_Index++;
                setLevelStatus(Cur_select_lv_Index, unlock_status);
                PlayerPrefs.Save();
                return;
            }
        }
        else
        {
            //历史关卡完成逻辑在此写
            if (Cur_select_lv_Index < midLevelRowData.endlv)
            {
                // This is a replay of an earlier level, so only the session selection moves
                // forward and no status is saved.
                Cur_select_lv_Index++;
                return;
            }
            else if (Cur_select_lv_Index == midLevelRowData.endlv)
            {
                // At the end of an earlier mid level, the selection steps to the next mid level
                // ID. It also steps to the next big level ID when this was the big level's last
                // mid level. The level index moves to that mid level's first index.
                if (curr_select_mid_lv == bigLevelRowData.endlv)
                {
                    curr_select_big_lv++;
                }
                curr_select_mid_lv++;
                MidlvRowData row = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>().GetRowData(curr_select_mid_lv);
                Cur_select_lv_Index = row.startlv;
                return;
            }
        }
    }

    private static Dictionary<int, LevelRowData> _levelIndexDataDic = new Dictionary<int, LevelRowData>() ;
    private static Dictionary<int, int> _levelIndex_Id_Dic = new Dictionary<int, int>();
    /// <summary>
    /// 通过关卡数索引返回关卡id
    /// </summary>
    /// <param name="levelIndex"></param>
    /// <returns></returns>
    public static int GetLevelIdByLevelIndex(int levelIndex)
    {
        // For an unknown index, or any index before initLevel has filled the map, this logs an
        // error and falls back to defaultLv (10001).
        if (_levelIndex_Id_Dic.ContainsKey(levelIndex))
        {
            return _levelIndex_Id_Dic[levelIndex];
        }
        else
        {
            Debug.LogError("未找到 startlevel= " + levelIndex);
        }
        return Prefs.defaultLv;
    }
    public static LevelRowData GetLevelDataByIndex(int levelIndex)
    {
        // Logs an error and returns null for an unknown index, so callers must check the result.
        if (_levelIndexDataDic.ContainsKey(levelIndex))
        {
            return _levelIndexDataDic[levelIndex];
        }
        else
        {
            Debug.LogError("not found level index " + levelIndex);
        }
        return null;
    }

    public static bool isShowFacebookIcon
    {
        get
        {
            // Reads true while nothing, or 0, is stored. Any assignment stores 1, and after that
            // the property reads false.
            return PlayerPrefs.GetInt(EPrefsKeyType.isShowFacebookIcon.ToString()) > 0 ? false : true;
        }
        set
        {
            PlayerPrefs.SetInt(EPrefsKeyType.isShowFacebookIcon.ToString(), 1);
        }
    }

    public static bool needShowAds
    {
        get
        {
            // Defaults to true when the key is missing. Assigning false stores 0.
            return PlayerPrefs.GetInt(EPrefsKeyType.isShowNoAdsIcon.ToString(), 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(EPrefsKeyType.isShowNoAdsIcon.ToString(), (value == true ? 1 : 0));
        }
    }

    public static int getIsNewPlayer()
    {
        // Returns 0 until setIsNewPlayer has stored 1.
        return PlayerPrefs.GetInt(EPrefsKeyType.how_to_play_status.ToString());
    }
    public static void setIsNewPlayer()
    {
        PlayerPrefs.SetInt(EPrefsKeyType.how_to_play_status.ToString(), 1);
    }
    public static int IsRate
    {
        get
        {
            return PlayerPrefs.GetInt(EPrefsKeyType.IsRate.ToString(), 0);
        }
        set
        {
            // Any assignment stores 1 and saves, so this property cannot return the value to 0.
            PlayerPrefs.SetInt(EPrefsKeyType.IsRate.ToString(), 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 是否开启新知识点展现
    /// </summary>
    public static int enableShowExtraWords
    {
        get
        {
            return PlayerPrefs.GetInt(EPrefsKeyType.enableShowExtraWords.ToString(), 0);
        }
        set
        {
            // As with IsRate, any assignment stores 1.
            PlayerPrefs.SetInt(EPrefsKeyType.enableShowExtraWords.ToString(), 1);
            PlayerPrefs.Save();
        }
    }

    public static int PlayTimeTrack
    {
        get
        {
            return PlayerPrefs.GetInt(EPrefsKeyType.PlayTimeTrack.ToString());
        }
        set
        {
            PlayerPrefs.SetInt(EPrefsKeyType.PlayTimeTrack.ToString(), value);
            PlayerPrefs.Save();
        }
    }

    public static DateTime WatchADTimeUTC
    {
        get
        {
            // With nothing stored, this returns the current UTC time. Otherwise it returns the
            // stored time plus 30 minutes, so a stored time T reads back as T + 30 minutes.
            if (PlayerPrefs.GetString(EPrefsKeyType.WatchADTimeUTC.ToString(), string.Empty) == string.Empty)
                return DateTime.UtcNow;
            return DateTime.Parse(PlayerPrefs.GetString(EPrefsKeyType.WatchADTimeUTC.ToString()), CultureInfo.InvariantCulture).AddMinutes(30);
        }
        set
        {
            // Written and read in the invariant culture, so a change of the phone's language
            // between the two does not matter.
            PlayerPrefs.SetString(EPrefsKeyType.WatchADTimeUTC.ToString(), value.ToString(CultureInfo.InvariantCulture));
        }
    }

    public static int Cur_select_lv_Index
    {
        get
        {
            return _cur_select_lv_Index;
        }
        // Every assignment also looks up the level ID through the index map, so assignments must
        // come after initLevel. The initial value 1 is set on the field directly, which leaves
        // CurrSelectLvId at 0 until the first assignment.
        set
        {
            _cur_select_lv_Index = value;
            CurrSelectLvId = GetLevelIdByLevelIndex(_cur_select_lv_Index);
        }
    }
    /// <summary>
    /// Keyed by mid level ID; initLevel fills each entry with the longest letters length among that
    /// mid level's levels.
    /// </summary>
    public static Dictionary<int, int> dict_max_cookies = new Dictionary<int, int>();
    /// <summary>
    /// Keyed by mid level ID; each entry holds the summed knowledge points of that mid level's
    /// levels.
    /// </summary>
    public static Dictionary<int, int> dict_sum_knowledge = new Dictionary<int, int>();


    /// <summary>
    /// 初始化关卡记录的
    /// </summary>
    public static void initLevel()
    {
        // Must run exactly once, after the sheets are loaded. Dictionary.Add throws on a repeated
        // level_index, so a duplicate index in the sheet throws, and so does a second call.
        Dictionary<int, BiglvRowData> biglvDic = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<BiglvSheetData>().key2RowDataDict;
        Dictionary<int, MidlvRowData> midlvDic = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>().key2RowDataDict;
        Dictionary<int, LevelRowData> levelDic = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<LevelSheetData>().key2RowDataDict;
        //根据关卡把关卡id转化为index数组存储
        int id = 0;
        int index = 0;
        foreach (var item in levelDic)
        {
            id = item.Key;
            index = item.Value.level_index;
            _levelIndexDataDic.Add(index, item.Value);
            _levelIndex_Id_Dic.Add(index,id);
        }
        dict_max_cookies.Clear();
        int len = biglvDic.Count;
        int bigLvId = 0;
        // Big level IDs are expected to run consecutively from defaultBigLvID. With N rows, it
        // reads IDs 1001 through 1000+N, and a gap in the IDs throws KeyNotFoundException.
        int startMidLv = defaultBigLvID;
        int sum = 0;
        for (int i = 0; i < len; i++)
        {
            bigLvId = startMidLv + i;
            BiglvRowData biglv = biglvDic[bigLvId];
            //初始化中关卡的单词总数
            for (int j = biglv.startlv; j <= biglv.endlv; j++)
            {
                MidlvRowData midlv = midlvDic[j];
                // sum serves as the out value for each mid level. It is copied into
                // dict_sum_knowledge before the next call overwrites it.
                dict_max_cookies[j] = calcMaxLettersNum(_levelIndexDataDic, midlv.startlv, midlv.endlv,ref sum);
                dict_sum_knowledge[j] = sum;
            }
        }
    }

    public static void showBilling()
    {
        WEntry.instance.GetManager<WAudioManager>().Play(10010);
        MidlvRowData midLevelRowData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>().GetRowData(curr_select_mid_lv);
        // Picks the panel by position. Before the mid level's last index, it opens the level
        // panel. At the last index of the big level's last mid level, it opens the home panel. At
        // the last index of any other mid level, it opens the butter panel. An index past endlv
        // opens no panel.
        if (Cur_select_lv_Index < midLevelRowData.endlv)
        {
            WEntry.instance.GetManager<WUIManager>().OpenPanel<BillingLevelPanel>();
            return;
        }
        else if(Cur_select_lv_Index == midLevelRowData.endlv)
        {
            BiglvRowData bigRow = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<BiglvSheetData>().GetRowData(curr_select_big_lv);
            // The stage's endlv is its last chapter ID, as in finishLevel.
            if (curr_select_mid_lv == bigRow.endlv)
            {
                WEntry.instance.GetManager<WUIManager>().OpenPanel<BillingHomePanel>();
                return;
            }
            WEntry.instance.GetManager<WUIManager>().OpenPanel<BillingButterPanel>();
            return;
        }
    }
    public static void initPref()
    {
        int k = Prefs.currentBigLv;
        int t = Prefs.currentMidLv;
        // A stored 0 means the key was never written. The big level, mid level and frontier index
        // are each seeded and unlocked separately. Audio volumes are set to 1 only when the big
        // level is unset.
        if (k == 0)
        {
            WEntry.instance.GetManager<WAudioManager>().music_volume = 1;

            float score = WEntry.instance.GetManager<WAudioManager>().music_volume;

            WEntry.instance.GetManager<WAudioManager>().effect_volume = 1;

            float effect = WEntry.instance.GetManager<WAudioManager>().effect_volume;
            
            Prefs.currentBigLv = defaultBigLvID;
            setBigLevelStatus(Prefs.currentBigLv, unlock_status);
            BiglvRowData rowData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<BiglvSheetData>().GetRowData(Prefs.currentBigLv);
        }
        if (t == 0)
        {
            Prefs.currentMidLv = Prefs.defaultMidLv;
            setMidLevelStatus(Prefs.currentMidLv, unlock_status);
            MidlvRowData rowData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>().GetRowData(Prefs.currentMidLv);
        }

        if (Prefs.currentToSolveMaxLevelIndex == 0)
        {
            Prefs.currentToSolveMaxLevelIndex = Prefs.defaultLvIndex;
            setLevelStatus(Prefs.currentToSolveMaxLevelIndex, unlock_status);
        }
        // Cleared on every call, so the flag is false once initialisation has finished.
        isNeedShowBillingAfterRate = false;
    }

    /// <summary>
    /// 是否弹出评价之后立即展示购买界面
    /// </summary>
    public static bool isNeedShowBillingAfterRate = false;

    /// <summary>
    /// 记录购买ID
    /// </summary>
    public static Dictionary<int, int> dict_shop_pay_id = new Dictionary<int, int>();

    /// <summary>
    /// 记录购买Id
    /// </summary>
    public static Dictionary<string, int> dict_shop_index = new Dictionary<string, int>();
}
