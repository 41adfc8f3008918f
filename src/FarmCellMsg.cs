/*
 * Forwards press events, with the pressed flag, to the named method on target.
 */
using UnityEngine;

public class FarmCellMsg : MonoBehaviour
{

    public GameObject target;
    public string functionName;

    void OnPress(bool isPressed)
    {
        if (target != null)
            target.SendMessage(functionName, isPressed, SendMessageOptions.DontRequireReceiver);
    }
}
