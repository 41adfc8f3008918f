/// <summary>
/// The platform types of GameDefine.PingTaiType.
/// </summary>
public enum PlatformDefine
{
    PldmgyQqSdk = 1,
    PldmgyQq = 2,
    MobileIos = 3,
    PldmgyPublicSdk = 5,
    PldmgyIosSdk = 6,
    PldmgyOppoSdk = 17,
    PldmgySamsungSdk = 20,
    PldmgyVnSdk = 23,
    LinekrSdk = 25,
    LinekrSdk_Google = 26,
}
