/*
 * Estimates server time from a local clock. The first reply anchors server milliseconds to local
 * UTC ticks, and five round-trip samples, five seconds apart, yield a network delta added to every
 * reading. Update must run each frame for the follow-up requests to be sent. CClientInfo owns one
 * instance and forwards clear and Update to it.
 */
using System;
using UnityEngine;

public class FServerTime
{
	public FServerTime()
	{
		clear();
	}

	public void clear()
	{
		m_lLocalTimeAdjust = 0;
		m_lServerTicks = 0;
		m_lNetWorkDeltaTicks = 0;

		m_nGetServerTimeCountRemain = 5;
		m_DeltaArray.Clear();
		m_fTickTime = -1;
	}

	public void SetServerTimeMills(long time)
	{
		if (m_lServerTicks == 0)
		{
			m_lLocalTimeAdjust = DateTime.UtcNow.Ticks;
			// Only the first reply anchors the clock. Server milliseconds since 1970 become ticks
			// (10,000 per millisecond) plus the 1970 epoch's ticks.
			m_lServerTicks = time * TimeSpan.TicksPerMillisecond + time197011.Ticks;
		}
	}

	public long GetServerTimeTicks()
	{
		return DateTime.UtcNow.Ticks - m_lLocalTimeAdjust + m_lServerTicks + m_lNetWorkDeltaTicks;
	}

	public long GetServerTimeTicks1970()
	{
		return GetServerTimeTicks() - time197011.Ticks;
	}


	public DateTime GetServerTime()
	{
		return new DateTime(GetServerTimeTicks());
	}

	public DateTime GetServerTimeChina()
	{
        double n8Offset = 8;
        try
        {
            // Local UTC offset whole hours replace 8; minutes are dropped, and 8 is kept only if
            // the call throws.
            n8Offset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours;
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogError(ex.StackTrace);
        }

        return GetServerTime().AddHours(n8Offset);
	}

	public long NetWorkDeltaMills { get { return m_lNetWorkDeltaTicks / TimeSpan.TicksPerMillisecond; } }

	public void SendGetServerTime()
	{
		CClientSendMessage.SendGetServerTime(DateTime.UtcNow.Ticks);
	}

	public void HandleGetServerTimeResp(net_protocol.S2CGetServerTimeResp msg)
	{
		SetServerTimeMills(msg.server_time);
		// client_time echoes the ticks sent in SendGetServerTime, so half the round trip is taken
		// as the one-way delay.
		long lClientTimeDelta = (DateTime.UtcNow.Ticks - msg.client_time) / 2;
		m_DeltaArray.Add(lClientTimeDelta);
		m_nGetServerTimeCountRemain--;

		if (m_nGetServerTimeCountRemain <= 0)
		{
			m_DeltaArray.Sort();
			long lMidValue = (long)m_DeltaArray[m_DeltaArray.Count / 2];   //比中间值更小的数
			long lLittleDeltaSum = 0;
			int nLittleDeltaCount = 0;
			for (int i = 0; i < m_DeltaArray.Count; ++i)
			{
				long lCurValue = (long)m_DeltaArray[i];
				// Keeps samples below 2.5 times the median. With a median of 100, a sample of 240
				// counts and 260 is dropped.
				if (lCurValue - lMidValue < 1.5 * lMidValue)
				{
					lLittleDeltaSum += lCurValue;
					++nLittleDeltaCount;
				}
			}

			m_lNetWorkDeltaTicks = nLittleDeltaCount > 0 ? lLittleDeltaSum / nLittleDeltaCount : lMidValue;
			m_fTickTime = -1;
		}
		else
		{
			m_fTickTime = 5;  //5秒后再次校时
		}
	}

	public void Update()
	{
		// A negative m_fTickTime means no resend is pending, so after clear nothing is sent until
		// a first request's reply arrives.
		if (m_fTickTime >= 0)
		{
			m_fTickTime -= UnityEngine.Time.deltaTime;
			if (m_fTickTime <= 0)
			{
				SendGetServerTime();
			}
		}
	}

	private long m_lLocalTimeAdjust;
	private long m_lServerTicks;
	private long m_lNetWorkDeltaTicks;

	private System.Collections.ArrayList m_DeltaArray = new System.Collections.ArrayList(5);
	private int m_nGetServerTimeCountRemain;

	private float m_fTickTime;

	private static readonly DateTime time197011 = new DateTime(1970, 1, 1);
}

public class CClientInfo
{
    public static readonly long INVALID_SESSION = long.MaxValue;
    private long m_lSessionID = INVALID_SESSION;
    private FServerTime m_ServerTime = new FServerTime();

    public long SessionID
    {
        get { return m_lSessionID; }
        set { m_lSessionID = value; }
    }

	public FServerTime ServerTime
	{
		get { return m_ServerTime; }
	}

    public void clear()
    {
		m_ServerTime.clear();
    }

	public void Update()
	{
		m_ServerTime.Update();
	}
}
