/*
 * Caches loaded assets by path in two stores: non-GameObject assets in one dictionary, and
 * GameObjects as lists of inactive copies kept under a root object that survives scene loads. Add
 * registers an asset, reparents GameObjects under that root, trims the list under LessMemory and
 * clones copies until the reserve count is met. GetGameObject hands out a spare copy, or clones
 * the list's first entry when only that one is left. On a miss it loads through the loader, adds a
 * copy and calls itself again. GetResource serves stored non-GameObject assets and loads them on a
 * miss, while the Remove and Clear methods destroy or drop entries.
 */
namespace ArtSharedDll
{
    using System.Collections.Generic;
    using UnityEngine;

    public class SkillSystemResourcePool
    {
        /// <summary>
        /// 资源池所在容器物体的Transform
        /// </summary>
        private Transform rootTf;

        /// <summary>
        /// 资源加载器
        /// </summary>
        private SkillSystemResourceLoader mResLoader;

        /// <summary>
        /// 资源回收策略
        /// </summary>
        /// <remarks>当池子中的资源（主要是GameObject）数量超过指定量时，策略将起作用。只要泄漏了就马上销毁多余部分。</remarks>
        private EStratigy at;

        /// <summary>
        /// 资源池
        /// </summary>
        /// <remarks>key是资源路径（例如"Assets\Resources\world.insert\TrapInsert\3332.prefab"），值就是资源在Unity里的对象实体（例如UnityEngine.GameObject）。</remarks>
        private Dictionary<string, Object> mResourcePool = new Dictionary<string, Object>();

        /// <summary>
        /// 物体实例池，克隆多份物体时使用的父池
        /// </summary>
        /// <remarks>相比于mResourcePool，GameObject类型的资源有克隆多份使用的情况，需要记录。对于其他资源类型，大都不需要克隆多份使用。key是GameObject类型资源的路径，值是关联到key的所有克隆出来的GameObject。</remarks>
        private Dictionary<string, List<GameObject>> mInstancePool = new Dictionary<string, List<GameObject>>();

        /// <summary>
        /// 回收策略
        /// </summary>
        public enum EStratigy
        {
            Smooth = 0,  // 保持池的大小

            LessMemory = 1, // 让池的容量尽量小（除非reserve数量指明需要多少个资源）
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="resLoader">资源加载器</param>
        /// <param name="stg">资源回收策略</param>
        public SkillSystemResourcePool(SkillSystemResourceLoader resLoader, EStratigy stg = EStratigy.Smooth)
        {
            // Each pool creates its own root object, and every pooled copy is parented to it.
            // Because of DontDestroyOnLoad, the copies outlive scene changes until they are
            // destroyed explicitly.
            this.rootTf = new GameObject("SkillSystemResourcePool").transform;
            GameObject.DontDestroyOnLoad(this.rootTf.gameObject); ;

            mResLoader = resLoader;
            Stratigy = stg;
        }

        /// <summary>
        /// 设置回收策略
        /// </summary>
        public EStratigy Stratigy
        {
            // The getter is private, so outside code can only set the strategy. A change affects
            // only later Add calls and never trims lists that already exist.
            private get { return at; }
            set { at = value; }
        }

        /// <summary>
        /// 向池中添加资源
        /// </summary>
        /// <param name="path">资源相对于Assets/Resources/目录的相对路径</param>
        /// <param name="obj">资源</param>
        /// <param name="reserve">预留同类资源克隆份数</param>
        public void Add(string path, Object obj, int reserve = 1)
        {
            // A null asset or an empty path is logged and nothing is stored.
            if (obj == null)
            {
                LogWrapper.LogError("resource add to pool is null : " + path);
                return;
            }

            if (string.IsNullOrEmpty(path))
            {
                LogWrapper.LogError("path of resource add to pool is valid");
                return;
            }

            // Only GameObjects go into the instance lists; every other asset type takes the else
            // branch into mResourcePool.
            GameObject go = obj as GameObject;
            if (go != null)
            {
                // 特效预设先设置不显示,减轻批次的计算量
                go.SetActive(false);

                go.name = path; // 写死接口

                Transform parentTf = go.transform.parent;
                // Assigning transform.parent keeps the object's world scale, so an object under an
                // ancestor with zero world scale would carry a zero scale into rootTf. The loop
                // walks up while the world scale is zero and sets to one each ancestor whose own
                // scale is zero, so the reparent sees the real scale. Example: in the chain parent
                // → B (local 1) → A (local 0), only A is changed, and the walk stops at A's
                // parent, whose world scale is non-zero.
                if (parentTf != null && parentTf.lossyScale == Vector3.zero)
                {
                    //如果预设父物体缩放为0 则克隆的时候会导致克隆出来的预设在摄像机之外不显示 
                    List<Transform> localZeroScaleTransformList = new List<Transform>();
                    Transform tempTransParent = parentTf;
                    while (tempTransParent != null && tempTransParent.lossyScale == Vector3.zero)
                    {
                        if (tempTransParent.localScale == Vector3.zero)
                        {
                            localZeroScaleTransformList.Add(tempTransParent);
                            tempTransParent.localScale = Vector3.one;
                        }
                        tempTransParent = tempTransParent.parent;
                    }

                    go.transform.parent = rootTf;

                    // The ancestors get their zero scale back after go has left them, so the
                    // reparented object is no longer affected by it.
                    for (int i = 0; i < localZeroScaleTransformList.Count; ++i)
                    {
                        //修改为预设原有缩放
                        localZeroScaleTransformList[i].localScale = Vector3.zero;
                    }
                }
                else
                {
                    go.transform.parent = rootTf;
                }

                if (!mInstancePool.ContainsKey(path))
                {
                    mInstancePool.Add(path, new List<GameObject>());
                }
                List<GameObject> arrayList = mInstancePool[path];
                // Each Add appends, even when the path already has entries. Index 0 is the oldest
                // entry, and GetGameObject uses it as the clone source.
                arrayList.Add(go);

                // Trimming removes entries from the end, down to max(1, reserve), so the object
                // just added may be the first one destroyed. Example: the list holds 2, then Add
                // with reserve 1 brings it to 3 and indices 2 and 1 are destroyed. After a trim
                // the count is at least reserve, so the cloning loop below does nothing.
                if (Stratigy == EStratigy.LessMemory)
                {
                    // 精简内存，只保留reserve份（至少一个）
                    int leastCount = Mathf.Max(1, reserve);
                    for (int i = arrayList.Count - 1; i >= leastCount; --i)
                    {
                        GameObject destroyObj = arrayList[i];
                        arrayList.RemoveAt(i);
                        GameObject.Destroy(destroyObj);
                    }
                }

                // 根据reserve参数自动克隆足够的份数
                for (int i = arrayList.Count; i < reserve; ++i)
                {
                    GameObject destroyObj = GameObject.Instantiate(go) as GameObject;
                    destroyObj.SetActive(false);
                    destroyObj.name = path;//写死接口
                    destroyObj.transform.parent = rootTf;
                    arrayList.Add(destroyObj);
                }
            }
            else
            {
                // For non-GameObject assets the first object stored under a path wins. Adding the
                // same object again does nothing, and a different object is logged and ignored.
                if (!mResourcePool.ContainsKey(path))
                {
                    mResourcePool.Add(path, obj);
                }
                else if (mResourcePool[path] != obj)
                {
                    LogWrapper.LogError("a different obj is in the pool, but they have the same key : " + path);
                }
            }
        }

        /// <summary>
        /// 清除池中所有资源
        /// </summary>
        /// <param name="destroyer">用来销毁每个资源元素的委托实例</param>
        public void Clear(System.Action<Object> destroyer = null)
        {
            // Only the GameObjects in the instance lists are passed to the destroyer, which
            // defaults to GameObject.Destroy. Assets in mResourcePool are only dropped from the
            // dictionary.
            var des = destroyer ?? GameObject.Destroy;
            foreach (List<GameObject> list in mInstancePool.Values)
            {
                for (int i = 0; i < list.Count; ++i)
                {
                    des(list[i]);
                }
                list.Clear();
            }
            mInstancePool.Clear();

            mResourcePool.Clear();
        }

        public bool Contains(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                LogWrapper.LogError("path of resource to pool is valid");
                return false;
            }

            // If the path is in the instance pool, the answer depends only on that list not being
            // empty, and mResourcePool is not checked.
            bool cain = mInstancePool.ContainsKey(path);
            if (cain)
            {
                return mInstancePool[path].Count > 0;
            }

            cain = mResourcePool.ContainsKey(path);
            return cain;
        }

        /// <summary>
        /// 从池中某路径下取出资源的克隆，若不存在则从资源加载器中加载（加载的过程是阻塞的，具体取决于加载器的实现方式）
        /// </summary>
        /// <param name="path">从池中取出资源的路径</param>
        /// <param name="activated">取出的资源是否立刻激活</param>
        /// <returns>如果找到则返回资源克隆对象，否则返回null</returns>
        public GameObject GetGameObject(string path, bool activated = true)
        {
            if (string.IsNullOrEmpty(path))
            {
                LogWrapper.LogError("can't get resource at empty path");
                return null;
            }

            GameObject go = null;
            if (mInstancePool.ContainsKey(path))
            {
                List<GameObject> arrayList = mInstancePool[path];
                // With two or more entries the last pooled object itself is handed out and leaves
                // the list. With exactly one, that entry stays as the clone source and a fresh
                // Instantiate copy is returned. With an empty list go stays null and the code
                // falls through to the loader.
                if (arrayList.Count > 1)
                {
                    go = arrayList[arrayList.Count - 1];
                    arrayList.RemoveAt(arrayList.Count - 1);
                }
                else if (arrayList.Count == 1)
                {
                    //拷贝的模型[角标0]作为预设克隆源，源文件需要在池池子里面保留
                    go = GameObject.Instantiate(arrayList[0]) as GameObject;
                }
            }

            if (go != null)
            {
                go.SetActive(activated);
                // The object is detached from rootTf and the pool no longer tracks it. Putting it
                // back goes through Add.
                go.transform.parent = null;
            }
            else
            {
                if (mResLoader != null)
                {
                    // An asset that loads but is not a GameObject fails this cast and is reported
                    // as not found.
                    go = mResLoader.LoadResource(path) as GameObject;
                    if (go == null)
                        LogWrapper.LogError("can't find resource at path : " + path);
                    else
                    {
                        //克隆池中应预留一份原始资源
                        Add(path, GameObject.Instantiate(go), 1);

                        return GetGameObject(path, activated);
                    }
                }
                else
                {
                    LogWrapper.LogError("resouces loader is not available");
                }
            }
            return go;
        }

        /// <summary>
        /// 从池中某路径下取出资源，若不存在则从资源加载器中加载（加载的过程是阻塞的，具体取决于加载器的实现方式）
        /// </summary>
        /// <param name="path">从池中取出资源的路径</param>
        public Object GetResource(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                LogWrapper.LogError("can't get resource at empty path");
                return null;
            }

            // 如果不是GameObject类资源，此方法将得到的是资源本身（例如Texture、AudioClip 等）
            if (mResourcePool.ContainsKey(path))
            {
                return mResourcePool[path];
            }
            else
            {
                if (mResLoader != null)
                {
                    Object prefab = mResLoader.LoadResource(path);
                    if (prefab == null)
                        LogWrapper.LogError("can't find resource at path : " + path);
                    else
                    {
                        // Add only stores non-GameObject assets here. A copy of a GameObject loaded
                        // this way goes to mInstancePool, so the next GetResource call for it loads it
                        // again.
                        Add(path, prefab is GameObject ? Object.Instantiate(prefab) : prefab);
                        // The caller receives the loaded asset itself, not the copy that was added
                        // to the pool.
                        return prefab;
                    }
                }
                else
                {
                    LogWrapper.LogError("resouces loader is not available");
                }
            }
            return null;
        }

        /// <summary>
        /// 清除池中gameobject
        /// </summary>
        public void ClearClonedGameObject()
        {
            foreach (List<GameObject> list in mInstancePool.Values)
            {
                // Each list is cut to half its size, rounded down, but never below one entry.
                // Example: 5 entries keep 2 (indices 4, 3 and 2 are destroyed), and 1 entry keeps
                // 1. An empty list is left as it is.
                int cleanUpNum = list.Count / 2;
                if (cleanUpNum < 1) cleanUpNum = 1;
                for (int i = list.Count - 1; i >= cleanUpNum; --i)
                {
                    GameObject.Destroy(list[i]);
                    list.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 删除池中克隆的特效
        /// </summary>
        /// <param name="path">删除克隆特效路径</param>
        /// <param name="isClear">是否清空池中的资源</param>
        /// <param name="isRemainOne">是否保留一个克隆</param>
        /// <param name="removeCount">删除数量</param>
        /// <returns>删除操作是否成功</returns>
        public bool RemoveGameObject(string path, bool isClear = false, bool isRemainOne = false, int removeCount = 1)
        {
            if (string.IsNullOrEmpty(path))
            {
                LogWrapper.LogError("can't get resource at empty path");
                return false;
            }

            if (mInstancePool.ContainsKey(path))
            {
                List<GameObject> arrayList = mInstancePool[path];
                // Clearing destroys every entry, including the clone source at index 0, and
                // removes the key, so the next GetGameObject for this path loads through the
                // loader again.
                if (isClear)
                {
                    for (int i = 0; i < arrayList.Count; ++i)
                    {
                        GameObject clonedGo = arrayList[i];
                        GameObject.Destroy(clonedGo);
                    }
                    arrayList.Clear();
                    mInstancePool.Remove(path);
                }
                else
                {
                    // The list keeps count minus removeCount entries, isRemainOne forces it to
                    // keep 1, and it never keeps fewer than 1. Example: 4 entries with removeCount
                    // 2 keep 2, and removeCount 10 keeps 1. Entries are destroyed from the end.
                    int leastCount = arrayList.Count - removeCount;
                    if (isRemainOne) leastCount = 1;
                    if (leastCount < 1) leastCount = 1;
                    for (int i = arrayList.Count - 1; i >= leastCount; --i)
                    {
                        GameObject clonedGo = arrayList[i];
                        GameObject.Destroy(clonedGo);
                        arrayList.RemoveAt(i);
                    }
                }
            }
            else
            {
                LogWrapper.LogError("can't get resource at this path:" + path);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 从池中删除某路径下的资源
        /// </summary>
        /// <param name="path">删除池中资源的路径</param>
        /// <returns>删除是否成功</returns>
        public bool RemoveResource(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                LogWrapper.LogError("can't get resource at empty path");
                return false;
            }

            // The asset is only dropped from the dictionary and is not destroyed. GameObject paths
            // are not stored here, so they return false.
            if (mResourcePool.ContainsKey(path))
            {
                Object obj = mResourcePool[path];
                mResourcePool.Remove(path);
                return true;
            }
            else
            {
                LogWrapper.LogError("can't get resource at this path:" + path);
                return false;
            }
        }
    }
}
