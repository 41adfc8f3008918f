/*
 * Drives one plot of a farm grid. SetData binds the cell to its farm and land ids and shows it as
 * locked. RefreshData then applies server state to choose the unlock flag, the countdown and the
 * land and crop textures from the GvgEarth and GvgFood tables. A click is routed by the current
 * state to unlock, open the seed menu, buy time or harvest, each sending a C2SFarm message. While
 * a timer state is shown, Update ticks the remaining seconds down once per second and asks the
 * server to re-enter the farm when they run out.
 */
using System;
using UnityEngine;

public class FarmCell : MonoBehaviour
{
    public UITexture LandTex;
    public UITexture FoodTex;
    public UILabel Lbl_Time;
    public UISprite Flag;
    public int LandId;
    public GameObject Top;
    public GameObject SeedTarget;
    public delegate void OnGetHarvestHandle(int land);
    private OnGetHarvestHandle mHandle;
    private int mFoodId;
    /// <summary>
    /// Set by RefreshData from the server. It shows the unlock marker and lets a click on a locked
    /// plot offer a purchase.
    /// </summary>
    private bool bReadyUnLock;
    private int FarmId;
    private FarmLandState mCurState;
    public int FoodId
    {
        get { return mFoodId; }
    }
    public FarmLandState CurState
    {
        get { return mCurState; }
    }
    /// <summary>
    /// Vertical offset of the crop texture for the current stage, read from the GvgFood Y_OffSet
    /// columns. It keeps its last value when no crop is drawn.
    /// </summary>
    private Vector3 mCurFoodPos = Vector3.zero;
    public Vector3 CurFoodPos
    {
        get { return mCurFoodPos; }
    }
    /// <summary>
    /// True only while a timer state is displayed; Update advances the countdown only while it is
    /// set.
    /// </summary>
    private bool bUpdateTime = false;
    /// <summary>
    /// Detaches the land and crop materials and drops the references when the cell is destroyed.
    /// Each texture is touched only if both it and its material exist.
    /// </summary>
    void OnDestroy()
    {
        if (LandTex != null && LandTex.material != null)
        {
            this.LandTex.material = null;
            this.LandTex = null;
        }

        if (FoodTex != null && FoodTex.material != null)
        {
            this.FoodTex.material = null;
            this.FoodTex = null;
        }
    }
    /// <summary>
    /// Sets the ids that every outgoing C2SFarm message from this cell carries. It then shows the
    /// plot as locked, with no crop and no timer, until real state arrives through RefreshData.
    /// </summary>
    public void SetData(int farm, int land, GameObject target, OnGetHarvestHandle handle)
    {
        FarmId = farm;
        LandId = land;
        SeedTarget = target;
        mHandle = handle;
        RefreshData(0, false, 0, FarmLandState.Lock);
    }
    private int timeCountDown;
    /// <summary>
    /// food is a GvgFood row id, and anything 0 or below means no crop. flag marks a locked plot as
    /// ready to buy, and time is the remaining seconds.
    /// </summary>
    public void RefreshData(int food, bool flag, int time, FarmLandState state)
    {
        mFoodId = food;
        bReadyUnLock = flag;
        timeCountDown = time;
        mCurState = state;
        //土地解锁的标识
        if (bReadyUnLock && mCurState == FarmLandState.Lock)
        {
            Flag.gameObject.SetActiveRecursively(true);
        }
        else
        {
            Flag.gameObject.SetActiveRecursively(false);
        }
        //相关的时间倒计时
        bUpdateTime = false;
        // Every state other than Lock, ActiveForSeed and Food shows the countdown bar. For
        // example, time 3725 gives 3725/3600 = 1 hour, (3725/60)%60 = 62%60 = 2 minutes and
        // 3725%60 = 5 seconds, shown as 01:02:05.
        if (mCurState == FarmLandState.Lock || mCurState == FarmLandState.ActiveForSeed || mCurState == FarmLandState.Food)
        {
            Top.SetActiveRecursively(false);
        }
        else
        {
            this.Top.SetActiveRecursively(true);
            int iTemp = timeCountDown;
            int hour = iTemp / 3600;
            int min = (iTemp / 60) % 60;
            int sec = iTemp % 60;
            string strTime = string.Format("{0:d2}:{1:d2}:{2:d2}", hour, min, sec);
            // Resetting mDelta makes the first tick come a full second after the refresh.
            mDelta = 0;
            this.Lbl_Time.text = strTime;
            bUpdateTime = true;
        }
        //相关的图片需要解析相关的图片了
        string res = string.Empty;
        Vector3 scale = Vector3.one;
        // Lock uses GvgEarth row 8 and every other state uses row 1. The Scale column holds "x,y"
        // integers parsed into the local scale, so "200,100" gives (200,100,1).
        if (mCurState == FarmLandState.Lock)
        {
            res = CDataMgr.GvgEarth.GetData<string>(8, WDB_GvgEarth.Photo);
            string[] temp = CDataMgr.GvgEarth.GetData<string>(8, WDB_GvgEarth.Scale).Split(new char[] { ',' });
            scale = new Vector3(int.Parse(temp[0]), int.Parse(temp[1]), 1);
        }
        else
        {
            res = CDataMgr.GvgEarth.GetData<string>(1, WDB_GvgEarth.Photo);
            string[] temp = CDataMgr.GvgEarth.GetData<string>(1, WDB_GvgEarth.Scale).Split(new char[] { ',' });
            scale = new Vector3(int.Parse(temp[0]), int.Parse(temp[1]), 1);
        }
        // The land is drawn at depth 10 so the crop, at depth 11, renders above it.
        AddTex(LandTex, res, scale, Vector3.zero, 10);
        // Reactivates the crop texture object, which a harvest click hides.
        if (!FoodTex.gameObject.active)
        {
            FoodTex.gameObject.SetActiveRecursively(true);
        }
        if (mFoodId > 0)
        {
             // Seeding uses the stage-1 photo, scale and offset columns, and Food uses the stage-2
             // ones. Any other state with a crop id clears the crop texture instead.
             if (mCurState == FarmLandState.SeedIng || mCurState == FarmLandState.Food)
             {
                 string foodRes = string.Empty;
                 Vector3 foodScale = Vector3.one;
                 if (mCurState == FarmLandState.SeedIng)
                 {
                     foodRes = CDataMgr.GvgFood.GetData<string>(mFoodId, WDB_GvgFood.FoodPhoto1);
                     string[] temp = CDataMgr.GvgFood.GetData<string>(mFoodId, WDB_GvgFood.FoodScale1).Split(new char[] { ',' });
                     foodScale = new Vector3(int.Parse(temp[0]), int.Parse(temp[1]), 1);
                     mCurFoodPos = new Vector3(0, CDataMgr.GvgFood.GetData<int>(mFoodId, WDB_GvgFood.Y_OffSet1), 0);
                 }
                 if (mCurState == FarmLandState.Food)
                 {
                     foodRes = CDataMgr.GvgFood.GetData<string>(mFoodId, WDB_GvgFood.FoodPhoto2);
                     string[] temp = CDataMgr.GvgFood.GetData<string>(mFoodId, WDB_GvgFood.FoodScale2).Split(new char[] { ',' });
                     foodScale = new Vector3(int.Parse(temp[0]), int.Parse(temp[1]), 1);
                     mCurFoodPos = new Vector3(0, CDataMgr.GvgFood.GetData<int>(mFoodId, WDB_GvgFood.Y_OffSet2), 0);
                 }
                 AddTex(FoodTex, foodRes, foodScale, mCurFoodPos, 11);
             }
             else
             {
                 if (FoodTex.material != null)
                 {
                     FoodTex.material.mainTexture = null;
                     FoodTex.material = null;
                 }
             }
        }
        else
        {
            //播种，好像需要显示的，所以不创建了.
            if (FoodTex.material != null)
            {
                FoodTex.material.mainTexture = null;
                FoodTex.material = null;
            }
        }
    }
    /// <summary>
    /// Builds a new material on the transparent shader each time rather than reusing the old one.
    /// It loads "Textures/GVG/&lt;tex&gt;" with ".png" through AysnLoadTex and applies depth, scale
    /// and position.
    /// </summary>
    private void AddTex(UITexture sprite, string tex, Vector3 scale, Vector3 offset, int dep)
    {
        //Material材质球//UITexture用的是NGUi自带的shader
        //GameObject游戏物体//Texture贴图，Unity自带的材质类型 
        Shader sha = Shader.Find("Unlit/Transparent Colored"); //透明材质
        Material mat = new Material(sha);
        sprite.material = mat;
        sprite.material.mainTexture = sprite.AysnLoadTex("Textures/GVG/" + tex, ".png");
        sprite.depth = dep;
        sprite.transform.localScale = scale;
        sprite.transform.localPosition = offset; 
    }
    /// <summary>
    /// Dispatches on mCurState. Lock, ActiveForSeed, SeedIng and Food each have a branch, and other
    /// states do nothing.
    /// </summary>
    private void OnCellClick()
    {
        switch (mCurState)
        {
            case FarmLandState.Lock:
                // A locked plot reacts only when the server has marked it ready. The price comes
                // from this land's GvgEarth row, with Kind 1 or 2 choosing the currency text. The
                // buy message is sent only from the confirm box's callback.
                if (bReadyUnLock)
                {
                    string cost = string.Empty;
                    int costValue = CDataMgr.GvgEarth.GetData<int>(LandId, WDB_GvgEarth.Cost);
                    int kind = CDataMgr.GvgEarth.GetData<int>(LandId, WDB_GvgEarth.Kind);
                    if (kind == 1)
                        cost = costValue.ToString() + CDataMgr.GetText(EClientText.E_CT_7006);
                    if (kind == 2)
                        cost = costValue.ToString() + CDataMgr.GetText(EClientText.E_CT_3073);
                    MessageBox mb = new MessageBox();
                    mb.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_7353), cost), gameObject, delegate()
                     {
                         net_protocol.C2SFarm buyLand = new net_protocol.C2SFarm();
                         buyLand.farmId = FarmId;
                         buyLand.landId = LandId;
                         Client.NetWork.SendNetMessage<net_protocol.C2SFarm>(NetOpcodes_C2SEnum.C2S_FARM_BUY_LAND, buyLand);
                     }, null);
                }
                break;
            //如果是可播种，将种子菜单弹出来。
            case FarmLandState.ActiveForSeed:
                // Returns early if the menu is already open, so repeated clicks don't re-request
                // the list. Activating the menu runs FarmSeedUI's OnEnable, which subscribes to
                // the seeds-list reply.
                if (SeedTarget != null)
                {
                    if (SeedTarget.active)
                        return;

                    //加载种子数据
                    Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_FARM_SEEDS_LIST);   
                    SeedTarget.SetActiveRecursively(true);
                    // Passes this plot's ids so that the menu's sow request targets this land.
                    FarmSeedUI ui = SeedTarget.GetComponentInChildren<FarmSeedUI>();
                    if (ui != null)
                    {
                        ui.FarmId = FarmId;
                        ui.LandId = LandId;
                    }
                }
                break;
            //如果是种植中，那么将种子攒了会弹一个消息对话框
            case FarmLandState.SeedIng:
                SendRediuceCD();
                break;
            //如果是收获的话，就会发送一个消息.
            case FarmLandState.Food:
                //幸福值不足
                if (Client.ClientRole.stamina < CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.FoodCost))
                {
                    Client.DoTishiCentre(0, CDataMgr.GetText(-25200), 1);
                    return;
                }
                // Toggles the cell off and on, then hides the crop, flag and timer and disables
                // the colliders. The plot stays unclickable until SetClickActive(true) is called.
                this.gameObject.SetActiveRecursively(false);
                this.gameObject.SetActiveRecursively(true);

                FoodTex.gameObject.SetActiveRecursively(false);
                Flag.gameObject.SetActiveRecursively(false);
                Top.SetActiveRecursively(false);
                SetClickActive(false);
                net_protocol.C2SFarm c2s = new net_protocol.C2SFarm();
                c2s.farmId = FarmId;
                c2s.landId = LandId;
                c2s.seedsId = mFoodId;
                Client.NetWork.SendNetMessage<net_protocol.C2SFarm>(NetOpcodes_C2SEnum.C2S_FARM_HARVEST, c2s);
                break;
        }
    }
    /// <summary>
    /// Sets enabled on every BoxCollider returned for this cell's hierarchy.
    /// </summary>
    public void SetClickActive(bool bactive)
    {
        //整体关掉
        BoxCollider[] bc = this.GetComponentsInChildren<BoxCollider>();
        if (bc != null && bc.Length > 0)
        {
            foreach (BoxCollider temp in bc)
            {
                temp.enabled = bactive;
            }
        }
    }

    /// <summary>
    /// Does nothing when no time is left. Otherwise the remaining seconds are rounded up to whole
    /// minutes, with a minimum of 1, and multiplied by FCost. For example, 61 s gives ceil(61/60) =
    /// 2 minutes, so the price is 2×FCost.
    /// </summary>
    private void SendRediuceCD()
    {
        if (timeCountDown <= 0)
            return;
        MessageBox mb = new MessageBox();
        int timeCount = Mathf.CeilToInt(timeCountDown * 1.0f / 60);
        if (timeCount <= 0)
            timeCount = 1;
        int costV = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.FCost);
        string cost = string.Format(CDataMgr.GetText(EClientText.E_CT_7367), timeCount * costV);
        mb.Show(cost, gameObject, delegate()
        {
            net_protocol.C2SFarm c2s = new net_protocol.C2SFarm();
            c2s.farmId = FarmId;
            c2s.landId = LandId;
            c2s.seedsId = mFoodId;
            Client.NetWork.SendNetMessage<net_protocol.C2SFarm>(NetOpcodes_C2SEnum.C2S_FARM_BUY_TIME, c2s);
        }, null);
    }

    /// <summary>
    /// Button handler that offers the same time purchase as clicking a growing plot.
    /// </summary>
    private void OnQuickBtn()
    {
        SendRediuceCD();
    }

    private float mDelta;
    // Update is called once per frame
    void Update()
    {
        // Frame time builds up only while a timer is shown.
        if (bUpdateTime)
        {
            mDelta += Time.deltaTime;
            UpdateTimeLable();
        }
    }

    /// <summary>
    /// Ticks once at least a second has built up, then resets mDelta, which drops any fraction
    /// beyond one second. At zero the timer stops and C2S_FARM_ENTER with the farm id is sent. The
    /// label shows the value before the decrement, so 3 displays as 00:00:03.
    /// </summary>
    private void UpdateTimeLable()
    {
        if (mDelta >= 1)
        {
            if (timeCountDown <= 0)
            {
                bUpdateTime = false;
                net_protocol.C2SFarm c2s = new net_protocol.C2SFarm();
                c2s.farmId = FarmId;
                Client.NetWork.SendNetMessage<net_protocol.C2SFarm>(NetOpcodes_C2SEnum.C2S_FARM_ENTER, c2s); 
            }

            int iTemp = timeCountDown;
            int hour = iTemp / 3600;
            int min = (iTemp / 60) % 60;
            int sec = iTemp % 60;
            string strTime = string.Format("{0:d2}:{1:d2}:{2:d2}", hour, min, sec);
            timeCountDown--;
            mDelta = 0;
            this.Lbl_Time.text = strTime;
        }
    }
    void OnPress(bool isPressed)
    {
        // Scales the cell to 1.1 over 0.2 s while it is pressed and back to 1 on release, only
        // while the component is enabled.
        if (enabled)
        {
            TweenScale.Begin(gameObject, 0.2f, isPressed ? Vector3.Scale(Vector3.one, new Vector3(1.1f, 1.1f, 1.1f)) : Vector3.one).method = UITweener.Method.EaseInOut;
        }
    }
}
