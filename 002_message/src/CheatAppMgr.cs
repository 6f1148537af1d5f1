using UnityEngine;
using System.Xml;
using System.Xml.XPath;

public class CheatAppMgr {

	public bool onlyCheckRunning = false;
	private string[] appPackages;
	private string[] appNames;
	private bool isInit = false;
	private string xmlPath = "Config/Learn";


	/// <summary>
	/// Determines whether [the specified status] [which is uninstalledApps running status XXXX format].
	/// </summary>
	/// <returns><c>true</c> if [the specified status] [which is uninstalledApps running status XXXX format]; otherwise, <c>false</c>.</returns>
	public bool CheckAppStatus(string status)
	{
		if(string.IsNullOrEmpty(status))
			return false;
		// The status is positional, so a length that differs from the XML app count is rejected
		// rather than matched partially.
		if(status.Length!=this.appPackages.Length)
		{
			Debug.LogWarning("length not equal. status.Length:" + status.Length + 
			                 " appPackages.Length:" + appPackages.Length);
			return false;
		}
		
		for (int i = 0; i < status.Length; i++)
		{
			// Each character matches appPackages by index. Any character greater than '0' marks
			// that app as found.
			if (status[i]>'0')
			{
				Debug.LogWarning("find cheat app:" + appNames[i] + " " + appPackages[i] + " status:" + status[i]);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Gets the app packages.
	/// </summary>
	/// <returns>The app packages.</returns>
	public string[] GetAppPackages()
	{
		if(!this.isInit)
		{
			this.InitAppData();
		}
		return this.appPackages;
	}

	/// <summary>
	/// Inits the app data.
	/// </summary>
	public void InitAppData()
	{
		if(this.isInit)
			return;
		// The flag is set before loading, so a missing or failing XML is never loaded again and
		// appPackages stays unset.
		this.isInit = true;
		this.LoadXml();
	}

	#region Inner methods

	/// <summary>
	/// Loads the XML.
	/// </summary>
	private void LoadXml()
	{
		XmlDocument doc = new XmlDocument();
		TextAsset text = ResourceManager.LoadResource(this.xmlPath) as TextAsset;
		if (null != text)
		{
			doc.LoadXml(text.text);
			XmlNode root = doc.SelectSingleNode("AppList");
			XmlNode attr = root.Attributes["onlyCheckRunning"];
			if(null!=attr)
				this.onlyCheckRunning = bool.Parse(attr.Value);
			
			XmlNodeList lst = doc.SelectNodes("AppList/App");
			int lstCount = lst.Count;
			this.appPackages = new string[lstCount];
			this.appNames = new string[lstCount];
			for (int i = 0; i < lstCount; i ++)
			{
				XmlNode childNode = lst[i];
				attr = childNode.Attributes["PackageName"];
				// An App node without PackageName leaves null slots but still counts toward the
				// length CheckAppStatus expects.
				if(null!=attr)
				{
					this.appPackages[i] = attr.Value;
					attr = childNode.Attributes["AppName"];
					if(null!=attr)
					{
						this.appNames[i] = attr.Value;
					}
				}
			}
		}
		else
		{
			LogWrapper.LogError("cant find cheat xml at:" + this.xmlPath + " in resources");
		}
		
	}
	#endregion


}
