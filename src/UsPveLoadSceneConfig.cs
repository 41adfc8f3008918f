using System.Runtime.InteropServices;

/// <summary>
/// The scene configuration to load, by name. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveLoadSceneConfig
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string scene_name;
}
