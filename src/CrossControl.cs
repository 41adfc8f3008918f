/// <summary>
/// A cross of a PVE scene: a transfer point or an object that a bullet can end (CrossType 3). It
/// belongs to a scene order (wave) and leads to NextScene.
/// </summary>
public class CrossControl : ControlActionBase
{
    private int m_iSceneOrderId;
    private bool m_bChecked;
    private int m_iNextScene;

    public ModelCross Data;

    void Awake()
    {
        Start();

        Working = true;
    }

    public int SceneOrderId
    {
        get { return m_iSceneOrderId; }
        set { m_iSceneOrderId = value; }
    }

    public bool Checked
    {
        get { return m_bChecked; }
        set { m_bChecked = value; }
    }

    public int NextScene
    {
        get { return m_iNextScene; }
        set { m_iNextScene = value; }
    }

    /// <summary>
    /// The cross has done its part: it stops working and is hidden.
    /// </summary>
    public void EndOperate()
    {
        Working = false;
        Visible = false;
    }
}
