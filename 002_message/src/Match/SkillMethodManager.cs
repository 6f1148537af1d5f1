/*
 * Keeps the live SkillMethods in a linked list, ticks each one once per Update, and removes those
 * whose Update returns true. A Clear requested while the list is being walked is recorded and
 * carried out after the walk, so the list is never emptied under the iteration. Either way, every
 * remaining method is stopped before removal.
 */
using System.Collections.Generic;

namespace Match
{
    public class SkillMethodManager
    {
        public SkillMethodManager(MatchLogicManager parent)
        {
            mParent = parent;
        }

        public void Update()
        {
            mUpdating = true;
            var item = mMethods.First;
            while (item != null)
            {
                var tmp = item;
                var value = item.Value;
                // The next node is read before value.Update runs, so removing the current node
                // does not cut off the walk.
                item = item.Next;

                if (value.Update())
                {
                    mMethods.Remove(tmp);
                }
            }
            // Performs a Clear that arrived during the walk above. Methods already removed this
            // tick are not stopped again.
            if (mClear)
            {
                foreach (var value in mMethods)
                    value.Stop();
                mMethods.Clear();
                mClear = false;
            }
            mUpdating = false;
        }

        public SkillMethod AddSkillMethod(SkillPlayer att_pl, MatchSkill sk, SkillPlayer target_pl, MagicWeaponAnimator sklAnimator)
        {
            // Rejects a target that has no avatar controller and returns null. Callers must handle
            // null, as SkillPlayer.UseSkill does.
            if (target_pl.AvatarCtrl != null)
            {
                SkillComputeAttr sa = MatchUtil.generateSkillComputeAttr(att_pl, sk);
                SkillMethod method = new SkillMethod(att_pl, sk, target_pl, sa, mParent.mSkillUnitManager, mParent, sklAnimator);
                mMethods.AddLast(method);
                return method;
            }
            else
            {
                LogWrapper.LogWarning("target player without avatar controller");
                return null;
            }
        }

        public void Clear()
        {
            // A Clear called from inside Update, for example from a method's own callback, only
            // sets mClear, and the walk finishes it.
            if (mUpdating)
                mClear = true;
            else
            {
                foreach (var value in mMethods)
                    value.Stop();
                mMethods.Clear();
            }
        }

        MatchLogicManager mParent;
        LinkedList<SkillMethod> mMethods = new LinkedList<SkillMethod>();
        bool mUpdating;
        bool mClear;
    }
}
