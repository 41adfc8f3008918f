/// <summary>
/// What the client is doing: the scene it is in or loading.
/// </summary>
public enum EClientState
{
    E_CS_None,
    E_CS_Login,
    E_CS_Reconect,
    E_CS_KakaoLogin,
}
