/// <summary>
/// What to create a buffer with: the buffer id and the values that replace the table's. -1 in
/// Level or a Param, or a Time of 0 or less, keeps the table value.
/// </summary>
public class ModelBufferParams
{
    public int EffectId;
    public bool IsCheck;
    public int Level = -1;
    public int Time;
    public int Param1 = -1;
    public int Param2 = -1;
    public int Param3 = -1;

    /// <summary>
    /// Takes the values of one buffer slot of a buffers message.
    /// </summary>
    public void ParseBuffer(UsBuffer buffer)
    {
        EffectId = buffer.effect_id;
        Level = buffer.level;
        Time = buffer.time;
        Param1 = buffer.param1;
        Param2 = buffer.param2;
        Param3 = buffer.param3;
    }
}
