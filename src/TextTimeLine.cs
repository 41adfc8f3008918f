/*
 * Plays timed subtitle text from the GemConfig file "Movie/timeline". Frame n is read from the
 * keys start_n, len_n and text_n. Play resets the clock to frame 0. Update advances the clock and
 * shows the frame's text while the time is inside its window, and a blank label before it. Once
 * the time passes the window's end, it moves to the next frame.
 */
using UnityEngine;

public class TextTimeLine : MonoBehaviour
{
    public UILabel ShowText;
    private float mPlayTime;
    private int mFrame;
    GemConfig mConfig;
    private bool mTimeLineEnd;
    private float mFrameBegin;
    private float mFrameEnd;
    private string mShow;
	// Use this for initialization
	void Start () 
    {
        mConfig = new GemConfig("Movie/timeline");
        // A failed Analyze is only logged; Play still runs.
        if (!mConfig.Analyze())
        {
            Debug.Log("timeline file error!");
        }
        Play();
	}
	
	// Update is called once per frame
	void Update () {
        if (!mTimeLineEnd)
        {
            mPlayTime += Time.deltaTime;
            if (mPlayTime >= mFrameBegin && mPlayTime <= mFrameEnd)
            {
                ShowText.text = mShow;
            }
            else
            {
                if (mPlayTime > mFrameEnd)
                {
                    mFrame++;
                    // With no next frame, the label is cleared. The time stays past mFrameEnd, so
                    // each later Update raises mFrame and looks again.
                    if (!GetFrameData())
                    {
                        ShowText.text = string.Empty;
                    }
                    
                }
                else
                {
                    ShowText.text = string.Empty;
                }
            }
        }
	}

    void Play()
    {
        mPlayTime = 0f;
        mFrame = 0;
        mTimeLineEnd = false;
        GetFrameData();
    }

    bool GetFrameData()
    {
        if (mConfig.HasName(MakeStringByFrame("start", mFrame)))
        {
            mFrameBegin = mConfig.GetFloat(MakeStringByFrame ("start",mFrame),0);
            // For example, start_0 = 2 and len_0 = 3 show text_0 from 2 s through 5 s.
            mFrameEnd = mFrameBegin + mConfig.GetFloat(MakeStringByFrame("len", mFrame), 0);
            mShow = mConfig.GetString(MakeStringByFrame("text", mFrame), string.Empty);
            return true;
        }
        else
        {
            return false;
        }
        
    }

    string MakeStringByFrame(string name, int frame)
    {
        // For example, ("text", 3) gives "text_3".
        return string.Format("{0}_{1:d}", name, frame);
    }
}
