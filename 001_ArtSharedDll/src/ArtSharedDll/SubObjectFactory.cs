/*
 * Chooses and builds the controller for a runtime sub-object from its type and subtype. A null
 * info object is rejected with an error. An empty or null target list is rejected too, except for
 * missiles of subtype AttackFrontRectangle. Single and Multiple variants receive only the first
 * target, while AOE, Chain and AttackFrontRectangle receive the whole list. Unknown subtypes log a
 * warning and unknown types log an error, and both return null.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ArtSharedDll
{
	public class SubObjectFactory
	{
        public static SubObjectCtrlBase CreateSubObject(RuntimeSubObjInfo so,
            AvatarAppearance srcAvatar, List<AvatarAppearance> targetAvatars, 
            Vector3 dstPos, Vector3 mainCharOriginPos)
        {
            if(null == so)
            {
                LogWrapper.LogError("subObject info is null, can't be created");
                return null;
            }

            if(null == targetAvatars || targetAvatars.Count == 0)
            {
                // Only an AttackFrontRectangle missile may be created without targets; every other
                // type or subtype stops here.
                if (so.subObjInfo.SOType != SubObjectType.Missile
                    || TypeCaster.TypeCastWithCheck<MissileSubObjectInfo>(so.subObjInfo).subType
                        != MissileSubObjectInfo.MissileSubType.AttackFrontRectangle)
                {
                    LogWrapper.LogError("no target avatar, can't be created");
                    return null;
                }
            }

            switch(so.subObjInfo.SOType)
            {
                case SubObjectType.Missile:
                {
                    var misSO = TypeCaster.TypeCastWithCheck<MissileSubObjectInfo>(so.subObjInfo);
                    switch(misSO.subType)
                    {
                        case MissileSubObjectInfo.MissileSubType.Single:
                        // Multiple is handled like Single and passes only targetAvatars[0] to the
                        // controller.
                        case MissileSubObjectInfo.MissileSubType.Multiple:
                            {
                                return new MissileSubObjectCtrl(so, srcAvatar,
                                    new AvatarAppearance[1]{ targetAvatars[0] },
                                    dstPos, mainCharOriginPos);
                            }
                        // The only subtype that gets past the target check with an empty or null
                        // list, so TrackSubObjectCtrl may receive one.
                        case MissileSubObjectInfo.MissileSubType.AttackFrontRectangle:
                            {
                                return new TrackSubObjectCtrl(so, srcAvatar, targetAvatars);
                            }
                        case MissileSubObjectInfo.MissileSubType.Chain:
                            {
                                return new ChainSubObjectCtrl(so, srcAvatar, targetAvatars, dstPos);
                            }
                        case MissileSubObjectInfo.MissileSubType.AOE:
                            {
                                return new MissileSubObjectCtrl(so, srcAvatar,
                                    targetAvatars, dstPos, mainCharOriginPos);
                            }
                        default:
                            LogWrapper.LogWarning("unknown missile subtype " + misSO.subType);
                            return null;
                    }
                }
                case SubObjectType.Arise:
                    {
                        var ariseSO = TypeCaster.TypeCastWithCheck<AriseSubObjectInfo>(so.subObjInfo);
                        switch(ariseSO.subType)
                        {
                            case AriseSubObjectInfo.AriseSubType.Single:
                            case AriseSubObjectInfo.AriseSubType.Multiple:
                                {
                                    return new AriseSubObjectCtrl(so, srcAvatar, 
                                        new AvatarAppearance[1]{targetAvatars[0]}, dstPos, mainCharOriginPos);
                                }
                            case AriseSubObjectInfo.AriseSubType.AOE:
                                {
                                    // AOE copies the whole target list into an array.
                                    return new AriseSubObjectCtrl(so, srcAvatar,
                                        targetAvatars.ToArray(), dstPos, mainCharOriginPos);
                                }
                            default:
                                LogWrapper.LogWarning("unknown arise subtype " + ariseSO.subType);
                                return null;
                        }
                    }
            }
            // Every branch of the two inner switches returns, so only a type other than Missile or
            // Arise reaches this line.
            LogWrapper.LogError("unknown sub object type: " + so.subObjInfo.SOType);
            return null;
        }
	}
}
