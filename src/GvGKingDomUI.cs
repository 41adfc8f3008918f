/*
 * Root of the kingdom screen that swaps between the child panels in `m_UIs`. It listens for
 * king-power info from `Awake` until `OnDestroy`, and it also refreshes on every enable. A refresh
 * opens the discussion hall during the join step and the fight panel at any other step.
 * `OpenOneUI` hides every panel and then shows only the one that matches the state. The background
 * texture gets its own material at `Start`, and that material's references are cleared on destroy.
 */
using UnityEngine;
using net_protocol;

public class GvGKingDomUI : MonoBehaviour
{
    public GameObject[] m_UIs;

    public UITexture         m_backGround;

    void Awake()
    {
        // Paired with `OnDestroy` instead of `OnDisable`, so step updates are handled even while
        // the screen is disabled.
        Singleton<Client>.Instance.UpdateKingPowerInfo += new Client.OnUpdateKingPowerInfo(RefreshUI);

    }

    void Start()
    {
        BackGround();
    }

    void OnEnable()
    {
        RefreshUI();
    }

    private void RefreshUI()
    {
        KingPowerStep step = Client.GVGMgr.GetKingPowerStep();

        if (step == KingPowerStep.KPS_JOIN)
        {
            OpenOneUI(KingDomUIState.DiscussHallUI);
        }
        else
        {
            OpenOneUI(KingDomUIState.KingFightUI);
        }
    }

    void BackGround()
    {
        if (m_backGround != null)
        {
            Texture2D tex = m_backGround.AysnLoadTex("Textures/UITexture/Pvstride/shiniebeijing", ".png");
            // If loading returns null, the background is left unchanged.
            if (tex != null)
            {
                Shader shader = Shader.Find("Unlit/Transparent Colored");
                Material material = new Material(shader);
                m_backGround.material = material;
                m_backGround.material.mainTexture = tex;
                m_backGround.depth = 1;
                // Scales the texture widget to 960 by 640 units.
                m_backGround.transform.localScale = new Vector3(960, 640, 1);
            }
        }
    }

    void OnCloseKingDom()
    {
        // Only requests the GvG page data; this handler does not hide the screen.
        CClientSendMessage.SendGetOpenGvgPageData();
    }

    private void CloseAllUI()
    {
        foreach (var obj in m_UIs)
        {
            obj.SetActiveRecursively(false);
        }
    }

    private void OpenOneUI(KingDomUIState state)
    {
        // State value 1 maps to `m_UIs[0]`; a value of 0 or less gives a negative index, and the
        // panels stay as they are.
        int index = (int)state - 1;
        if (index >= 0)
        {
            // Every panel is hidden first, so exactly one stays visible afterwards.
            CloseAllUI();
            m_UIs[index].SetActiveRecursively(true);
        }
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.UpdateKingPowerInfo -= new Client.OnUpdateKingPowerInfo(RefreshUI);

        if (m_backGround != null && m_backGround.material != null)
        {
            // The texture is cleared before the material is released, so the material keeps no
            // reference to it.
            m_backGround.material.mainTexture = null;
            m_backGround.material = null;
            m_backGround = null;
        }
    }
}
