/*
 * Keeps the per-scene set of UIPaneLoader children in line with an XML config loaded from
 * Resources. RegistViewUI indexes the existing child loaders by tag, then reads the SceneTag node
 * whose name matches this component's sceneTag. For each entry it creates a child loader, or it
 * overwrites an existing loader's url, cache flags and cache count. CreatUILoaderXml goes the
 * other way and writes the current child loaders into that XML file. GetXmlDicInfos reads the
 * scene's entries without touching any loader.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
/// <summary>
/// One UILoader element's Url, CacheUI and CloseCache values.
/// </summary>
public class UILoaderInfo
{
    public string url;
    public bool cache;
    public bool closeCache;
}
public class UILoaderRegistHandler : MonoBehaviour
{
    /// <summary>
    /// Enum names are matched, through ToString, against the SceneTag attribute text in the XML.
    /// </summary>
    public enum SceneTag
    {
        Entry,
        Lobby,
        Match,
        Global,
    }

    public SceneTag sceneTag;

    /// <summary>
    /// One loader per view tag, filled from children and from the XML.
    /// </summary>
    private Dictionary<GameViewTag, UIPaneLoader> loaderDic = new Dictionary<GameViewTag, UIPaneLoader>();

    /// <summary>
    /// Resources path with no extension; writers append ".xml" and prefix Application.dataPath plus
    /// prePath to reach the same file on disk.
    /// </summary>
    private string xmlPath = "UI/UILoaderXml";

    private string prePath = "/Resources/";

    [SerializeField, HideInInspector]
    public int cacheUINum;

    public void RegistViewUI()
    {
        InitLoaderDic();
        // Passes true because InitLoaderDic has just run, so the index is not built twice.
        CreatUILoader(true);
    }

    private void InitLoaderDic()
    {
        loaderDic.Clear();
        UIPaneLoader[] loaders = GetComponentsInChildren<UIPaneLoader>();
        for (int i = 0, len = loaders.Length; i < len; ++i)
        {
            UIPaneLoader loader = loaders[i];
            // If two children share a tag, the one GetComponentsInChildren returns first is kept
            // and the rest are ignored.
            if (loaderDic.ContainsKey(loader.gameViewTag))
            {
                continue;
            }
            loaderDic.Add(loader.gameViewTag, loader);
        }
    }

    public UIPaneLoader GetViewUI(GameViewTag viewTag)
    {
        if (loaderDic.TryGetValue(viewTag, out UIPaneLoader pane))
        {
            return pane;
        }

        return null;
    }

    public void CreatUILoader(bool useHasDic = false)
    {
        if (!useHasDic)
        {
            InitLoaderDic();
        }

        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, no external DTDs or entities are fetched while parsing.
        xmlDoc.XmlResolver = null;
        TextAsset mXmldata = Resources.Load(xmlPath) as TextAsset;
        if (null != mXmldata)
        {
            xmlDoc.LoadXml(mXmldata.text);
            // Selects every SceneTag element under the UIConfig root; more than one may match this
            // scene.
            XmlNodeList xNList = xmlDoc.SelectNodes("UIConfig/SceneTag");
            int count = xNList.Count;
            XmlNode xeSceneNode;
            bool hasTag = false;
            // Counted in a first pass because every loader in the scene gets the same total.
            // Example: CacheUI True, True, False with cacheUINum 1 gives 2, so tempCacheNum =
            // max(2, 1) = 2.
            int realCacheUINum = 0;
            for (int i = 0; i < count; ++i)
            {
                xeSceneNode = xNList[i];
                // Every SceneTag element needs a SceneTag attribute, or this indexer yields null
                // and the next line throws.
                XmlNode sceneNode = xeSceneNode.Attributes["SceneTag"];
                if (sceneNode.Value == sceneTag.ToString())
                {
                    XmlNodeList nxLoaders = xeSceneNode.ChildNodes;
                    for (int j = 0, jCount = nxLoaders.Count; j < jCount; j++)
                    {
                        XmlNode xeLoader = nxLoaders[j];
                        // bool.Parse accepts "True" or "False" in any case and throws
                        // FormatException for anything else or for null.
                        if (bool.Parse(xeLoader.Attributes["CacheUI"].Value))
                        {
                            realCacheUINum++;
                        }
                    }
                }
            }

            for (int i = 0; i < count; ++i)
            {
                xeSceneNode = xNList[i];
                XmlNode sceneNode = xeSceneNode.Attributes["SceneTag"];
                if (sceneNode.Value == sceneTag.ToString())
                {
                    hasTag = true;

                    XmlNodeList nxLoaders = xeSceneNode.ChildNodes;
                    for (int j = 0, jCount = nxLoaders.Count; j < jCount; j++)
                    {
                        XmlNode xeLoader = nxLoaders[j];
                        // Enum.Parse throws ArgumentException for a ViewTag name that GameViewTag
                        // does not define.
                        GameViewTag viewTag = (GameViewTag)(int)System.Enum.Parse(typeof(GameViewTag), xeLoader.Attributes["ViewTag"].Value);
                        // A tag listed twice in the scene creates a loader the first time; the
                        // second entry then finds it here and overwrites it, so the last entry
                        // wins.
                        if (!loaderDic.TryGetValue(viewTag, out UIPaneLoader loader))
                        {
                            CreatUILoader(viewTag,
                                xeLoader.Attributes["Url"].Value,
                                bool.Parse(xeLoader.Attributes["CacheUI"].Value),
                                bool.Parse(xeLoader.Attributes["CloseCache"].Value),
                                realCacheUINum);
                        }
                        else
                        {
                            ResetUILoaderFromXml(loader, viewTag, xeLoader.Attributes["Url"].Value,
                                bool.Parse(xeLoader.Attributes["CacheUI"].Value),
                                bool.Parse(xeLoader.Attributes["CloseCache"].Value),
                                realCacheUINum);
                        }
                    }
                }
            }

            // No matching scene node means no loader is created or updated; only the error is
            // logged.
            if (!hasTag)
            {
                LogWrapper.LogError("该场景无UI配置");
            }
        }
        else
        {
            LogWrapper.LogError("无UI配置文件！");
        }
    }

    /// <summary>
    /// The XML values replace whatever was set on the loader in the inspector.
    /// </summary>
    private void ResetUILoaderFromXml(UIPaneLoader loader, GameViewTag viewTag, string url, bool cacheUI, bool closeCache,int realCacheCount)
    {
        loader.gameViewTag = viewTag;
        loader._uiPanePath = url;
        loader.cacheStaticUI = cacheUI;
        loader.closeCache = closeCache;
        loader.tempCacheNum = Mathf.Max(realCacheCount, cacheUINum);
    }

    private void CreatUILoader(GameViewTag viewTag, string url, bool cacheUI, bool closeCache, int realCacheCount)
    {
        // New child GameObject named after the tag plus "WindowLoader"; it is indexed right away,
        // so later entries with the same tag reuse it.
        GameObject go = NGUITools.AddChild(this.gameObject);
        go.name = viewTag.ToString() + "WindowLoader";
        UIPaneLoader pane = go.AddComponent<UIPaneLoader>();
        pane.gameViewTag = viewTag;
        pane._uiPanePath = url;
        pane.cacheStaticUI = cacheUI;
        pane.closeCache = closeCache;
        pane.tempCacheNum = Mathf.Max(realCacheCount, cacheUINum);
        loaderDic.Add(pane.gameViewTag, pane);
    }

    /// <summary>
    /// Returns an empty dictionary when the file is missing. Dictionary.Add throws on a ViewTag
    /// repeated within the matching scene nodes.
    /// </summary>
    public Dictionary<GameViewTag, UILoaderInfo> GetXmlDicInfos()
    {
        Dictionary<GameViewTag, UILoaderInfo> xmlDic = new Dictionary<GameViewTag, UILoaderInfo>();
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        TextAsset mXmldata = Resources.Load(xmlPath) as TextAsset;
        if (null != mXmldata)
        {
            xmlDoc.LoadXml(mXmldata.text);
            XmlNodeList xNList = xmlDoc.SelectNodes("UIConfig/SceneTag");
            {
                int count = xNList.Count;
                XmlNode xeSceneNode;

                for (int i = 0; i < count; ++i)
                {
                    xeSceneNode = xNList[i];
                    XmlNode sceneNode = xeSceneNode.Attributes["SceneTag"];
                    if (sceneNode.Value == sceneTag.ToString())
                    {
                        XmlNodeList nxLoaders = xeSceneNode.ChildNodes;
                        {
                            int jCount = nxLoaders.Count;
                            XmlNode xeLoader;
                            UILoaderInfo loaderInfo;
                            for (int j = 0; j < jCount; j++)
                            {
                                xeLoader = nxLoaders[j];
                                GameViewTag viewTag = (GameViewTag)(int)System.Enum.Parse(typeof(GameViewTag), xeLoader.Attributes["ViewTag"].Value);
                                loaderInfo = new UILoaderInfo();
                                loaderInfo.url = xeLoader.Attributes["Url"].Value;
                                loaderInfo.cache = bool.Parse(xeLoader.Attributes["CacheUI"].Value);
                                loaderInfo.closeCache = bool.Parse(xeLoader.Attributes["CloseCache"].Value);
                                xmlDic.Add(viewTag, loaderInfo);

                            }
                        }
                    }
                }
            }
        }
        return xmlDic;
    }

    /// <summary>
    /// With no file, writes a new UIConfig root holding one scene node built from the child
    /// loaders. Otherwise it finds this scene's node, appends entries for child loaders it lacks,
    /// and updates the Url of entries it has. CacheUI and CloseCache of existing entries are left
    /// as they are. The document is then saved back to disk.
    /// </summary>
    public void CreatUILoaderXml()
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        TextAsset mXmldata = Resources.Load(xmlPath) as TextAsset;
        if (null == mXmldata)
        {
            XmlElement root = xmlDoc.CreateElement("UIConfig");
            xmlDoc.AppendChild(root);
            CreatsSceneTagElement(xmlDoc, root);
            xmlDoc.Save(Application.dataPath + prePath + xmlPath + ".xml");
            LogWrapper.LogInfo("UILoaderXml Creat Success!");
        }
        else
        {
            xmlDoc.LoadXml(mXmldata.text);
            XmlNodeList xNList = xmlDoc.SelectNodes("UIConfig/SceneTag");
            int count = xNList.Count;
            XmlNode xeSceneNode;
            XmlNode meSceneNode = null;
            for (int i = 0; i < count; ++i)
            {
                xeSceneNode = xNList[i];
                XmlNode sceneNode = xeSceneNode.Attributes["SceneTag"];
                if (sceneNode.Value == sceneTag.ToString())
                {
                    meSceneNode = xeSceneNode;
                    // Only the first node named for this scene is updated.
                    break;
                }
            }

            if (null != meSceneNode)
            {
                XmlNodeList xNodeLoaderList = meSceneNode.ChildNodes;
                UIPaneLoader[] loaders = GetComponentsInChildren<UIPaneLoader>();
                {
                    int cLoader = loaders.Length;
                    UIPaneLoader loader;
                    for (int j = 0; j < cLoader; ++j)
                    {
                        loader = loaders[j];
                        if (!IsAttHasInNoderList(xNodeLoaderList, loader.gameViewTag.ToString()))
                        {
                            CreatViewLoaderElement(xmlDoc, meSceneNode, loader.gameViewTag.ToString(), loader._uiPanePath, loader.cacheStaticUI, loader.closeCache);
                        }
                        else
                        {
                            int cNLoderLis = xNodeLoaderList.Count;
                            XmlNode node;
                            string key;
                            // Every entry with this tag gets the loader's Url, not just the first.
                            for (int k = 0; k < cNLoderLis; k++)
                            {
                                node = xNodeLoaderList[k];
                                key = node.Attributes["ViewTag"].Value;
                                if (key == loader.gameViewTag.ToString())
                                {
                                    if (node.Attributes["Url"].Value == loader._uiPanePath)
                                    {
                                        LogWrapper.LogInfo("存在的ViewTag " + loader.gameViewTag);
                                    }
                                    else
                                    {
                                        LogWrapper.LogInfo("更新ViewTag " + loader.gameViewTag);
                                        node.Attributes["Url"].Value = loader._uiPanePath;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            else
            {
                LogWrapper.LogInfo(xmlDoc.GetElementById("UIConfig")+ "不存在" + sceneTag);
                // Adds the missing scene node under the existing UIConfig root, filled from all
                // child loaders.
                CreatsSceneTagElement(xmlDoc,xmlDoc.SelectSingleNode("UIConfig"));
            }

            xmlDoc.Save(Application.dataPath + prePath + xmlPath + ".xml");
        }
    }

    /// <summary>
    /// Linear search on the ViewTag attribute; an entry without that attribute throws a
    /// NullReferenceException.
    /// </summary>
    private bool IsAttHasInNoderList(XmlNodeList xNList, string value)
    {
        {
            int cNLoderLis = xNList.Count;
            XmlNode node;
            for (int k = 0; k < cNLoderLis; k++)
            {
                node = xNList[k];
                if (node.Attributes["ViewTag"].Value == value)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Writes one UILoader child for each child loader, in GetComponentsInChildren order.
    /// </summary>
    private void CreatsSceneTagElement(XmlDocument xmlDoc,XmlNode xe)
    {
        UIPaneLoader[] loaders = GetComponentsInChildren<UIPaneLoader>();
        int cLoader = loaders.Length;
        UIPaneLoader loader;
        
        XmlElement eleSceneTag = xmlDoc.CreateElement("SceneTag");
        xe.AppendChild(eleSceneTag);
        eleSceneTag.SetAttribute("SceneTag", sceneTag.ToString());
        LogWrapper.LogInfo("..." + sceneTag);
        for (int i = 0; i < cLoader; ++i)
        {
            loader = loaders[i];
            CreatViewLoaderElement(xmlDoc, eleSceneTag, loader.gameViewTag.ToString(), loader._uiPanePath, loader.cacheStaticUI, loader.closeCache);
        }
    }

    private void CreatViewLoaderElement(XmlDocument xmlDoc, XmlNode node, string viewTagValue, string url, bool cacheUI, bool closeCache)
    {
        XmlElement eleSceneTag = xmlDoc.CreateElement("UILoader");
        node.AppendChild(eleSceneTag);
        LogWrapper.LogInfo("..创建loader " + viewTagValue + " 到场景配置sceneTag " + sceneTag);
        eleSceneTag.SetAttribute("ViewTag", viewTagValue);
        eleSceneTag.SetAttribute("Url", url);
        // bool.ToString writes "True" or "False", which the bool.Parse calls above read back.
        eleSceneTag.SetAttribute("CacheUI", cacheUI.ToString());
        eleSceneTag.SetAttribute("CloseCache", closeCache.ToString());
    }
}
