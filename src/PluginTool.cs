/*
 * Bridges to a Java helper object on Android through AndroidJavaObject. Init creates it, passes it
 * the alert title, button label and indexed info strings, and keeps it only if its own Init call
 * returns true. Most other public methods call straight into that object, so they need a
 * successful Init first. The CanUseCCopy answer read during Init picks between two sets of Java
 * copy methods used by GetDataFiles, CopyFile and EndCopyFile.
 */
using UnityEngine;

public class PluginTool : Singleton<PluginTool>
{
	public string errorTitle = string.Empty;

	public string okLabel = string.Empty;

	private AndroidJavaObject m_Obj_Activity;

	public string[] errorInfos;

	/// <summary>
	/// Set from CanUseCCopy on each successful Init, and false until then.
	/// </summary>
	private bool mUseCCopy;

	/// <summary>
	/// The Java object is built on the first call, and again on the call after a failed Init.
	/// errorTitle, okLabel and errorInfos must be assigned before then, because calls after a
	/// successful one never resend them.
	/// </summary>
	public bool Init()
	{
		return InitAndroidPlugin();
	}

	private bool InitAndroidPlugin()
	{
		if (m_Obj_Activity == null)
		{
			m_Obj_Activity = new AndroidJavaObject("com.lk.arthur.PluginTool");
			m_Obj_Activity.Set("alertTitle", errorTitle);
			m_Obj_Activity.Set("okBtnLabel", okLabel);
			if (errorInfos != null)
			{
				for (int i = 0; i < errorInfos.Length; i++)
				{
					// Each info string is sent with its array index, so errorInfos[1] goes as
					// index 1.
					m_Obj_Activity.Call("SetInfoString", i, errorInfos[i]);
				}
			}
			if (!m_Obj_Activity.Call<bool>("Init"))
			{
				m_Obj_Activity = null;
				return false;
			}
			mUseCCopy = m_Obj_Activity.Call<bool>("CanUseCCopy");
			Debug.Log("use C Copy: " + mUseCCopy);
		}
		return true;
	}

	public void HitHard()
	{
		// The Java call is made only when systemConfig exists and its Shake setting is on.
		if (Singleton<Client>.Instance.systemConfig != null && Singleton<Client>.Instance.systemConfig.Shake)
		{
			m_Obj_Activity.Call("HitHard");
		}
	}

	public bool HasDataFile(string path)
	{
		return m_Obj_Activity.Call<bool>("DataExist", new object[1] { path });
	}

	public bool HasFile(string path)
	{
		return m_Obj_Activity.Call<bool>("FileExist", new object[1] { path });
	}

	public int GetDataFiles(string path, string destPath)
	{
		// In C-copy mode only destPath is passed, and path is ignored.
		if (mUseCCopy)
		{
			return m_Obj_Activity.Call<int>("NewBeginCopyDataFile", new object[1] { destPath });
		}
		return m_Obj_Activity.Call<int>("BeginCopyDataFile", new object[2] { path, destPath });
	}

	public int CopyFile(string destPath)
	{
		if (mUseCCopy)
		{
			// In C-copy mode the call takes no argument, and destPath is ignored.
			return m_Obj_Activity.Call<int>("NCopyAFile");
		}
		return m_Obj_Activity.Call<int>("CopyAFile", new object[1] { destPath });
	}

	public void EndCopyFile()
	{
		// Only C-copy mode makes an end call. Otherwise this does nothing.
		if (mUseCCopy)
		{
			m_Obj_Activity.Call("NEndCopyFiles");
		}
	}

	public int CheckFont()
	{
		return m_Obj_Activity.Call<int>("GetFontResult");
	}

	private void DisableLockScreen()
	{
	}

	private void EnableLockScreen()
	{
	}

	private static int TraceMemory()
	{
		return 0;
	}

	public void LockScreen(bool bEnable)
	{
		if (bEnable)
		{
			EnableLockScreen();
		}
		else
		{
			DisableLockScreen();
		}
	}

	public void TraceMemoryInfo(string info)
	{
		if (info != null)
		{
			MonoBehaviour.print(info);
		}
		// GetTotalMemory(true) forces a collection before measuring. Integer division truncates to
		// whole megabytes, so 52,428,800 bytes prints 50M and 1,048,575 prints 0M.
		MonoBehaviour.print("gc use: " + System.GC.GetTotalMemory(true) / 1024 / 1024 + "M");
		TraceMemory();
	}

	public int GetMemory()
	{
		return TraceMemory();
	}

	public void Install(string file)
	{
		m_Obj_Activity.Call("InstallApk", file);
	}

	public string GetMacAddress()
	{
		return string.Empty;
	}

	public bool IsRunning(string apk)
	{
		return m_Obj_Activity.Call<bool>("IsRunning", new object[1] { apk });
	}

	public string GetDllMd5()
	{
		return m_Obj_Activity.Call<string>("GetAssemblyCSharpMD5");
	}
}
