// Stand-in for NGUI (Tasharen, 2.x, with the project's additions): buttons, slider, input, check
// boxes, the drag handle and the project's radio button. A tap is the OnClick message.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger
    {
        OnClick,
        OnPress,
        OnRelease
    }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;
    public bool includeChildren;

    void OnClick()
    {
        if (trigger == Trigger.OnClick && enabled && !string.IsNullOrEmpty(functionName))
        {
            (target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }
}

// Drags its target; nothing is dragged here.
public class UIDragObject : MonoBehaviour
{
    public Transform target;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
    public GameObject tweenTarget;
}

// The project's image button: enable (NGUI's isEnabled) switches the sprite and the collider.
public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite = string.Empty;
    public string disabledSprite = string.Empty;
    bool m_Enable = true;

    public bool enable
    {
        get { return m_Enable; }
        set
        {
            m_Enable = value;
            if (target != null)
            {
                target.spriteName = value ? normalSprite : disabledSprite;
            }
        }
    }

    public bool isEnabled
    {
        get { return enable; }
        set { enable = value; }
    }

    public override string ToString()
    {
        return "UIImageButton enable=" + m_Enable;
    }
}

// The project's radio button: choosing it (OnChooseButton, or a tap) checks it, unchecks the other
// radio buttons beside it, and sends user_data to user_data_recvs with the method user_data_send_name.
public class UIRadioButton : MonoBehaviour
{
    public bool check;
    public object user_data;
    public GameObject[] user_data_recvs;
    public string user_data_send_name = string.Empty;
    public bool ClickForbidOnDataEmpty;

    void OnClick()
    {
        OnChooseButton();
    }

    void OnChooseButton()
    {
        if (ClickForbidOnDataEmpty && user_data == null)
        {
            return;
        }
        if (transform.parent != null)
        {
            foreach (UIRadioButton other in transform.parent.GetComponentsInChildren<UIRadioButton>(true))
            {
                if (other != this && other.transform.parent == transform.parent)
                {
                    other.check = false;
                }
            }
        }
        check = true;
        if (user_data_recvs != null && !string.IsNullOrEmpty(user_data_send_name))
        {
            foreach (GameObject recv in user_data_recvs)
            {
                if (recv != null)
                {
                    recv.SendMessage(user_data_send_name, user_data, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    void OnReset()
    {
        check = false;
    }

    public override string ToString()
    {
        return "UIRadioButton check=" + check;
    }
}

public class UISlider : MonoBehaviour
{
    public float sliderValue = 1f;
    public int numberOfSteps;
    public Transform foreground;
    public Transform thumb;
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";

    public override string ToString()
    {
        return "UISlider value=" + sliderValue.ToString("0.00");
    }
}

public class UICheckbox : MonoBehaviour
{
    public bool isChecked = true;
    public GameObject eventReceiver;
    public string functionName = "OnActivate";

    void OnClick()
    {
        isChecked = !isChecked;
        if (eventReceiver != null)
        {
            eventReceiver.SendMessage(functionName, isChecked, SendMessageOptions.DontRequireReceiver);
        }
    }

    public override string ToString()
    {
        return GetType().Name + " checked=" + isChecked;
    }
}

// The project's check box.
public class UICheckBox_Ex : UICheckbox
{
}

// The project's button with a marker sprite (a "new" badge) that the code shows or hides.
public class UIButtonOutScript : MonoBehaviour
{
    public GameObject sprite;
}

public class UIInput : MonoBehaviour
{
    public UILabel label;
    public string text = string.Empty;
    public int maxChars;

    public override string ToString()
    {
        return "UIInput \"" + text + "\"";
    }
}
