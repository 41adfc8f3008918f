// Stand-in for the gamepad SDK bridge. There is no gamepad SDK here: every query answers null,
// "not available".
public class GameJoyStickCall
{
    public object CallToReturnVal(string method)
    {
        return null;
    }
}
