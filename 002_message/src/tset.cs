/*
 * On start, calls AddComponentIfNotExist for UIEffectProcesser on each of the two assigned effect
 * objects, eff and eff2; the other public fields and the clip-name arrays are not read here.
 */
using UnityEngine;
using UnityExtension;
using Spark;

public class tset : MonoBehaviour
{
    public UIPanel panel;
    public UIRoot root;
    public Camera cam;
    static string[] ClipRange = {
			"_ClipRange0",
			"_ClipRange1",
			"_ClipRange2",
			"_ClipRange4"
		};
    static string[] ClipArgs = {
			"_ClipArgs0",
			"_ClipArgs1",
			"_ClipArgs2",
			"_ClipArgs3"
		};
    public GameObject eff;
    public GameObject eff2;

    void Start()
    {
        UIEffectProcesser processer = eff.AddComponentIfNotExist<UIEffectProcesser>();
      processer =  eff2.AddComponentIfNotExist<UIEffectProcesser>();
    }
}
