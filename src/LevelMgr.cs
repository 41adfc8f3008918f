/*
 * Manages one level scene under a root object named "Scene" with layer children "Near", "Middle"
 * and "Far", all found by name through GameObject.Find. Load instantiates a level prefab under
 * that name, and UpdateScene places the Middle and Far layers for parallax from the Camera2D
 * position. UpdateScene also records each layer's position and the Near move range in static
 * fields. Reloading the same level while the root still exists skips instantiation, and
 * UpdateScenePost restores those recorded values instead. Save switches renderer and animation
 * modes on the layers and returns the root, and Create builds an empty root with Near and Middle.
 */
using System;
using UnityEngine;
using EasyMotion2D;

public class LevelMgr
{
    private const string Scene = "Scene";
    private const string Near = "Near";
    private const string Middle = "Middle";
    private const string Far = "Far";
    /// <summary>
    /// Load compares against this to reuse the scene, and Close and CloseMap reset it to null.
    /// </summary>
    public static string LevelName;
    /// <summary>
    /// Refreshed from the Near layer's components by both UpdateScene and UpdateScenePost.
    /// </summary>
    public static MoveRange gMoveRange;
    public static NearRange gNearRange;

    public LevelMgr()
    {
    }

    /// <summary>
    /// The root position is saved by Load and the layer positions by UpdateScene. UpdateScenePost
    /// writes them back.
    /// </summary>
    private static Vector3 m_SceneVet = Vector3.zero;

    private static Vector3 m_NearVet = Vector3.zero;

    private static Vector3 m_MiddleVet = Vector3.zero;

    private static Vector3 m_FarVet = Vector3.zero;

    /// <summary>
    /// m_left and m_right copy the MoveRange bounds in UpdateScene and are written back to it on
    /// reuse.
    /// </summary>
    private static int m_left = 0;

    private static int m_right = 0;

    public static void Create()
    {
        // Closing first keeps a single object named Scene, since every lookup here finds the root
        // by that name.
        Close();
        GameObject obj = new GameObject(Scene);
        obj.AddComponent("DepthModify");

        GameObject near = new GameObject(Near);
        near.AddComponent("MoveRange");
        near.AddComponent("NearRange");
        near.transform.parent = obj.transform;

        GameObject middle = new GameObject(Middle);
        // Scroll factors of 0.8 horizontally and 0.1 vertically make UpdateScene move this layer
        // slower than the camera.
        var s = middle.AddComponent("Scroll") as Scroll;
        s.m_ScrollSpeedX = 0.8f;
		s.m_ScrollSpeedY = 0.1f;
        middle.transform.parent = obj.transform;
    }

    public static void Close()
    {
        var go = GameObject.Find(Scene);
        if (go != null)
        {
            // DestroyImmediate removes the root at once, so a Find later in the same frame no
            // longer returns it. GC.Collect then runs a full collection.
            UnityEngine.Object.DestroyImmediate(go);
            System.GC.Collect();
        }
        LevelName = null;
    }

    //释放没用的的场景
    public static void CloseMap()
    {
        var go = GameObject.Find(Scene);
        if (go != null)
        {
            // Destroy is deferred to the end of the frame, so until then GameObject.Find can still
            // return this root.
            UnityEngine.Object.Destroy(go);
        }
        LevelName = null;
    }

    /// <summary>
    /// Only direct children of the named object are changed, not deeper descendants.
    /// </summary>
    private static void SetUpdateMode(string str, SpriteRendererUpdateMode mode)
    {
        GameObject go = GameObject.Find(str);
        if (go != null)
        {
            Transform trans = go.transform;
            for (int i = 0; i < trans.GetChildCount(); ++i)
            {
                Transform transNear = trans.GetChild(i);
                GameObject goNear = transNear.gameObject;
                EasyMotion2D.SpriteRenderer sr = goNear.GetComponent<EasyMotion2D.SpriteRenderer>();
                if (sr != null)
                    sr.updateMode = mode;
            }
        }
    }

    /// <summary>
    /// Destroy is deferred, so the child count and indices stay stable while this loop destroys
    /// animated children.
    /// </summary>
    private static void RemoveAnimation(string node)
    {
        GameObject go = GameObject.Find(node);
        if (go != null)
        {
            Transform trans = go.transform;
            for (int i = 0; i < trans.GetChildCount(); ++i)
            {
                Transform transNear = trans.GetChild(i);
                GameObject goNear = transNear.gameObject;
                SpriteAnimation sa = goNear.GetComponent<SpriteAnimation>();
                if (sa != null)
                    UnityEngine.Object.Destroy(goNear);
            }
        }
    }

    /// <summary>
    /// Each direct child with a SpriteAnimation is set to play by itself, animate only when
    /// visible, apply its result after update, and run in FixedUpdate.
    /// </summary>
    public static void SetAnimateMode(string str)
    {
        GameObject go = GameObject.Find(str);
        if (go != null)
        {
            Transform trans = go.transform;
            for (int i = 0; i < trans.GetChildCount(); ++i)
            {
                Transform transNear = trans.GetChild(i);
                GameObject goNear = transNear.gameObject;
                SpriteAnimation sa = goNear.GetComponent<SpriteAnimation>();
                if (sa != null)
                {
                    sa.animateOnlyIfVisible = true;
                    sa.autoApplyAfterUpdate = true;
                    sa.playAutomatically = true;
                    sa.updateMode = SpriteRendererUpdateMode.FixedUpdate;
                }
            }
        }
    }

    /// <summary>
    /// Returns false only when no prefab is given and Resources.Load finds none under strLevel. By
    /// then the previous scene has already been closed.
    /// </summary>
    public static bool Load(string strLevel, GameObject prefab = null)
    {
        GameObject scene = GameObject.Find(Scene);
        // For the same level with its root still present, saved positions and range are restored
        // and UpdateScene is skipped.
        if (LevelName == strLevel && scene != null)
        {
            UpdateScenePost();
            return true;
        }

        Close();

        if (prefab == null)
            prefab = Resources.Load(strLevel) as GameObject;

        if (prefab == null)
        {
            return false;
        }

        GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
        // The clone gets a "(Clone)" suffix, so renaming it is what lets the lookups here find it.
        obj.name = Scene;
        m_SceneVet = obj.transform.position;

        // Outside the editor, DepthModify is removed and Near's child renderers switch to Update.
        // On single-core devices the animated children of Middle and Near are destroyed.
        if (!Application.isEditor)
        {
            DepthModify depth = obj.GetComponent<DepthModify>();
            if (depth != null)
            {
                UnityEngine.Object.Destroy(depth);
            }

            SetUpdateMode(Near, SpriteRendererUpdateMode.Update);
            if (SystemInfo.processorCount == 1)
            {
                RemoveAnimation(Middle);
                RemoveAnimation(Near);
            }
        }

        LevelName = strLevel;

        // Runs after LevelName is set, recording the first layer positions and move range for
        // later reuse.
        UpdateScene();
        return true;
    }

    /// <summary>
    /// Any layer that cannot be found is skipped, and its saved value is left unused.
    /// </summary>
    private static void UpdateScenePost()
    {
        GameObject objScene = GameObject.Find(Scene);
        if (objScene != null)
        {
            objScene.transform.position = m_SceneVet;
        }
        GameObject objNear = GameObject.Find(Near);
        if (objNear != null)
        {
            objNear.transform.position = m_NearVet;
            gMoveRange = objNear.GetComponent<MoveRange>();
            if (gMoveRange != null)
            {
                gMoveRange.left = m_left;
                gMoveRange.right = m_right;
            }
            gNearRange = objNear.GetComponent<NearRange>();
        }

        GameObject objMid = GameObject.Find(Middle);
        if (objMid != null)
        {
            objMid.transform.position = m_MiddleVet;
        }
        GameObject objFar = GameObject.Find(Far);
        if (objFar != null)
        {
            objFar.transform.position = m_FarVet;
        }
    }

    public static void UpdateScene()
    {
        // Without an object named Camera2D nothing is moved or recorded.
        GameObject objMain = GameObject.Find("Camera2D");
        if (objMain != null)
        {
            Camera2D main = objMain.GetComponent<Camera2D>();
            Vector3 camPos = main.transform.position;

            GameObject objNear = GameObject.Find(Near);
            if (objNear != null)
            {
                m_NearVet = objNear.transform.position;
                gMoveRange = objNear.GetComponent<MoveRange>();
                if (gMoveRange != null)
                {
                    m_left = gMoveRange.left;
                    m_right = gMoveRange.right;
                }
                gNearRange = objNear.GetComponent<NearRange>();
            }
            GameObject objMid = GameObject.Find(Middle);
            if (objMid != null)
            {
                Scroll scroll = objMid.GetComponent<Scroll>();
                // With the camera at (100, 50) and a 40 by 30 screen, x = (100-20)*0.8 = 64 and y
                // = (50-15)*0.1 = 3.5. y is clamped to 0..20.
                objMid.transform.position = new Vector3((camPos.x - main.screenWidth * 0.5f) * scroll.m_ScrollSpeedX, Mathf.Clamp((camPos.y - main.screenHeight * 0.5f) * scroll.m_ScrollSpeedY, 0f, 20f), 0);
                m_MiddleVet = objMid.transform.position;
            }
            GameObject objFar = GameObject.Find(Far);
            if (objFar != null)
            {
                // Far tracks the camera's left edge one to one: camera x 100 with width 40 puts it
                // at x 80, with y and z fixed at 0.
                objFar.transform.position = new Vector3(camPos.x - main.screenWidth * 0.5f, 0, 0);
                m_FarVet = objFar.transform.position;
            }
        }
    }

    /// <summary>
    /// Returns null when no root exists, and then no modes are changed.
    /// </summary>
    public static GameObject Save()
    {
        GameObject objScene = GameObject.Find(Scene);
        if (objScene != null)
        {
            // Far and Middle renderers get KeepAlpha and Near gets FixedUpdate. The animations in
            // Middle and Near are then set up through SetAnimateMode.
            SetUpdateMode(Far, SpriteRendererUpdateMode.KeepAlpha);
            SetUpdateMode(Middle, SpriteRendererUpdateMode.KeepAlpha);
            SetUpdateMode(Near, SpriteRendererUpdateMode.FixedUpdate);

            SetAnimateMode(Middle);
            SetAnimateMode(Near);
        }
        return objScene;
    }
}
