using UnityEngine;

/// <summary>
/// A pooled hit text of the battle scene (SceneControl.GetAttackEffect), shown at a point for a
/// moment: type 1 a miss, 2 a critical hit, 3 broken armour.
/// </summary>
public class AttackEffect : ControlActionBase
{
    //how long the text shows, in seconds
    private const float SHOW_TIME = 0.8f;

    private int m_iType;
    private float m_fBeginTime;

    void Awake()
    {
        Start();
    }

    void Update()
    {
        if (Working && (Time.time - m_fBeginTime >= SHOW_TIME))
        {
            Working = false;
            Visible = false;
        }
    }

    public int Type
    {
        get { return m_iType; }
    }

    public void PlayEffect(float x, float y, int type)
    {
        transform.position = new Vector3(x, y, transform.position.z);

        m_iType = type;
        m_fBeginTime = Time.time;

        Working = true;
        Visible = true;
    }
}
