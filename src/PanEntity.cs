/*
 * Implements one letter tile of the play scene. It loads the tile prefab from an asset bundle and
 * gives its transform the name "Pan" + index + letter. The tile's sprite is taken from the pan
 * atlas using the letter. Every frame, while the main panel is interactable, the tile checks the
 * mouse. On a press, and on each frame the button is held, it raycasts from the pointer into 2D
 * physics. It raises onSelectedEvent when the object hit carries this tile's name. Each tile does
 * this check on its own, so every tile raycasts on every frame of a drag. isSelectStatus is only
 * stored here, for other code to set and read.
 */
using UnityEngine;
using System;
using FenvaNix;

public class PanEntity : WordGameEntity
{
    private PlayScene scene;
    private SpriteRenderer _spriteRender;

    public event Action<PanEntity> onSelectedEvent;
    private int index;
    private string letter;
    private Vector3 pos;
    private string panName;
    private bool isDown;

    private Vector3 screenPos;

    private bool isSelectStatus;

    public SpriteRenderer spriteRender
    {
        get { return _spriteRender; }
    }

    public PanEntity(PlayScene scene,Transform rect,int index,string letter)
    {
        this.scene = scene;
        string bundlePath = "bundle_resources/assets/wmodels/pansprite.prefab.bundle";

        LoadGameObject(bundlePath);

        this.index = index;
        this.letter = letter;
        // The name is the tile's identity in the hit test. Two tiles built with the same index and
        // letter would share a name, and both would answer the same hit.
        this.panName = "Pan" + index + letter;
        this.transform.name = panName;
        this.transform.SetParent(rect);
        screenPos = scene.gamingCamera.camera.WorldToScreenPoint(this.transform.position);

        isSelectStatus = false;
    }

    public int getIndex()
    {
        return index;
    }
    public string getLetter()
    {
        return letter;
    }

    public void setIsSelectStatus(bool flag){
        isSelectStatus = flag;
    }
    public bool getIsSelectStatus(){
        return isSelectStatus;
    }
    protected override void InitGameObject()
    {
        base.InitGameObject();

        if (loadGameobject != null)
        {
            this._spriteRender = loadGameobject.GetComponent<SpriteRenderer>();
            Sprite _sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.pan, "img_letter_" + letter);
            _spriteRender.sprite = _sprite;
            // The raycast returns the loaded object's transform, not this entity's. For the name
            // comparison in checkCollision to succeed, the loaded object must carry the same name.
            this.loadGameobject.transform.name = panName;
        }
    }

    public override void DoUpdate()
    {
        base.DoUpdate();

        if (WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>().IsInteractable())
        {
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

            // On the frame of the press, isDown has just become true. onTouchedBegan and this call
            // therefore both raycast, and onSelectedEvent can fire twice for the same tile. On the
            // release frame, isDown is already false, so no check runs.
            if (isDown)
            {
                onTouchedMoved();
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // A release while the panel is blocked still ends the press.
            isDown = false;
        }
    }



    private void onTouchedBegan()
    {
        checkCollision();
    }

    private void onTouchedMoved()
    {
        checkCollision();
    }

    private void onTouchedEnded()
    {

    }

    private void checkCollision()
    {
        Vector3 vv = scene.gamingCamera.camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, scene.gamingCamera.camera.nearClipPlane));
        Vector3 dir = scene.gamingCamera.camera.transform.forward;
        RaycastHit2D hit = Physics2D.Raycast(vv, dir);
        // The event fires again on every held frame while the pointer stays over the tile.
        // Subscribers must therefore tolerate repeated calls for the same tile.
        if (hit && hit.transform.name == panName)
        {
            if (onSelectedEvent != null)
                onSelectedEvent(this);
        }
    }

    protected override WEntityMachine CreateMachine()
    {
        return new PanMachine(this);
    }

    public override void DoClean()
    {
        base.DoClean();
    }

    protected override void CleanGameObject()
    {
        this._spriteRender = null;

        base.CleanGameObject();
    }
}
