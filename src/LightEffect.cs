/*
 * Spawns a one-shot light effect under a parent, loads frames treble_03 to treble_19 into its
 * BoultAnimation at 1.5 scale and 10 FPS, and passes the given time to PlayOneMoment with a
 * callback that destroys the effect and then calls the handler. Disabling any instance destroys
 * its object.
 */
using System.Collections.Generic;
using UnityEngine;

public class LightEffect : MonoBehaviour {
    void OnDisable() {
        Destroy(gameObject);
    }


    public delegate void OnPlayEffectEnd();
    public static void PlayEffect(GameObject parent, float time, OnPlayEffectEnd handle)
    {
        GameObject lightEffect = NGUITools.AddChild(parent, Resources.Load("Prefab/UI/Wing/LightEffext") as GameObject);
        lightEffect.transform.localPosition = Vector3.zero;
        List<string> mAssetList = new List<string>();
        // Indexes 3 to 19 with two-digit padding give 17 frame names; for example, 3 becomes
        // treble_03.
        for (int index = 3; index < 20; index++)
        {
            mAssetList.Add(string.Format("treble_{0:d2}", index));
        }
        BoultAnimation ba = lightEffect.GetComponent<BoultAnimation>();
        ba.ClearSpriteList();
        for (int index = 0; index < mAssetList.Count; index++)
        {
            ba.ScaleX = 1.5f;
            ba.ScaleY = 1.5f;
            ba.SetSpriteName(mAssetList[index]);
        }
        ba.mFPS = 10;

        ba.PlayOneMoment(time, -1, () =>
        {
            // The lambda removes the effect before it invokes handle, and a null handle throws at
            // that point.
            Destroy(lightEffect);

            handle();

        });

    }
}
