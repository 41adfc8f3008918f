/// <summary>
/// How an effect is blended (ModelEffect.RenderMode).
/// </summary>
public enum RenderMode
{
    RENDER_ADD = 0,
    RENDER_ALPHABLEND = 1,
}
