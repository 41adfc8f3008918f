/*
 * Builds each client request and sends it through Client.NetWork. Most requests wrap a single int,
 * long or string in PBInt, PBLong or PBString; some send only an opcode; a few fill their own
 * message type. Fight notifications are instead turned into struct bytes, prefixed with the opcode
 * the other clients will receive, and sent as one room-broadcast payload. Every method is static
 * and sends without waiting for or reading a reply.
 */
using net_protocol;

/// <summary>
/// The requests the client sends to the game server.
/// </summary>
public class CClientSendMessage
{
    /// <summary>
    /// Fills each C2SAuth field straight from the arguments, with no checks or changes; userType
    /// and param pass through as given.
    /// </summary>
    public static void SendAuth(string user, string password, int userType, string param)
    {
        C2SAuth msg = new C2SAuth();
        msg.user_name = user;
        msg.password = password;
        msg.user_type = userType;
        msg.param = param;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_AUTH, msg);
    }

    /// <summary>
    /// The device id goes out as a PBString, the same wrapper every single-string request here
    /// uses.
    /// </summary>
    public static void SendCreateDevicePassport(string deviceId)
    {
        SendString(NetOpcodes_C2SEnum.C2S_CREATE_DEVICE_PASSPORT, deviceId);
    }

    /// <summary>
    /// Role ids travel in a PBLong, so ids beyond int range reach the server intact.
    /// </summary>
    public static void SendEnter(long roleId)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_ENTER, roleId);
    }

    public static void SendDeleteRole(long roleId)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_DELETE_ROLE, roleId);
    }

    public static void SendGetServerTime(long clientTicks)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_GET_SERVER_TIME, clientTicks);
    }

    public static void SendCheatCheck(long serverTime)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_CHEAT_CHECK, serverTime);
    }

    /// <summary>
    /// Requests that carry no data go out through SendNetEmptyMessage as an opcode alone.
    /// </summary>
    public static void SendLoadSkillData()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_SKILL_GET);
    }

    public static void SendEnterScene(int sceneId)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_SCENE_ENTER_SCENE, sceneId);
    }

    public static void SendOutScene(int sceneId)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_SCENE_OUT_SCENE, sceneId);
    }

    /// <summary>
    /// The flag is sent as a plain int inside a PBInt, and the caller chooses which values to use.
    /// </summary>
    public static void SendCityHidden(int hide)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_CITY_HIDDEN, hide);
    }

    public static void SendEarlyActivityBtnDisplay()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_EARLYACTIVITY_OPTION_DISPLAY);
    }

    public static void SendEnterGang()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_GANG_ENTER);
    }

    public static void SendGetGangMemberList(long gangId)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_GANG_GET_MEMBER_DATA, gangId);
    }

    public static void SendGangApplyList()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_GANG_APPLY_LIST);
    }

    /// <summary>
    /// The enum is cast to its underlying int, so the server receives the numeric value of
    /// ENUM_PLAYER_STATE. Renumbering that enum changes what is sent.
    /// </summary>
    public static void SendGangBattleState(ENUM_PLAYER_STATE state)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_GANG_BATTLE_PLAYER_STATE, (int)state);
    }

    /// <summary>
    /// Uses the same int cast as the gang battle state, but under the king battle opcode.
    /// </summary>
    public static void SendKingBattleState(ENUM_PLAYER_STATE state)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_KING_PLAYER_STATE, (int)state);
    }

    public static void SendKingPowerInfo()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_POWER_INFO);
    }

    public static void SendKingPowerRemainTime()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_POWER_REMAIN_TIME);
    }

    public static void SendKingPowerUnionSupport(int unionId)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_KING_UNION_SUPPORT, unionId);
    }

    public static void SendKingPowerEnter()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_POWER_BATTLE_ENTER);
    }

    /// <summary>
    /// amount is sent as given, with no check on its range.
    /// </summary>
    public static void SendKingPowerBid(int amount)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_KING_POWER_BID, amount);
    }

    public static void SendKingPowerOppSet(int unionId)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_KING_POWER_OPP_SET, unionId);
    }

    public static void SendKingPowerJoinList()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_POWER_JOIN_LIST);
    }

    public static void SendKingPowerVSList()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_POWER_VS_LIST);
    }

    public static void SendKingPowerGangList(int unionId)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_KING_POWER_GANG_LIST, unionId);
    }

    /// <summary>
    /// This request carries two values, so it needs its own C2SKingPowerGangSet message instead of
    /// a single-value wrapper.
    /// </summary>
    public static void SendKingPowerGangSet(long gangId, int index)
    {
        C2SKingPowerGangSet msg = new C2SKingPowerGangSet();
        msg.gangId = gangId;
        msg.index = index;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_KING_POWER_GANG_SET, msg);
    }

    public static void SendKingDomLobby()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_POWER_KINGDOM_LOBBY);
    }

    public static void SendKingDomName(string name)
    {
        SendString(NetOpcodes_C2SEnum.C2S_KING_CHANGE_KINGDOM_NAME, name);
    }

    public static void SendKingDomIntro(string intro)
    {
        SendString(NetOpcodes_C2SEnum.C2S_KING_CHANGE_KINGDOM_DESC, intro);
    }

    public static void SendKingJoinBattleInfo()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_JOIN_BATTLE_INFO);
    }

    public static void SendKingGetGangMember(long gangId)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_KING_GET_GANG_MEMBER, gangId);
    }

    /// <summary>
    /// The caller builds the whole message, and it is forwarded unchanged.
    /// </summary>
    public static void SendKingJoinBattleSet(C2SKingJoinBattleSet msg)
    {
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_KING_JOIN_BATTLE_SET, msg);
    }

    public static void SendGetOpenGvgPageData()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_ENTER);
    }

    public static void SendKingGetUnionList(int page)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_KING_GET_UNION_LIST, page);
    }

    public static void SendKingCreateUnion(string name)
    {
        SendString(NetOpcodes_C2SEnum.C2S_KING_CREATE_UNION, name);
    }

    public static void SendKingApplyUnion(int unionId)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_KING_APPLY_UNION, unionId);
    }

    public static void SendKingAcceptUnion(long gangId)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_KING_APPLY_UNION_ACCEPT, gangId);
    }

    public static void SendKingRefuseUnion(long gangId)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_KING_APPLY_UNION_REFUSE, gangId);
    }

    /// <summary>
    /// Carries two values in C2SKingChangeMemberJob: the gang the change applies to and the job
    /// number.
    /// </summary>
    public static void SendKingChangeMemberJob(long gangId, int job)
    {
        C2SKingChangeMemberJob msg = new C2SKingChangeMemberJob();
        msg.gang_id = gangId;
        msg.union_job = job;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_KING_CHANGE_MEMBER_JOB, msg);
    }

    public static void SendKingKickOutMember(long gangId)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_KING_KICK_OUT_MEMBER, gangId);
    }

    public static void SendKingTransferUnion(long gangId)
    {
        SendLong(NetOpcodes_C2SEnum.C2S_KING_TRANSFER_UNION, gangId);
    }

    public static void SendKingUnionDonate(int amount)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_KING_UNION_DONATE, amount);
    }

    public static void SendKingModifyUnionInfo(string intro)
    {
        SendString(NetOpcodes_C2SEnum.C2S_KING_SET_UNION_INTRO, intro);
    }

    public static void SendKingExitUnion()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_EXIT_UNION);
    }

    public static void SendUnionPray()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_KING_UNION_PRAY);
    }

    public static void SendRequestGeneratePatch()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_POWER_GENERATE_BATCH);
    }

    public static void SendMonterActive()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_MONITOR_ALIVE);
    }

    public static void SendPetFeed()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_PET_FEED);
    }

    public static void SendGetPvSConsumeConf()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDCONSUME_CONF);
    }

    public static void SendGetPvSRankList()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDCONSUME_RANKLIST);
    }

    public static void SendPvSConsumeViewAward(int step)
    {
        SendInt(NetOpcodes_C2SEnum.C2S_WORLDCONSUME_STEPAWARD, step);
    }

    /// <summary>
    /// Tells the others in the fight that this client's bullet ended (they get it as
    /// S2C_BULLET_CLEAR_NOTIFY inside the room broadcast).
    /// </summary>
    public static void SendBulletClear(long bulletId, long startSessionId, int next)
    {
        UsBulletClearNotify notify = new UsBulletClearNotify();
        // The local role id goes in role_session, so each receiver learns which role's bullet
        // ended.
        notify.role_session = Client.ClientRole.role_id;
        notify.bullet_id = bulletId;
        // startSessionId and next are forwarded unchanged. Bullets from one emitter are numbered
        // upward from a start session id, as in AttackControl.CreateBullet.
        notify.start_session_id = startSessionId;
        notify.iNext = next;
        // Uses the S2C opcode rather than a C2S one, because that id is what the other clients
        // read from inside the broadcast.
        SendRoomBroadcast(NetOpcodes_S2CEnum.S2C_BULLET_CLEAR_NOTIFY, notify);
    }

    /// <summary>
    /// Shows a hit text to the others in the fight (S2C_PLAY_EFFECT_NOTIFY in the room broadcast).
    /// </summary>
    public static void SendPlayEffect(int type, float x, float y)
    {
        UsPlayEffectNotify notify = new UsPlayEffectNotify();
        notify.type = type;
        notify.x = x;
        notify.y = y;
        SendRoomBroadcast(NetOpcodes_S2CEnum.S2C_PLAY_EFFECT_NOTIFY, notify);
    }

    /// <summary>
    /// Payload layout: four bytes of innerId in the machine's byte order, as BitConverter gives
    /// them, followed by the struct bytes. Example: innerId 5 with a 12-byte body gives a 16-byte
    /// payload that begins 05 00 00 00 on a little-endian machine.
    /// </summary>
    private static void SendRoomBroadcast(int innerId, object notify)
    {
        byte[] body = UsStructTo.StructToBytes(notify);
        // The first four bytes are the int opcode, and the body is copied in from offset 4.
        byte[] payload = new byte[body.Length + 4];
        System.BitConverter.GetBytes(innerId).CopyTo(payload, 0);
        body.CopyTo(payload, 4);
        Client.NetWork.SendNetBytes(NetOpcodes_C2SEnum.C2S_ROOM_BROADCAST, payload);
    }

    /// <summary>
    /// Shared by the single-value requests. Each call makes a new wrapper, so no message object is
    /// reused between sends.
    /// </summary>
    private static void SendInt(int opcode, int value)
    {
        PBInt msg = new PBInt();
        msg.int_value = value;
        Client.NetWork.SendNetMessage(opcode, msg);
    }

    private static void SendLong(int opcode, long value)
    {
        PBLong msg = new PBLong();
        msg.long_value = value;
        Client.NetWork.SendNetMessage(opcode, msg);
    }

    private static void SendString(int opcode, string value)
    {
        PBString msg = new PBString();
        msg.str_value = value;
        Client.NetWork.SendNetMessage(opcode, msg);
    }
}
