/*
 * Implements one letter cell of the answer grid in the play scene. It loads the cell prefab, and
 * the letter sprite stays hidden until the cell is selected or tipped. Showing the letter plays a
 * scale pop, delayed by the cell's position, and starts a sparkle effect, which is created on
 * first use and reused afterwards. A coin marker can grow in after a delay that depends on
 * coin_index, and is hidden at once when the cell is tipped. The effect is updated and destroyed
 * along with this entity.
 */
using UnityEngine;
using FenvaNix;
using System.Collections.Generic;
using DG.Tweening;

public class WordEntity : WordGameEntity
{
    private new PlayScene scene;
    private SpriteRenderer _spriteRender;
    private SpriteRenderer _letterSpriteRenderer;
    private Transform letterSprite;
    private string letter;

    private bool isSelected;

    public SpriteRenderer spriteRender
    {
        get { return _spriteRender; }
    }
    private bool isPlayCoinAnim;
    private Transform CoinSpriteTF;

    private float CoinSprite_scale = 1.4f;

    private bool isCoin;

    private List<WEffect> effect_list = new List<WEffect>();
    int coin_index = 0;
    public WordEntity(PlayScene scene, Transform rect,int coin_index, string letter,bool isCoin)
    {
        this.scene = scene;
        string bundlePath = "bundle_resources/assets/wmodels/wordsprite.prefab.bundle";

        LoadGameObject(bundlePath);

        this.letter = letter;

        this.transform.SetParent(rect);

        isSelected = false;

        this.isCoin = isCoin;
        this.coin_index = coin_index;
        effect = null;

        isPlayCoinAnim = false;
    }

    private WEffect effect;
    /// <summary>
    /// The effect is advanced from this entity's update, so it animates only while this entity is
    /// being updated.
    /// </summary>
    public override  void DoUpdate()
    {
        base.DoUpdate();
        if (effect != null)
        {
            effect.DoUpdate();
        }
    }

    protected override WEntityMachine CreateMachine()
    {
        return new WordMachine(this);
    }

    protected override void InitGameObject()
    {
        base.InitGameObject();

        if (loadGameobject != null)
        {
            this._spriteRender = loadGameobject.GetComponent<SpriteRenderer>();

            letterSprite = loadGameobject.transform.Find("LetterSprite");
            // The letter stays hidden until setSelectedStatus or setTipStatus shows it.
            letterSprite.gameObject.SetActive(false);

            _letterSpriteRenderer = letterSprite.GetComponent<SpriteRenderer>();
            _letterSpriteRenderer.color = new Color(_letterSpriteRenderer.color.r, _letterSpriteRenderer.color.g, _letterSpriteRenderer.color.b, 1);
            Sprite _sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.word, "img_" + letter);
            _letterSpriteRenderer.sprite = _sprite;

            CoinSpriteTF = loadGameobject.transform.Find("CoinSprite");
            CoinSpriteTF.gameObject.SetActive(true);
            // The coin starts at scale 0 and setCoinStatus scales it in, so the active coin object
            // is invisible until then.
            CoinSpriteTF.DOScale(0, 0f);
            setCoinStatus(isCoin);
        }
    }

    public void setSelectedStatus(int index)
    {
        _letterSpriteRenderer.gameObject.SetActive(true);
        init_word_animation(index);
        isSelected = true;
    }

    private void init_word_animation(int index)
    {
        // Alpha is restored before the isSelected check. Calling setSelectedStatus on a tipped
        // letter therefore brings it back to full opacity without replaying the pop.
        _letterSpriteRenderer.color = new Color(_letterSpriteRenderer.color.r, _letterSpriteRenderer.color.g, _letterSpriteRenderer.color.b, 1);
        if (isSelected)
        {
            return;
        }
        letterSprite.transform.localScale = Vector3.zero;
        Sequence seq = DOTween.Sequence();
        // Example: index 3 waits 0.3 s, then scales 0→1→0.8→1 over 0.3 s. The effect starts
        // together with the pop, not after it.
        seq.AppendInterval(index * 0.1f);
        seq.AppendCallback(() =>
        {
            Sequence anim_seq = DOTween.Sequence();
            anim_seq.Append(letterSprite.transform.DOScale(new Vector3(1, 1, 1), 0.1f));
            anim_seq.Append(letterSprite.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f));
            anim_seq.Append(letterSprite.transform.DOScale(new Vector3(1, 1, 1), 0.1f));

            playEffect();
        });
    }
        
    public void setTipStatus(int index)
    {
        if (isCoin)
        {
            // A tipped coin cell loses its coin marker at once.
            CoinSpriteTF.DOScale(0, 0f);
        }
        setSelectedStatus(index);
        // The dim alpha is applied after setSelectedStatus has set alpha to 1. A tipped letter
        // therefore ends at 150/255 and counts as selected.
        _letterSpriteRenderer.color = new Color(_letterSpriteRenderer.color.r, _letterSpriteRenderer.color.g, _letterSpriteRenderer.color.b, 150f / 255);
    }

    public void showAnsweredStatus()
    {
        float time = 0.25f;
        float ang = 20f;
        Sequence seq = DOTween.Sequence();
        // Swings the letter to −20°, then +20°, then back to 0, in 0.25 s steps, 0.75 s in total.
        seq.Append(letterSprite.DORotate(new Vector3(0, 0, - ang), time));
        seq.Append(letterSprite.DORotate(new Vector3(0, 0, ang), time));
        seq.Append(letterSprite.DORotate(new Vector3(0, 0, 0), time));
    }

    void playEffect()
    {
        if (effect == null)
        {
            effect = new WEffect(Prefs.PlaySceneID + 2);
            effect.transform.SetParent(this.transform);
            effect.transform.localPosition = new Vector3(0, 0, -4);
            float maxEffectScale = 0.9f;
            // Only the x scale is checked. A cell at scale 1.2 gets an effect at 0.9, and a cell
            // at 0.7 keeps 0.7.
            if (this.transform.localScale.x > maxEffectScale)
            {
                effect.transform.localScale = new Vector3(maxEffectScale, maxEffectScale, maxEffectScale);
            }
            else
            {
                effect.transform.localScale = this.transform.localScale;
            }
        }
        else
        {
            // Later calls reuse the same effect, and turning its object off and on restarts it.
            effect.Play();
            effect.loadGameobject.SetActive(false);
            effect.loadGameobject.SetActive(true);
        }
    }


    public void setCoinStatus(bool flag)
    {
        if (flag == true)
        {
            float name_delta = 0.5f;
            float string_delta = 0.2f;
            Sequence seq = DOTween.Sequence();
            // Example: coin_index 2 waits 0.5 + 3 × 0.2 = 1.1 s, then grows to scale 1.4 over 0.5
            // s.
            seq.AppendInterval(name_delta + (coin_index+1) * string_delta);

            seq.AppendCallback(() =>
            {
                CoinSpriteTF.DOScale(CoinSprite_scale, 0.5f);
            });
        }
        else
        {
            CoinSpriteTF.DOScale(0, 0f);
        }
    }

    public bool isSelectedStatus()
    {
        return isSelected;
    }

    public bool isCoinStatus()
    {
        return isCoin;
    }

    public void setIisCoinAsTrue()
    {
        // Only sets the flag; the coin marker appears only after setCoinStatus(true).
        isCoin = true;
    }

    public bool isPlayCoinAnimStatus()
    {
        return isPlayCoinAnim;
    }

    public void setIsPlayCoinAnimAsTrue()
    {
        // One-way flag: this class never resets it to false.
        isPlayCoinAnim = true;
    }

    protected override void CleanGameObject()
    {
        this._spriteRender = null;

        base.CleanGameObject();
    }
    public override void DoDestroy()
    {
        base.DoDestroy();
        if (effect != null)
        {
            effect.DoDestroy();
            effect = null;
        }
    }
}
