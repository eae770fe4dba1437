/*
 * Runs one level of a crossword-style word game: Enter wires the shop slots, the camera and the
 * two MainPanel buttons, and startGame tears down the previous level before a 0.5 s callback runs
 * onStartGame. onStartGame reads the level's rows, lays out WordEntity grid cells and a ring of
 * PanEntity letters, then sets gamet_status. While gamet_status is true and MainPanel is
 * interactable, DoUpdate turns mouse down, hold and release into selecting pan letters, drawing a
 * smoothed Catmull-Rom line through them, and checking the spelled word. The word lists, word_dict
 * and the selection list are the state shared by checkAnswer, OnHelpEvent, autoAnswerRight and
 * checkGameOver. Results leave the class only through its events and Prefs; once every level word
 * is in answer_word_list, OnBillingEvent fires and input stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using FenvaNix;


namespace FenvaNix {
	using SkuItemListCallBack = System.Action<int, String>;

	//负责游戏玩法系统的初始，负责游戏状态的刷新和系统之间的调度
	public class PlayScene : WScene
    {

        public List<string> consume_list;
        /// <summary>
        /// Gates input in DoUpdate: it is false during teardown and setup, becomes true only at the
        /// end of onStartGame, and turns false again in checkGameOver when the level is won.
        /// </summary>
        private Boolean gamet_status = false;

		/// <summary>
		/// Keyed by shop slot 1..6 as mapped in Prefs.dict_shop_index; the value is "symbol price",
		/// for example "$ 0.99", filled by onQuerySkuDetail.
		/// </summary>
		public Dictionary<int, string> dict_local_price = new Dictionary<int, string>();

        
        

        /********UI******************/
        private GameObject _canvasGO;
        /// <summary>
        /// World-space canvas rebuilt in initUI for each level; every WordEntity and PanEntity is
        /// parented to it, so it must exist before fillWord or init_pan runs.
        /// </summary>
        private Canvas _canvas;


        /********游戏环境驱动器******************/
        private GamingCamera _gamingCamera;
        public GamingCamera gamingCamera { get { return _gamingCamera; } }


        /********游戏逻辑数据******************/
        private int numLetters;                                                                               // 每关游戏题目数量
        /// <summary>
        /// Vertical offset subtracted from the pan ring's centre: 3.8 for three letters, otherwise
        /// 3.7. The shuffle animation also uses it as its meeting point.
        /// </summary>
        private float height_half;                                                                              //玩转盘高度位置
        public event Action<String> onLineTipEvent;                                                             //当前游戏划动中文字
        public event Action onClearTipEvent;                                                                    //清空划动中文字
        /// <summary>
        /// Filled in init_word with upper-cased words in row order; its Count is the target that
        /// checkGameOver compares answer_word_list against.
        /// </summary>
        public List<string> level_word_list = new List<string>();                                         //每关游戏的游戏表格中答案word数据
        public List<string> answer_word_list = new List<string>();                                         //划对的答案
        /// <summary>
        /// Starts as a copy of level_word_list. A word is removed when it is spelled or when a hint
        /// completes it, and OnHelpEvent picks hint cells from the first entry that still has a
        /// hidden cell.
        /// </summary>
        public List<string> left_word_list = new List<string>();                                            //未划对的答案
        public List<string> reward_word_list = new List<string>();                                          //每关获得的奖励金币属于单词
        /// <summary>
        /// Extra (non-grid) words found in this level, upper-cased. It is seeded from the comma
        /// list saved in Prefs and appended to by checkAnswer.
        /// </summary>
        public List<string> condidate_thesaurus_list = new List<string>();                                          //每关游戏的候选词库

        /// <summary>
        /// Maps each level word to its cells in letter order. A cell where two words cross is the
        /// same WordEntity object in both lists, so lighting one lights it for both.
        /// </summary>
        public Dictionary<string, List<WordEntity>> word_dict = new Dictionary<string, List<WordEntity>>();  //[key:word,vaue:wordEntity]
        /// <summary>
        /// Key is "wordR" + x + "C" + y of a grid cell. A second word that covers the same
        /// coordinates reuses the existing entity instead of creating one.
        /// </summary>
        private Dictionary<string, WordEntity> itemWord_dict = new Dictionary<string, WordEntity>();   //[key:wordR1C2,vaue:wordEntity]


        /// <summary>
        /// Key is y*10 + x, so sorting the keys gives row-by-row order for the entry animation; for
        /// example cell x=3, y=2 has key 23. Keys stay distinct only while x is below 10.
        /// </summary>
        private Dictionary<int, WordEntity> dict_itemWord_order = new Dictionary<int, WordEntity>();       //进场动画播放单词动画
        /// <summary>
        /// Arguments as passed by checkAnswer: (word is in the grid, accepted as an extra word, was
        /// already found before, spelled word).
        /// </summary>
        public event Action<bool, bool,bool,string> onAnswerEvent;                                 //游戏结果判断

        public event Action<int, string> onRewardEvent;                                                     //奖励Event
        public event Action<WordEntity,int> onCoinAnimEntity;                                            //Coin动画反馈显示

        /// <summary>
        /// True between mouse-down and mouse-up; while true, DoUpdate redraws the line each frame.
        /// </summary>
        private Boolean isDown;
        private GameObject lineRendererGO;
        private LineRenderer lineRenderer;
        /// <summary>
        /// The level's candidate words as one upper-cased string; checkAnswer accepts an extra word
        /// when it occurs anywhere in it as a substring.
        /// </summary>
        private string str_condidate_thesaurus;
        /// <summary>
        /// max_row and max_col set the grid extents used for centring: fillWord pairs max_row with
        /// x and max_col with y.
        /// </summary>
        private int max_row;
        private int max_col;


        /********游戏界面数据******************/
        private float start_angle = 90f;
        /// <summary>
        /// Each character becomes one PanEntity, with index i taken from panWord[i].
        /// </summary>
        private string panWord = string.Empty;
        private float PAN_RADIUS = 1.6f;
        /// <summary>
        /// Resting scale of a pan letter: 1.25 for five letters or fewer, otherwise 1.1. A selected
        /// letter is shown at this value × 1.1.
        /// </summary>
        private float pan_entity_scale = 1.1f;
        private GameObject Sprite_word_screen;
        private GameObject Sprite_background;
        private GameObject Sprite_bg_word;

        /********背景数据******************/
        public event Action OnBillingEvent;
        
        /// <summary>
        /// Target scale for grid cells, set by each fillWord call; the cells start at zero scale
        /// and init_word tweens them up to it.
        /// </summary>
        private Vector3 wordEntityScale;
        private List<WordEntity> wordEntityList = new List<WordEntity>();
        private List<PanEntity> panEntityList = new List<PanEntity>();

        /// <summary>
        /// Letters in the order the player dragged over them; getLineTip concatenates them into the
        /// spelled word, and onTouchedMoved draws the line through them.
        /// </summary>
        private List<PanEntity> selectedPanEntitiyList = new List<PanEntity>();   //玩家选中的物体列表

        /// <summary>
        /// Pan slot order, initially 0..n-1. OnSwitchEvent permutes it, and panEntityDict maps each
        /// original index to its entity so the two can be matched.
        /// </summary>
        private List<int> currentIndexList = new List<int>();
        private Dictionary<int, PanEntity> panEntityDict = new Dictionary<int, PanEntity>();
        /// <summary>
        /// Blocks a second shuffle until OnFinishSwitchEventCB clears it 0.5 s later, after the 0.4
        /// s of movement has finished.
        /// </summary>
        private bool isSwitching = false;
        

    

        /// <summary>
        /// 开始游戏(LoadData)
        /// </summary>
		public void startGame(){
            Debug.Log("PlayScene:startGame()");

            WEntry.instance.GetManager<WAudioManager>().Play(AudioEnum.BACKGROUND_AUDIO);

            // Input stays off from here until onStartGame completes. closeGame then destroys the
            // previous level's entities, canvas and line renderer and empties every per-level
            // list.
            gamet_status = false;
            //界面

            Sprite_word_screen.SetActive(false);
            Sprite_background.SetActive(true);
            Sprite_bg_word.SetActive(false);

            closeGame();
            isDown = false;

            //强制缓存影响画面刷新效率，所以我们延时一下再开始游戏**修复卡死情况
            WEntry.instance.GetManager<WCallBackManager>().AddCallBack(0.5f, onStartGame);
        }

        /// <summary>
        /// 开始游戏(startGame)
        /// </summary>
        /// <param name="args"></param>
        private void onStartGame(params System.Object[] args)
        { 
            // initUI must run before init_word and init_pan, because both parent their entities to
            // _canvas and draw with lineRenderer.
            initUI();


            // The level row comes from Prefs.CurrSelectLvId. Its letters feed the pan, its
            // candidate string is upper-cased for substring lookup, and row/col give the grid
            // extents.
            LevelRowData levelRowData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<LevelSheetData>().GetRowData(Prefs.CurrSelectLvId);

            panWord = levelRowData.letters;
            str_condidate_thesaurus = levelRowData.candidate_thesaurus.ToUpper();
            max_row = levelRowData.row;
            max_col = levelRowData.col;

            string saved_condidate_words = Prefs.getLevelGotStatus(Prefs.CurrSelectLvId);

            Debug.Log("PlayScene:onStartGame() saved_condidate_words:" + saved_condidate_words);

            // RemoveEmptyEntries drops blanks, so "CAT,,ACT," yields two words and an empty saved
            // string yields none.
            string[] arr = saved_condidate_words.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < arr.Length; i++)
            {
                condidate_thesaurus_list.Add(arr[i]);
            }



            //界面

            Sprite_word_screen.SetActive(true);
            Sprite_bg_word.SetActive(true);



            // init_word must come first: init_pan delays each pan letter by half the number of
            // grid cells, so the ring appears after the grid animation.
            init_word();
            init_pan();


            WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>().RefreshUi();
            // Enabled only after the grid and pan exist, so DoUpdate never routes touches into
            // half-built state.
            gamet_status = true;
        
        }



        /// <summary>
        /// 清空游戏资源
        /// </summary>
        public void closeGame(){
            Debug.Log("PlayScene:closeGame()");

            // Each entity is destroyed at most once. Pan letters are unsubscribed first so a
            // destroyed letter can no longer call onSelectedEvent.
            foreach (WordEntity we in wordEntityList)
            {
                if (!we.isDestroyed) we.DoDestroy();
            }

            wordEntityList.Clear();


            foreach (PanEntity pe in panEntityList)
            {
                pe.onSelectedEvent -= onSelectedEvent; //清除监听事件
                if (!pe.isDestroyed) pe.DoDestroy();
            }

            panEntityList.Clear();

            /******销毁画布控件（换关卡需要销魂这些个控件画布） ***/
            if (_canvasGO != null)
            {
                // Fields are nulled after Destroy, so a later closeGame, such as DoClean after
                // startGame, skips objects that are already gone.
                GameObject.Destroy(_canvasGO);
                _canvasGO = null;
            }

            if (lineRendererGO != null)
            {
                GameObject.Destroy(lineRendererGO);
                lineRendererGO = null;
            }

            clearLevelData();
        }


        public override bool Enter(WSceneLoader loader)
        {
            // Setup runs only when base.Enter succeeds; otherwise Enter returns false and nothing
            // below is created.
            if (base.Enter(loader))
            {
                int shop_id =0;
                // Slot i (1..6) uses product id Prefs.defaultShopID + i; for example a base of 100
                // reads rows 101..106. Each found row maps its googleplay value to the slot and
                // the slot to its key; a missing row is logged and its slot stays unmapped.
                for (int i = 1; i <= 6; i++)
                {
                    shop_id=Prefs.defaultShopID + i;
                    ProductRowData prod = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<ProductSheetData>().GetRowData(shop_id);
                    if (prod != null)
                    {
                        Prefs.dict_shop_index[prod.googleplay] = i;
                        Prefs.dict_shop_pay_id[i] = prod.key;
                    }
                    else
                    {
                        Debug.LogError("productRowData 为null");
                    }
                }


                // The camera sits at the origin with a far plane of 20 and renders only layer 0
                // (1<<0). Letters and the line are placed at z = 10, inside that range.
                _gamingCamera = new GamingCamera(this);
                _gamingCamera.transform.position = Vector3.zero;
                _gamingCamera.camera.depth = 0;
                _gamingCamera.camera.farClipPlane = 20;
                _gamingCamera.camera.clearFlags = CameraClearFlags.SolidColor;
                _gamingCamera.camera.cullingMask = 1<<0;

                gamet_status = false;

                // These two subscriptions are removed in DoClean; both add and remove go through
                // the same MainPanel instance.
                WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>().onClickSwitchBtn += OnSwitchEvent;
                WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>().onClickHelpBtn += OnHelpEvent;




                // GameObject.Find returns only active objects, so these lookups happen here while
                // the sprites are still active. The word screen is then hidden until a level
                // loads.
                Sprite_word_screen = GameObject.Find("Sprite_word_screen");
                Sprite_background = GameObject.Find("Sprite_background");
                Sprite_bg_word = GameObject.Find("Sprite_bg_word");
                Sprite_word_screen.SetActive(false);
                Sprite_background.SetActive(true);
                Sprite_bg_word.SetActive(false);

                return true;
            }
            return false;
        }

        /// <summary>
        /// 初始化界面组件
        /// </summary>
        public void initUI()
        {
            //开始対话面板
            _canvasGO = new GameObject("3DWorldCanvas");
            // Rendered in world space through the game camera, so entity positions are world-style
            // coordinates rather than screen pixels.
            _canvas = _canvasGO.AddComponent<Canvas>();
            _canvas.renderMode = RenderMode.WorldSpace;
            _canvas.worldCamera = _gamingCamera.camera;


            //画线
            lineRendererGO = new GameObject("LineRendererGO");
            // useWorldSpace is set below, so the z of 1 on this object does not matter; the points
            // passed in onTouchedMoved carry their own z of 10.
            lineRendererGO.transform.position = new Vector3(0, 0, 1);
            lineRendererGO.AddComponent<LineRenderer>();
            lineRenderer = lineRendererGO.GetComponent<LineRenderer>();
            lineRenderer.positionCount = 0;
            lineRenderer.numCornerVertices = 0;
            // Ten cap vertices round the two line ends; zero corner vertices leave joints sharp,
            // although the smoothed path rarely has hard corners.
            lineRenderer.numCapVertices = 10;
            lineRenderer.startColor = Color.white;
            lineRenderer.endColor = Color.white;
            float lineWidth = 0.2f;
            lineRenderer.startWidth = lineWidth;
            lineRenderer.endWidth = lineWidth;
            lineRenderer.useWorldSpace = true;


            // The line borrows the material of the scene object GameObject_ml instead of creating
            // its own.
            GameObject go = GameObject.Find("GameObject_ml");
            MeshRenderer render = go.GetComponent<MeshRenderer>();
            lineRenderer.material = render.material;
        }


        /// <summary>
        /// 清除关卡数据
        /// </summary>
        public void clearLevelData()
        {
            // condidate_thesaurus_list is cleared as well, so onStartGame re-seeds it from Prefs
            // for each level.
            condidate_thesaurus_list.Clear();
            level_word_list.Clear();
            answer_word_list.Clear();
            left_word_list.Clear();
            itemWord_dict.Clear();
            dict_itemWord_order.Clear();
            selectedPanEntitiyList.Clear();
            currentIndexList.Clear();
            panEntityDict.Clear();
            reward_word_list.Clear();

            // Each cell list is emptied before the dictionary is cleared; crossing cells are only
            // referenced from these lists, while the entities themselves are owned by
            // wordEntityList.
            foreach (KeyValuePair<string, List<WordEntity>> kvpi in word_dict)
            {
                kvpi.Value.Clear();
            }
            word_dict.Clear();
        }




        /// <summary>
        /// Undoes the two MainPanel subscriptions made in Enter, then runs closeGame before the
        /// base cleanup.
        /// </summary>
        public override void DoClean()
        {
            //清理数据
            WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>().onClickSwitchBtn -= OnSwitchEvent;
            WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>().onClickHelpBtn -= OnHelpEvent;

            closeGame();
            base.DoClean();
        }

        public override void DoDestroy()
        {
            // DoClean runs first so entities and the canvas are gone before the camera they render
            // through is destroyed.
            DoClean();

            if (_gamingCamera != null && !_gamingCamera.isDestroyed)
            {
                _gamingCamera.DoDestroy();
                _gamingCamera = null;
            }


            base.DoDestroy();
        }


        /// <summary>
        /// 驱动
        /// </summary>
        public override void DoUpdate()
        {
            // Entities are updated on every frame even when gamet_status is false, so their
            // animations keep running during setup and after a win; only touch handling below is
            // gated.
            base.DoUpdate();
            //广告更新***BUG不要直接使用，可能异步会导致问题*********
            MagicSingleton<AdManager>.Instance.Update();

            //游戏实体更新
            foreach (WordEntity we in wordEntityList)
            {
                we.DoUpdate();
            }

            //转盘更新
            foreach (PanEntity pe in panEntityList)
            {
                pe.DoUpdate();
            }


            if (!gamet_status)
            {
                return;
            }

            // Down clears the selection, hold extends the line, and up checks the word. If down
            // and up arrive in the same frame, began and ended both run and isDown ends false, so
            // no move happens.
            if (WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>().IsInteractable ())
            {

                /*游戏划线  */
                if (Input.GetMouseButtonDown(0))
                {
                    isDown = true;
                    onTouchedBegan();
                }
                if (Input.GetMouseButtonUp(0))
                {
                    isDown = false;
                    onTouchedEnded();
                }

                if (isDown && WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>().IsInteractable())
                {
                    onTouchedMoved();
                }
            }
        }

        /// <summary>
        /// 添加字符到界面
        /// </summary>
        public void init_word()
        {   
            // Word rows have ids level*100 + i for i = 1..19; for example level 7 reads 701, 702
            // and so on, stopping at the first missing row, so a level holds at most 19 words.
            for (int i = 1; i < 20; i++)
            {
                WordRowData wordRowData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<WordSheetData>().GetRowData(Prefs.CurrSelectLvId * 100 + i);
                if (wordRowData == null)
                    break;

                fillWord(wordRowData);

                level_word_list.Add(wordRowData.word.ToUpper());

                left_word_list.Add(wordRowData.word.ToUpper());
            }



            // Sorting by the y*10+x key gives row-major order; each cell then grows 0.1 s after
            // the previous one, so the fifth cell starts at 0.4 s.
            List<KeyValuePair<int, WordEntity>> myList = new List<KeyValuePair<int, WordEntity>>(dict_itemWord_order);
            myList.Sort((KeyValuePair<int, WordEntity> s1, KeyValuePair<int, WordEntity> s2) =>
            {
                return (s1.Key.CompareTo(s2.Key));
            });


            int count = 0;
            foreach (KeyValuePair<int, WordEntity> kvp in myList)
            {
                kvp.Value.transform.DOScale(wordEntityScale, 0.1f).SetDelay(0.1f * count).SetEase(Ease.Flash);
                count++;
            }


        }

        /// <summary>
        /// 根据关卡和word填充WordEntity(根据坐标进行水平垂直布局)
        /// </summary>
        /// <param name="levelRowData"></param>
        private void fillWord(WordRowData levelRowData)
        {
            // x and y are the grid coordinates of the word's first letter; an H word advances x
            // and a V word advances y.
            int x = levelRowData.x;
            int y = levelRowData.y;

            // The larger grid side decides whether the 0.9 shrink below applies (fewer than 5
            // cells on both sides).
            int max_value=0;
            if (max_row >= max_col)
            {
                max_value = max_row;
            }
            else
            {
                max_value = max_col;
            }

           
            string word = levelRowData.word.ToUpper();
            int word_len = word.Length;

            // Cell artwork size in pixels; with padding each cell spans 144 × 144 before scaling.
            float width = 134;
            float height = 142;
            float padding_x = 10;
            float padding_y = 2;

            // Scale fits the grid into roughly 512 × 670. For example, with max_col=5 and
            // max_row=6, y = 512/720 ≈ 0.711 and y1 = 670/864 ≈ 0.775; since y is not greater,
            // scale_x ≈ 0.711 is used, and max_value 6 skips the 0.9 shrink.
            float actual_scale_x=512f/((height + padding_y) * max_col);
            float actual_scale_y = 512f / ((height + padding_y) * max_col);
            float actual_scale_y1 = 670f/ ((width + padding_x) * max_row);

            float actual_scale = 1;
            if (actual_scale_y> actual_scale_y1)
            {
                actual_scale = actual_scale_y1;
            }
            else
            {
                actual_scale = actual_scale_x;
            }

            if (max_value < 5)
            {
                actual_scale = actual_scale * 0.9f;
            }


            // Dividing by 100 turns pixel sizes into canvas units; at scale 0.711 a cell step is
            // about 1.02 units.
            float entity_width = (width + padding_x) / 100 * actual_scale;
            float entity_height = (height + padding_y) / 100 * actual_scale;

            wordEntityScale = new Vector3(actual_scale, actual_scale, actual_scale);

            // New cells start at zero scale; init_word's staggered tween grows them to
            // wordEntityScale.
            Vector3 temp_size= new Vector3(0, 0, 0);



            List<WordEntity> weList = new List<WordEntity>();

            bool isCoin=false;
            // A direction ending in "B" makes every cell of the word a coin cell and records the
            // word in reward_word_list.
            if ("VB" == levelRowData.direction || "HB" == levelRowData.direction)
            {
                isCoin = true;
                reward_word_list.Add(word);
            }


            if ("H" == levelRowData.direction || "HB" == levelRowData.direction)
            {
                int max_x = x + word_len;

                int index = 0;
                for (int i = x; i < max_x; i++)
                {
                    string key = "wordR" + i + "C" + y;
                    // The cell already exists because another word crosses here; it is reused, and
                    // if this word is a coin word the shared cell is also marked as a coin.
                    if (itemWord_dict.ContainsKey(key))
                    {
                        if(isCoin)
                        {
                            itemWord_dict[key].setIisCoinAsTrue();
                        }
                        weList.Add(itemWord_dict[key]);
                    }
                    else
                    {
                        // Centres the grid on x = 0 and lifts it by 2.55. For example, with
                        // max_row=6, max_col=5 and cell (0,0): x = (0−3+0.5)·w = −2.5w and y =
                        // (2.5−0−0.5)·h + 2.55 = 2h + 2.55.
                        Vector3 location = new Vector3((i - max_row / 2f + 0.5f) * entity_width, (max_col / 2f - y - 0.5f) * entity_height + 2.55f, 10f); //+2为 偏移量

                        // index is the letter's position within this word, so word[index] gives
                        // the cell's character.
                        WordEntity letterEntity = new WordEntity(this, _canvas.transform, index, word[index].ToString().ToUpper(), isCoin);

                        letterEntity.transform.localScale = temp_size;
                        letterEntity.transform.localPosition = location;
                        letterEntity.transform.localRotation = Quaternion.identity;




                        wordEntityList.Add(letterEntity);
                        dict_itemWord_order[y * 10 + i] = letterEntity;
                        itemWord_dict[key] = letterEntity;

                        weList.Add(letterEntity);
                    }
                    // index advances for reused cells too, keeping it aligned with the characters
                    // of this word.
                    index++;
                }
            }
            else if ("V" == levelRowData.direction || "VB" == levelRowData.direction)
            {
                int max_y = y + word_len;

                int index = 0;
                for (int i = y; i < max_y; i++)
                {
                    string key = "wordR" + x + "C" + i;
                    if (itemWord_dict.ContainsKey(key))
                    {
                        if (isCoin)
                        { 
                            itemWord_dict[key].setIisCoinAsTrue();
                        }
                        weList.Add(itemWord_dict[key]);
                    }
                    else
                    {
                        Vector3 location = new Vector3((x - max_row / 2f + 0.5f) * entity_width, (max_col / 2f - i - 0.5f) * entity_height + 2.55f, 10f);

                        WordEntity letterEntity = new WordEntity(this, _canvas.transform, index, word[index].ToString().ToUpper(), isCoin);

                        letterEntity.transform.localScale = temp_size;
                        letterEntity.transform.localPosition = location;
                        letterEntity.transform.localRotation = Quaternion.identity;


                        wordEntityList.Add(letterEntity);
                        dict_itemWord_order[i * 10 + x] = letterEntity;
                        itemWord_dict[key] = letterEntity;

                        weList.Add(letterEntity);
                    }

                    index++;
                }
            }

            // A repeated word is logged, and then Dictionary.Add throws ArgumentException for the
            // duplicate key, which stops this fill.
            if (word_dict.ContainsKey(word))
            {
                Debug.LogError("PlayScene:fillWord() word:" + word);
            }

            word_dict.Add(word, weList);
        }

        /// <summary>
        /// 初始化转换字符的动画
        /// </summary>
        /// <param name="we"></param>
        /// <param name="vecSize"></param>
        private void init_word_animation(WordEntity we,Vector3 vecSize)
        {
            // Resets the cell to zero scale, then spins it a full turn while it grows to vecSize
            // over one second.
            we.transform.localScale = Vector3.zero;
            we.transform.DORotate(new Vector3(0, 0, 360), 1, RotateMode.FastBeyond360);
            we.transform.DOScale(vecSize, 1f);
        }


        /// <summary>
        /// components_generator 备用转盘生成器
        /// </summary>
        private void init_pan()
        {

            // numLetters counts the trimmed letters, while the loop below indexes panWord
            // directly, so the letters are expected to carry no surrounding spaces.
            numLetters = panWord.Trim().Length;

            pan_entity_scale = 1.1f;
            if (numLetters <= 5)
            {
                pan_entity_scale = 1.25f;
            }


                // Letters are spaced evenly around the ring; for example six letters are 60° apart
                // at 90°, 150°, 210° and so on.
                float divisor = 360f / numLetters;
            // Starting at 90° puts the first letter at the top of the ring.
            start_angle = 90;
            if (numLetters == 3)
            {
                height_half = 3.8f;
            }
            else
            {
                height_half = 3.7f; 
            }


            float radius = PAN_RADIUS; //半径

            for (int i = 0; i < numLetters; i++)
            {
                //夹角 30 ,就是30度。90度换算成弧度表示就是1.5707963267949弧度。Mathf.Deg2Rad是将1度转化为弧度的转换器。
                float temp = start_angle * Mathf.Deg2Rad;

                // The angle is first converted from degrees to radians; Cos and Sin then give the
                // unit-circle x and y in [−1, 1].
                float x = Mathf.Cos(temp);   //计算出来的值为弧度，弧度范围为-1到1

                float z = Mathf.Sin(temp);   //计算出来的值为弧度，弧度范围为-1到1

                // The ring is centred at (0, −height_half). For example, the first letter with
                // radius 1.6 at 90° lands at (0, 1.6 − 3.7) = (0, −2.1) when height_half is 3.7.
                Vector3 location = new Vector3(radius * x, radius * z - height_half, 10f);

                PanEntity panEntity = new PanEntity(this, _canvas.transform, i, panWord[i].ToString());

                panEntity.transform.localScale = Vector3.zero;
                // Delay = (grid cells ÷ 2, integer division) × 0.1 + (i+1) × 0.2; with 12 cells,
                // letter 0 starts at 0.8 s and letter 1 at 1.0 s.
                panEntity.transform.DOScale(new Vector3(pan_entity_scale, pan_entity_scale, pan_entity_scale), 0.25f).SetDelay( dict_itemWord_order.Count /2 * 0.1f + (i + 1) * 0.2f).SetEase(Ease.InOutCubic);
                panEntity.transform.localPosition = location;
                // A random tilt within ±20° gives the tiles a scattered look; the shuffle and the
                // wrong-answer shake re-randomise it.
                panEntity.transform.DORotate(new Vector3(0, 0, UnityEngine.Random.Range(-20f, 20f)), 0.1f, RotateMode.Fast);

                panEntityList.Add(panEntity);

                currentIndexList.Add(i);
                panEntityDict.Add(i, panEntity);

                // Subscription is removed in closeGame before the entity is destroyed.
                panEntity.onSelectedEvent += onSelectedEvent;

                start_angle += divisor;
            }


        }

        #region 界面上方按钮响应


        /// <summary>
        /// 界面上方按钮响应(换位)
        /// </summary>
        public void OnSwitchEvent()
        {
            Debug.Log("PlayScene:OnSwitchEvent ()");
            
            // A press while an earlier shuffle is still animating is ignored.
            if (isSwitching)
            {
                return;
            }
            isSwitching = true;

            // Old order is kept so slot i can be matched to its new occupant. The entity at old
            // slot i first moves to the ring centre, then after 0.25 s moves to where the entity
            // indexed by new slot i stood.
            List<int> temp_indexes = new List<int>();
            temp_indexes.AddRange(currentIndexList);

            GetShuffeWord(currentIndexList);
            float duration = 0.15f;
            for (int i = 0; i < temp_indexes.Count; i++)
            {
                int past_index = temp_indexes[i];
                int cur_index = currentIndexList[i];
                panEntityDict[past_index].transform.DOLocalMove(new Vector3(0, -height_half, 0), duration);
                // The target position is read now, before any tween has moved anything, so every
                // entity flies to an original slot position.
                panEntityDict[past_index].transform.DOMove(panEntityDict[cur_index].transform.position, duration).SetDelay(duration+0.1f);
                panEntityDict[past_index].transform.DORotate(new Vector3(0, 0, UnityEngine.Random.Range(-20f, 20f)),duration);
            }

		   // Movement ends at 0.15 + 0.1 + 0.15 = 0.4 s; the flag is cleared at 0.5 s.
		   WEntry.instance.GetManager<WCallBackManager>().AddCallBack(0.5f, OnFinishSwitchEventCB);

		}

        private void OnFinishSwitchEventCB(params System.Object[] args)
        {
            isSwitching = false;
        }


        /// <summary>
        /// 界面上方按钮响应(提示)
        /// </summary>
        public void OnHelpEvent()
        {
            Debug.Log("PlayScene:OnHelpEvent ()");

            // When no words are left the hint does nothing.
            if (left_word_list.Count <= 0)
            {
                return;
            }

            // Reveals exactly one hidden cell, the first one found in the first remaining word
            // that still has one, and then returns. If that reveal makes every cell of the word
            // report selected, the word moves to answer_word_list and the win check runs.
            for (int i = 0; i < left_word_list.Count; i++)
            {
                string word = left_word_list[i];
                // This local shadows the field of the same name; it holds only this word's cells.
                List<WordEntity> wordEntityList = word_dict[word];
                foreach (WordEntity we in wordEntityList)
                {
                    if (!we.isSelectedStatus())
                    {
                        we.setTipStatus(0);

                        if (isAllSelectedStatus(wordEntityList))
                        {
                            left_word_list.Remove(word);
                            answer_word_list.Add(word);
                            autoAnswerRight();
                            checkGameOver();
                        }

                        // A revealed coin cell pays one coin right away; this happens whether or
                        // not the word became complete.
                        checkAddCoinEntity(we);


                        return;
                    }
                }
            }

        }


        /// <summary>
        /// List中ItemWord是否全部选中
        /// </summary>
        /// <param name="weList"></param>
        /// <returns></returns>
        public Boolean isAllSelectedStatus(List<WordEntity> weList)
        {
            // Returns true for an empty list, because no cell fails the check.
            bool result = true;
            foreach (WordEntity we in weList)
            {
                if (!we.isSelectedStatus())
                {
                    result = false;
                    break;
                }
            }

            return result;
        }


        #endregion

        #region 游戏主界面逻辑

        /// <summary>
        /// Called when the drag touches a pan letter. Touching the second-to-last selected letter
        /// undoes the last selection (backtracking); touching any other already-selected letter is
        /// ignored. For example, with A,B,C selected, B drops C, while touching A changes nothing.
        /// </summary>
        public void onSelectedEvent(PanEntity pe)
        {
            if (selectedPanEntitiyList.Contains(pe)) //Toggle
            {
                if (selectedPanEntitiyList.Count >= 2)
                {
                    PanEntity lastPanEntity = selectedPanEntitiyList[selectedPanEntitiyList.Count - 2];
                    if (lastPanEntity.getIndex() == pe.getIndex())
                    {
                        selectedPanEntitiyList[selectedPanEntitiyList.Count - 1].setIsSelectStatus(false);
                        selectedPanEntitiyList[selectedPanEntitiyList.Count - 1].transform.localScale = new Vector3(pan_entity_scale, pan_entity_scale, pan_entity_scale);
                        selectedPanEntitiyList.RemoveAt(selectedPanEntitiyList.Count - 1);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Before it is flagged below, a letter not yet marked selected gets the "not
                // stained" sound; one already marked only logs.
                if (pe.getIsSelectStatus())
                {
                    Debug.Log("GOOD");
                }
                else
                {
                    Debug.Log("Bad");
                    WEntry.instance.GetManager<WAudioManager>().Play(AudioEnum.SELECTED_PAN_NOTSTAINED);
                }
                float scale_num = 1.1f;
                pe.transform.localScale = new Vector3(pan_entity_scale * scale_num, pan_entity_scale * scale_num, pan_entity_scale * scale_num);

                selectedPanEntitiyList.Add(pe);
                pe.setIsSelectStatus(true);
            }

            // The tip text is rebuilt from the whole selection after every change, including
            // backtracking.
            if (onLineTipEvent != null)
            {
                string lineStr = getLineTip();
                Debug.Log("PlayScene:onSelectedEvent () word:" + lineStr);
                onLineTipEvent(lineStr);
            }
        }


        /// <summary>
        /// Produces "0,1,2," style text, used only to compare two orders for equality.
        /// </summary>
        public string getListString(List<int> lst)
        {
            string retVal = string.Empty;
            for (int i = 0; i < lst.Count; i++)
            {
                retVal +=lst[i] + ",";
            }
            return retVal;
        }
        /// <summary>
        /// Reshuffles until the order differs from the starting one; for example [0,1,2] is
        /// reshuffled until it no longer reads "0,1,2,".
        /// </summary>
        private void GetShuffeWord(List<int> indexes)
        {
            List<int> temp_indexes = new List<int>();
            temp_indexes.AddRange(indexes);

            string temp_indexes_str = getListString(temp_indexes);
            do
            {
                Shuffle(indexes);
            } while (temp_indexes_str == getListString(indexes));
           
        }

        /// <summary>
        /// Fisher–Yates shuffle in place: each pass swaps position n with a random position in
        /// 0..n. A fresh time-seeded Random is created on each call.
        /// </summary>
        public static void Shuffle(List<int> list)
        {
            System.Random _random = new System.Random();

            int n = list.Count;
            while (n > 1)
            {
                n--;
                int k = _random.Next(n + 1);
                int temp = list[k];
                list[k] = list[n];
                list[n] = temp;
            }
        }




        /// <summary>
        /// Pads the path with one extrapolated control point at each end so a Catmull-Rom curve
        /// passes through every original point. It needs at least two points; for example
        /// [(0,0),(1,0)] becomes [(−1,0),(0,0),(1,0),(2,0)].
        /// </summary>
        private static Vector3[] PathControlPointGenerator(Vector3[] path)
        {

            Vector3[] suppliedPath = path;
            Vector3[] vector3s;
            const int ADD_COUNT = 2;
            vector3s = new Vector3[suppliedPath.Length + ADD_COUNT];
            System.Array.Copy(suppliedPath, 0, vector3s, 1, suppliedPath.Length);

            vector3s[0] = vector3s[1] + (vector3s[1] - vector3s[2]);
            vector3s[vector3s.Length - 1] = vector3s[vector3s.Length - 2] + (vector3s[vector3s.Length - 2] - vector3s[vector3s.Length - 3]);

            // When the first and last real points coincide, the path is treated as a loop and the
            // padding wraps to the neighbouring points instead of extrapolating.
            if (vector3s[1] == vector3s[vector3s.Length - 2])
            {
                Vector3[] tmpLoopSpline = new Vector3[vector3s.Length];
                System.Array.Copy(vector3s, tmpLoopSpline, vector3s.Length);
                tmpLoopSpline[0] = tmpLoopSpline[tmpLoopSpline.Length - 3];
                tmpLoopSpline[tmpLoopSpline.Length - 1] = tmpLoopSpline[2];

                vector3s = new Vector3[tmpLoopSpline.Length];
                System.Array.Copy(tmpLoopSpline, vector3s, tmpLoopSpline.Length);
            }

            return (vector3s);
        }




        /// <summary>
        /// Catmull-Rom evaluation. t in [0,1] selects one of Length−3 sections and a local u; the
        /// clamp makes t = 1 use the last section with u = 1, which lands exactly on its end point.
        /// </summary>
        private static Vector3 Interp(Vector3[] pts, float t)
        {
            int numSections = pts.Length - 3;
            // For example, 5 control points give 2 sections; t = 0.75 gives currPt 1 and u = 0.5,
            // interpolating between pts[2] and pts[3].
            int currPt = Mathf.Min(Mathf.FloorToInt(t * (float)numSections), numSections - 1);
            float u = t * (float)numSections - (float)currPt;

            Vector3 a = pts[currPt];
            Vector3 b = pts[currPt + 1];
            Vector3 c = pts[currPt + 2];
            Vector3 d = pts[currPt + 3];

            return .5f * (
                (-a + 3f * b - 3f * c + d) * (u * u * u)
                + (2f * a - 5f * b + 4f * c - d) * (u * u)
                + (-a + c) * u
                + 2f * b
            );


        }

        /// <summary>
        /// A single point is returned unchanged. Otherwise the padded array length × smooth samples
        /// are taken at t = 1/N .. 1; for example two points pad to four and with smooth 8 yield 32
        /// samples.
        /// </summary>
        public static List<Vector3> GetSmoothPoints(Vector3[] points, int smooth)
        {
            List<Vector3> newPoints = new List<Vector3> { };
            if (points.Length == 1)
            {
                newPoints.Add(points[0]);
                return newPoints;
            }
            points = PathControlPointGenerator(points);
            int SmoothAmount = points.Length * smooth;
            for (int pingPong = 1; pingPong <= SmoothAmount; pingPong++)
            {
                float t = pingPong / ((float)SmoothAmount);
                Vector3 position = Interp(points, t);
                newPoints.Add(position);

            }
            return newPoints;
        }

        /// <summary>
        /// 游戏画线
        /// </summary>
        private void onTouchedBegan()
        {
            if (onClearTipEvent != null)
                onClearTipEvent();
            selectedPanEntitiyList.Clear();
        }

        private void onTouchedMoved()
        {
            // The line runs through each selected letter and ends at the pointer. With nothing
            // selected it is just the pointer point, which GetSmoothPoints returns as is.
            List<Vector3> arySmoothLine = new List<Vector3>();
            for (int i = 0; i < selectedPanEntitiyList.Count; i++)
            {
                Vector3 vec = selectedPanEntitiyList[i].transform.position;

                Vector3 vecFinal = new Vector3(vec.x, vec.y, 10);

                arySmoothLine.Add(vecFinal);
            }

            Vector3 vecMouse = Input.mousePosition;
            vecMouse.z = 10;
            // Camera at the origin looking along +z, so a screen-point depth of 10 lands on the z
            // = 10 plane used by the letters.
            Vector3 lastPosition = _gamingCamera.camera.ScreenToWorldPoint(vecMouse);
            lastPosition.z = 10;

            arySmoothLine.Add(lastPosition);

            List<Vector3> temp = GetSmoothPoints(arySmoothLine.ToArray(), 8);

            lineRenderer.positionCount = temp.Count;

            lineRenderer.SetPositions(temp.ToArray());

        }

        private void onTouchedEnded()
        {
            // The line is hidden first. checkAnswer must run before the selection is reset,
            // because it reads the spelled word and shakes the selected letters.
            if (lineRenderer != null)
                lineRenderer.positionCount = 0;


            checkAnswer();

            resetPanEntity();
            selectedPanEntitiyList.Clear(); //颜色相同的panEntity
            // Tip clearing is delayed by one second so the player can still read the result; the
            // callback checks for listeners again because they may change meanwhile.
            if (onClearTipEvent != null)
                WEntry.instance.GetManager<WCallBackManager>().AddCallBack(1f, OnClearTipEventCB);
        }


        /// <summary>
        /// 填表游戏（自动完成被单词重合占位的单词）
        /// </summary>
        public void autoAnswerRight()
        {
            // Adds every word whose cells are all lit, for example one completed by crossing words
            // or hints, to answer_word_list without duplicates. It does not touch left_word_list.
            foreach (KeyValuePair<string, List<WordEntity>> kvp in word_dict)
            {
                bool isRight = true;
                List<WordEntity> weList = kvp.Value;
                foreach (WordEntity we in weList)
                {
                    if (!we.isSelectedStatus())
                    {
                        isRight = false;
                        break;
                    }
                }

                if (isRight)
                {
                    if (!answer_word_list.Contains(kvp.Key))
                    {
                        answer_word_list.Add(kvp.Key);
                    }
                }
            }
        }


        /// <summary>
        /// 检查游戏的划词的结果
        /// </summary>
        public void checkAnswer()
        {
            string word = getLineTip();
            Debug.Log("PlayScene:checkAnswer() word:" + word);

            // A tap with no letters selected spells an empty word and is ignored.
            if (word.Length == 0)
            {
                return;
            }

            // Tutorial path while the new-player flag is 0. With two words left only "CAT"
            // continues to the next tutorial step and any other grid word is silently rejected;
            // with one left, "ACT" closes the tutorial and marks the player as not new.
            if (Prefs.getIsNewPlayer() == 0 && level_word_list.Contains(word.ToUpper()))
            {
                if (left_word_list.Count == 2)
                {
                    if ("CAT".Equals(word.ToUpper()))
                    {
                        MainPanel mPanel = WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>();
                        mPanel.onShowHowToPlayStep1(2);
                    }
                    else
                    {
                        return;
                    }
                }
                else if ((left_word_list.Count == 1))
                {
                    if ("ACT".Equals(word.ToUpper()))
                    {
                        MainPanel mPanel = WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>();
                        mPanel.setHowToPlayStatus(false);
                        Prefs.setIsNewPlayer();
                    }
                }
            }

            // isSucc ends up true only for a repeat: a first find records the word and pays coins,
            // while a repeat plays the already-answered effect.
            if (level_word_list.Contains(word.ToUpper()))
            {
                bool isSucc = false;
                if (!answer_word_list.Contains(word))
                {
                    isSucc = false;
                    answer_word_list.Add(word);
                    checkAddCoin(word);
                }
                else
                {
                    isSucc = true;
                    showAnswered(word);
                }

                // Cells are lit only while the word is still pending, so a repeat does not replay
                // the reveal.
                if (left_word_list.Contains(word))
                {
                    left_word_list.Remove(word);
                    showByWord(word);
                }
                if (onAnswerEvent != null)
                    onAnswerEvent(true, false, isSucc, word);

                //修复bug[划最后一个单词，显示毛病]
                autoAnswerRight();
                checkGameOver();
            }
            else
            {
                if (onAnswerEvent != null)
                {
                //检查该词是否存在候选词库中
                    Debug.Log("PlayScene:checkAnswer() word.Length:" + word.Length);
                    // Non-grid words need three letters or more and must appear as a substring of
                    // the candidate string; for example "CAT" matches inside "CATS".
                    if (word.Length >= 3 && 
                        str_condidate_thesaurus.IndexOf(word.ToUpper())>-1)
                    {
                    
                        if (condidate_thesaurus_list.Contains(word.ToUpper()))
                        { 
                            Debug.Log("PlayScene:checkAnswer() condidate thesaurus had exist.");
                            if (onAnswerEvent != null)
                                onAnswerEvent(false, true, true, word);
                        }
                        else
                        {
                            Debug.Log("PlayScene:checkAnswer() condidate thesaurus succ.");
                            // Extra words count once the feature is enabled or the level index is
                            // 13 or higher; the first accepted word sets the flag, so it stays on
                            // afterwards.
                            if (Prefs.enableShowExtraWords ==1|| Prefs.Cur_select_lv_Index >= 13 )
                            {
                                Prefs.enableShowExtraWords = 1;
                                condidate_thesaurus_list.Add(word.ToUpper());
                                onAnswerEvent(false, true, false, word);
                            }
                            else
                            {
                                onAnswerEvent(false, false, false, word);
                            }
                        }
                    }
                    else
                    {
                        // Neither a grid word nor a candidate: the event reports a miss and the
                        // selected letters shake.
                        onAnswerEvent(false, false, false, word);
                        onAnswerWrongPanEntityAnim();
                    }
                }
            }
        }

        /// <summary>
        /// 奖励检查
        /// </summary>
        /// <param name="word"></param>
        public void checkAddCoin(string word)
        {
            // Pays one coin per coin cell of the word whose coin animation has not yet played; it
            // runs before showByWord lights the cells. The event fires only when at least one coin
            // is paid.
            int count = 0;

            List<WordEntity> weList = word_dict[word];
            foreach (WordEntity we in weList)
            {
                if (we.isCoinStatus()&&!we.isPlayCoinAnimStatus())
                {
                    count++;
                }
            }

            Prefs.coinNum += count;
            if (onRewardEvent != null && count > 0)
                onRewardEvent(count, word);

               
        }


        /// <summary>
        /// 奖励检查
        /// </summary>
        /// <param name="we"></param>
        public void checkAddCoinEntity(WordEntity we)
        {
            // Hint path: a single unpaid coin cell gives one coin, raised with an empty word, then
            // the coin animation event for that cell.
            if (we.isCoinStatus() && !we.isPlayCoinAnimStatus())
            {
                int count = 1;
                Prefs.coinNum += count;
                if (onRewardEvent != null)
                    onRewardEvent(count, string.Empty);

                if(onCoinAnimEntity!=null)
                    onCoinAnimEntity(we, 0);
            }
        }



        /// <summary>
        /// 处理在答案错误时对滑动的 panEntity进行受错错误的晃动
        /// </summary>
        public void onAnswerWrongPanEntityAnim()
        {
            // Each selected letter tilts +30°, then −30°, then to a random angle within ±20°, 0.45
            // s in total. The sequences are created before onTouchedEnded clears the selection
            // list.
            float duration = 0.15f;
            float angle=30;
            foreach (PanEntity pe in selectedPanEntitiyList)
            {
                DG.Tweening.Sequence mySequence = DOTween.Sequence();
                mySequence.Append(pe.transform.DORotate(new Vector3(0, 0,angle), duration, RotateMode.Fast));
                mySequence.Append(pe.transform.DORotate(new Vector3(0, 0,-angle), duration, RotateMode.Fast));
                mySequence.Append(pe.transform.DORotate(new Vector3(0, 0, UnityEngine.Random.Range(-20f, 20f)), duration, RotateMode.Fast));
            }
        }

        public void resetPanEntity()
        {
            foreach (PanEntity pe in selectedPanEntitiyList)
            {
                // Returns every selected letter to its resting scale and clears its flag; the
                // caller empties the list afterwards.
                pe.transform.localScale = new Vector3(pan_entity_scale, pan_entity_scale, pan_entity_scale);
                pe.setIsSelectStatus(false);
            }
        }

        private void OnClearTipEventCB(params System.Object[] args)
        {
            if (onClearTipEvent != null)
                onClearTipEvent();
        }

        /// <summary>
        /// 游戏胜利判定
        /// </summary>
        public void checkGameOver()
        {
            // Compares counts only, which works because answer_word_list is added to only after
            // Contains checks. Disabling input also stops any further checks in this level.
            if (level_word_list.Count == answer_word_list.Count)
            {
                gamet_status = false;
                if (OnBillingEvent != null)
                    OnBillingEvent();
            }
        }

        /// <summary>
        /// 根据word显示所有字母点亮状态
        /// </summary>
        /// <param name="word"></param>
        public void showByWord(string word)
        {
            List<WordEntity> weList = word_dict[word];

            int index = 0;
            foreach (WordEntity we in weList)
            {
                // Each cell receives its position within the word, so cells light in sequence.
                we.setSelectedStatus(index);
                index++;
            }
        }

        /// <summary>
        /// 显示已经解决的答案
        /// </summary>
        /// <param name="word"></param>
        public void showAnswered(string word)
        {
            List<WordEntity> weList = word_dict[word];

            foreach (WordEntity we in weList)
            {
                we.showAnsweredStatus();

            }
        }



        /// <summary>
        /// 获取划线单词
        /// </summary>
        /// <returns></returns>
        public string getLineTip()
        {
            // Concatenates the selected letters in drag order; with no selection it returns an
            // empty string.
            string word = string.Empty;
            for (int i = 0; i < selectedPanEntitiyList.Count; i++)
            {
                string letter = selectedPanEntitiyList[i].getLetter();
                word += letter;
            }
            return word;
        }



        #endregion

        #region commerce
        private void onBuyProduct(int code, string result)
        {
        }


        /// <summary>
        /// Code 0 means success. The result is "id&amp;&amp;price&amp;&amp;symbol" entries
        /// separated by commas; for example "p1&amp;&amp;0.99&amp;&amp;$" stores "$ 0.99" under
        /// p1's slot, and entries with fewer than three parts are skipped.
        /// </summary>
        private void onQuerySkuDetail(int code, string result)
        {
            Debug.Log("PlayScene:onQuerySkuDetail() code:" + code + ",result:" + result);
            if (code == 0)
            {
                string[] arr_all = result.Split(',');
                foreach (string strItem in arr_all)
                {
                    string[] arr_item = strItem.Split(new string[] { "&&" }, StringSplitOptions.RemoveEmptyEntries);
					int len=arr_item.Length;
                    	if (len >= 3)
                    {
                        string item_id = arr_item[0];
                        string item_price = arr_item[1];
                        string item_price_symbol = arr_item[2];

                        int index = Prefs.dict_shop_index[item_id];
                        string price = item_price_symbol + " " + item_price;
                        dict_local_price[index] = price;

                        Debug.Log("onQuerySkuDetail() item_id:" + item_id + ",item_price_symbol:" + item_price_symbol + ",item_price:" + item_price + ",index:" + index + ",price:"+ price);
                    }
                }
            }
            else
            {

            }
        }

        #endregion


    }
}
