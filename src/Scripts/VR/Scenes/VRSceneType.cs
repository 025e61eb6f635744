/// <summary>
/// The VR scenes the VR scene manager switches between.
/// </summary>
public enum VRSceneType
{
    None,
    Entrance,
    Selection,
    Tutorial,
    Diretissima,
    Race,
    Gallery
}
