/// <summary>
/// One running buffer (status effect) of a character: a copy of its table row that BufferControl
/// changes as it applies it. Times are in seconds.
/// </summary>
public class ModelBuffer
{
    public int Id;
    public int Level;
    public int Param_1;
    public int Param_2;
    public int Param_3;
    public float Time;
    public float AddTime;
    public float BeginTime;
    public bool IsCheck;

    /// <summary>
    /// The whole duration: the table or message time plus what other buffers added.
    /// </summary>
    public float TotalTime()
    {
        return Time + AddTime;
    }

    /// <summary>
    /// True once more than TotalTime has passed since BeginTime.
    /// </summary>
    public bool IsBufferEnd
    {
        get { return UnityEngine.Time.time - BeginTime > TotalTime(); }
    }
}
