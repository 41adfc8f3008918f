/// <summary>
/// What the client is doing: the scene it is in or loading.
/// </summary>
public enum EClientState
{
    E_CS_None,
    E_CS_Login,
    E_CS_Reconect,
    E_CS_KakaoLogin,
    E_CS_Hall,
    E_CS_PVP,
    E_CS_PVPAsync,
    E_CS_GangCity,
    E_CS_GVGScene,
    E_CS_GvGBattle,
}
