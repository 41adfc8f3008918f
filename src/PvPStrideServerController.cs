/*
 * Switches the cross-server PvP screen between its panels according to the manager's current state
 * and room flag. Awake subscribes to the quit, state-change, room-change and attribute-panel
 * events. OnDestroy unsubscribes and unloads the background texture, and Update pumps the client
 * singleton every frame. RefreshUI and EnterOrQuitRoomUI both hide every panel first and then
 * enable only the set for the current situation. RefreshUI also tells the server the player is
 * matching or ready when already in a room.
 */
using UnityEngine;
using net_protocol;

public class PvPStrideServerController : MonoBehaviour
{
    public GameObject PvsBackUI = null;
    public GameObject RoleInfoUI = null;
    public GameObject PvsIntegralUI = null;
    public GameObject PvsNoBattleUI = null;
    public GameObject PvsRankBattleUI = null;
    public GameObject PvsFinalBattleUI = null;
    public GameObject PvsRoom = null;
    public UITexture BackTex = null;
    public GameObject PvsRoleAttUI = null;
    public GameObject ScoreRankUI = null;
    public GameObject ShopUI = null;
    public GameObject RuleUI = null;

    private void Awake()
    {
        Singleton<Client>.Instance.QuitPvStride += OnQuitPvStride;
        Singleton<Client>.Instance.PvStrideStateChange += OnPvStrideStateChange;
        Client.PvStrideMgr.RoomStateChange += OnRoomStateChange;
        Client.PvStrideMgr.PvsRoleAttrUIOpen += OnPvsRoleAttrUIOpen;
    }

    private void OnDestroy()
    {
        Singleton<Client>.Instance.QuitPvStride -= OnQuitPvStride;
        Singleton<Client>.Instance.PvStrideStateChange -= OnPvStrideStateChange;
        Client.PvStrideMgr.RoomStateChange -= OnRoomStateChange;
        Client.PvStrideMgr.PvsRoleAttrUIOpen -= OnPvsRoleAttrUIOpen;
        // The background texture is unloaded only when a material and texture are present. The
        // reference is cleared afterwards so it is not used again.
        if (BackTex != null)
        {
            if (BackTex.material != null && BackTex.material.mainTexture != null)
            {
                Resources.UnloadAsset(BackTex.material.mainTexture);
                BackTex.material.mainTexture = null;
                BackTex = null;
            }
        }
    }

    private void Start()
    {
        // The background is loaded before the first refresh, which may then show or hide it.
        BackTex.material.mainTexture = BackTex.AysnLoadTex("Textures/UITexture/Pvstride/shiniebeijing", ".png");

        RefreshUI(Client.PvStrideMgr.CurPvsState);
    }

    private void OnQuitPvStride()
    {
        Client.PvStrideMgr.QuitPvStrideUI();
    }

    private void OnPvStrideStateChange()
    {
        RefreshUI(Client.PvStrideMgr.CurPvsState);
    }

    /// <summary>
    /// Room changes use EnterOrQuitRoomUI instead of RefreshUI, so no match or ready message is
    /// sent.
    /// </summary>
    private void OnRoomStateChange()
    {
        EnterOrQuitRoomUI(Client.PvStrideMgr.CurPvsState);
    }

    private void RefreshUI(PVS_State state)
    {
        // All twelve panels are hidden first so that no panel from a previous state stays on. An
        // unmatched state leaves everything hidden.
        PvsBackUI.SetActiveRecursively(false);
        PvsNoBattleUI.SetActiveRecursively(false);
        PvsIntegralUI.SetActiveRecursively(false);
        PvsRankBattleUI.SetActiveRecursively(false);
        RoleInfoUI.SetActiveRecursively(false);
        PvsFinalBattleUI.SetActiveRecursively(false);
        BackTex.gameObject.SetActiveRecursively(false);
        PvsRoom.gameObject.SetActiveRecursively(false);
        PvsRoleAttUI.SetActiveRecursively(false);
        ScoreRankUI.SetActiveRecursively(false);
        ShopUI.SetActiveRecursively(false);
        RuleUI.SetActiveRecursively(false);

        switch (state)
        {
            // The no-battle state shows its panel over the background and sends nothing.
            case PVS_State.Pvs_NoBattle:
                PvsNoBattleUI.SetActiveRecursively(true);
                BackTex.gameObject.SetActiveRecursively(true);
                break;
            case PVS_State.Pvs_IntegralBattle:
                PvsBackUI.SetActiveRecursively(true);
                PvsIntegralUI.SetActiveRecursively(true);
                RoleInfoUI.SetActiveRecursively(true);
                // Inside a room, entering the integral state sends an empty match request to the
                // server.
                if (Client.PvStrideMgr.bAtPvsRoom)
                {
                    Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDWAR_SCOREGAME_MATCH);
                }             
                break;
            case PVS_State.Pvs_RankBattle:
                PvsRankBattleUI.SetActiveRecursively(true);
                BackTex.gameObject.SetActiveRecursively(true);
                // The rank and final battles both send the same ready message when the player is
                // inside a room.
                if (Client.PvStrideMgr.bAtPvsRoom)
                {
                    Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDWAR_RANKINGGAME_READY);                 
                }
                break;
            case PVS_State.Pvs_FinalBattle:
                PvsFinalBattleUI.SetActiveRecursively(true);
                BackTex.gameObject.SetActiveRecursively(true);
                if (Client.PvStrideMgr.bAtPvsRoom)
                {
                    Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDWAR_RANKINGGAME_READY);
                }
                break;
        }
    }

    private void EnterOrQuitRoomUI(PVS_State state)
    {
        PvsBackUI.SetActiveRecursively(false);
        PvsNoBattleUI.SetActiveRecursively(false);
        PvsIntegralUI.SetActiveRecursively(false);
        PvsRankBattleUI.SetActiveRecursively(false);
        RoleInfoUI.SetActiveRecursively(false);
        PvsFinalBattleUI.SetActiveRecursively(false);
        BackTex.gameObject.SetActiveRecursively(false);
        PvsRoom.gameObject.SetActiveRecursively(false);
        PvsRoleAttUI.SetActiveRecursively(false);
        ScoreRankUI.SetActiveRecursively(false);
        ShopUI.SetActiveRecursively(false);
        RuleUI.SetActiveRecursively(false);

        // Inside a room, only the back bar and the room panel show. Outside a room, the state's
        // panels return without any server message, and the no-battle state shows none.
        if (Client.PvStrideMgr.bAtPvsRoom)
        {
            PvsBackUI.SetActiveRecursively(true);
            PvsRoom.gameObject.SetActiveRecursively(true);
        }
        else
        {
            if (Client.PvStrideMgr.CurPvsState == PVS_State.Pvs_IntegralBattle)
            {
                PvsBackUI.SetActiveRecursively(true);
                PvsIntegralUI.SetActiveRecursively(true);
                RoleInfoUI.SetActiveRecursively(true);
            }
            if (Client.PvStrideMgr.CurPvsState == PVS_State.Pvs_RankBattle)
            {
                PvsRankBattleUI.SetActiveRecursively(true);
                BackTex.gameObject.SetActiveRecursively(true);
            }
            if (Client.PvStrideMgr.CurPvsState == PVS_State.Pvs_FinalBattle)
            {
                PvsFinalBattleUI.SetActiveRecursively(true);
                BackTex.gameObject.SetActiveRecursively(true);
            }
        }
    }

    private void OnPvsRoleAttrUIOpen(PlayerAttr attr)
    {
        // The panel is shown even when no attributes are passed; its controller is filled only
        // when both the controller and the attributes exist.
        PvsRoleAttUI.SetActiveRecursively(true);
        PvsRoleAttUIController controller = PvsRoleAttUI.GetComponent<PvsRoleAttUIController>();
        if (controller != null && attr != null)
        {
            controller.SetBattleAttribute(attr);
        }
    }

    private void Update()
    {
        // The client singleton's Update is driven from here, so it runs once per frame while this
        // component is enabled.
        Singleton<Client>.Instance.Update();
    }
}
