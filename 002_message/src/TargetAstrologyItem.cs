/*
 * Renders one target star card, lighting its color effect once the target is active;
 * SetActiveFalse hides the background and the next SetData shows it again.
 */
using Spark;
using UnityEngine;

public class TargetAstrologyItem : MonoBehaviour 
{
  public UISprite backSprite;
  public UISprite iconSprite;
  public ColorEffect effect;

  TargetAstrology mTarget;
  public TargetAstrology Target
  {
    get { return mTarget; }
  }

  public void SetData(TargetAstrology target)
  {
    mTarget = target;

    NGUITools.SetActive(backSprite.gameObject,true);
    backSprite.spriteName = CardUtil.GetAstrologyBackground(target.mBackColor);
    iconSprite.spriteName = target.mPic;

    effect.SetEffectActive(target.mBackColor, target.mHasActivity);
  }

  public void SetActiveFalse()
  {
    NGUITools.SetActive(backSprite.gameObject, false);
  }

  public void Dispose()
  {
  }
}
