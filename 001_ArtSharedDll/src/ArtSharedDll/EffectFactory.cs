/*
 * Builds and starts an effect controller from a timeline effect description. CreateEffect switches
 * on FxType, casts the description to the matching info class through
 * TypeCaster.TypeCastWithCheck, creates the controller, calls Play and returns it. Entity-based
 * effects take a GameObject from ResourceManagerHolder by resPath and copy fallbackParent's layer.
 * Scale effects are tracked one per transform in ScaleEffectController.ControllerDic. A null
 * description, a failed load or an unknown type gives null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    public class EffectFactory
    {
        // enable effect or not
        public static bool EnableEffect = true;

        public static EffectControllerBase CreateEffect(EffectInfoBase eff,
                                                        Transform fallbackParent,
                                                        Dictionary<string, Transform> bones,
                                                        bool avatarMirrored,
                                                        Transform moveTarget = null,
                                                        Renderer targetRenderer = null)
        {
            // A null description is logged and yields null rather than throwing, so callers must
            // check the result.
            if (eff == null)
            {
                LogWrapper.LogError("effect info is null, can't be created");
                return null;
            }

            switch (eff.FxType)
            {
                case EffectType.Entity:
                    {
                        EntityEffectInfo entityEff = TypeCaster.TypeCastWithCheck<EntityEffectInfo>(eff);

                        // A missing resource returns null without logging, unlike the null-info
                        // and unknown-type cases.
                        GameObject go = ResourceManagerHolder.Instance.GetGameObject(entityEff.resPath, false);
                        if (go == null)
                            return null;

						// Gives the effect the owner's layer. This dereferences fallbackParent, so
						// it must not be null for Entity and MovableEntity effects.
						go.SetLayer(fallbackParent.gameObject.layer);

                        EntityEffectController controller = new EntityEffectController(entityEff, go, fallbackParent, bones, avatarMirrored);

                        controller.Play();

                        return controller;
                    }
                case EffectType.MovableEntity:
                    {
                        MovableEntityFxInfo entityEff = TypeCaster.TypeCastWithCheck<MovableEntityFxInfo>(eff);

                        GameObject go = ResourceManagerHolder.Instance.GetGameObject(entityEff.resPath, false);
                        if (go == null)
                            return null;

						go.SetLayer(fallbackParent.gameObject.layer);

                        // Same as the Entity branch, but also passes moveTarget, which only this
                        // branch uses.
                        MovableEntityFxController controller = new MovableEntityFxController(entityEff, go, fallbackParent, bones, avatarMirrored, moveTarget);

                        controller.Play();

                        return controller;
                    }
                case EffectType.Shake:
                    {
                        ShakeEffectInfo shakeEff1 = TypeCaster.TypeCastWithCheck<ShakeEffectInfo>(eff);

                        ShakeEffectController controllerShake = new ShakeEffectController(shakeEff1);

                        controllerShake.Play();

                        return controllerShake;
                    }
                case EffectType.Scale:
                    {
                        ScaleEffectInfo scaleEffInfo = TypeCaster.TypeCastWithCheck<ScaleEffectInfo>(eff);
                        Dictionary<Transform, ScaleEffectController> controllerDic = ScaleEffectController.ControllerDic;
                        // The new controller is created and played first. Any controller already
                        // registered for the same transform is then marked Terminal, stopped and
                        // removed, so at most one scale controller per transform stays in the
                        // dictionary and Add never meets a duplicate key.
                        ScaleEffectController scaleController = new ScaleEffectController(scaleEffInfo, fallbackParent);
                        scaleController.Play();
                        if (controllerDic.ContainsKey(fallbackParent))
                        {
                            ScaleEffectController removeCtrl = controllerDic[fallbackParent];
                            removeCtrl.Terminal = true;
                            removeCtrl.Stop();
                            controllerDic.Remove(fallbackParent);
                        }
                        controllerDic.Add(fallbackParent, scaleController);
                        return scaleController;
                    }
                case EffectType.Sound:
                    {
                        SoundEffectInfo soundEffInfo = TypeCaster.TypeCastWithCheck<SoundEffectInfo>(eff);
                        SoundEffectController soundController = new SoundEffectController(soundEffInfo);
                        soundController.Play();
                        return soundController;
                    }
                case EffectType.MaterialFx:
                    {
                        MaterialEffectInfo fxInfo = TypeCaster.TypeCastWithCheck<MaterialEffectInfo>(eff);

                        // targetRenderer is only used here; the other branches ignore it.
                        MaterialEffectController controller = new MaterialEffectController(fxInfo, targetRenderer);

                        controller.Play();

                        return controller;
                    }

                // Unknown types are logged and fall through to the null return.
                default:
                    LogWrapper.LogError("unknown effect type: " + eff.FxType);
                    break;
            }

            return null;
        }
    }
}
