/*
 * Builds generals requests the server should refuse and returns each as the coroutine from
 * BaseAction.Request, which sends it when first stepped and waits for the reply or the timeout.
 * The public tests are plain methods, not iterators, so their checks run when they are called.
 * Each test returns null instead of a coroutine when the player lacks what it needs, such as a
 * main general, any generals or any equipment. An id the player does not hold is found by counting
 * down from -1 until the module's lookup finds nothing.
 */
using System.Collections;
using System.Collections.Generic;

namespace Robot.Actions
{
    /// <summary>
    /// Generals requests the server must refuse: selling what may not be sold and equipping what
    /// may not be equipped.
    /// </summary>
    public class GeneralsAction : BaseAction
    {
        public GeneralsAction(AbstractBot bot) : base(bot)
        {
        }

        public IEnumerator TestSellMainGenerals()
        {
            // Selling the main general is the refusal under test; with no main general there is
            // nothing to send.
            GeneralsCard main = GetModule<IUser>().mUserInfo.mMainGeneralsCard;
            if (main == null)
            {
                return null;
            }
            return Sell(new List<int> { main.mId });
        }

        public IEnumerator TestSellDuplicateGenerals()
        {
            List<GeneralsCard> generals = GetModule<IGenerals>().GetGenerals();
            if (generals.Count == 0)
            {
                return null;
            }
            // The first card's id appears twice in one sale list.
            return Sell(new List<int> { generals[0].mId, generals[0].mId });
        }

        public IEnumerator TestSellDotExistGenerals()
        {
            return Sell(new List<int> { MissingGeneralsId() });
        }

        /// <summary>
        /// Puts an equipment id the player does not hold on the main general's weapon slot.
        /// </summary>
        public IEnumerator TestNotExistEquipChangeGeneralsPos()
        {
            IEquip equip = GetModule<IEquip>();
            int id = -1;
            while (equip.GetEquipById(id) != null)
            {
                id--;
            }
            return ChangePos(Pos(GeneralsEquipPosType.GEPT_Weapon, id));
        }

        /// <summary>
        /// Puts the player's first equipment on a slot that is no slot.
        /// </summary>
        public IEnumerator TestErrorPosChangeGeneralsPos()
        {
            IEquip equip = GetModule<IEquip>();
            if (equip.GetEquipCount() == 0)
            {
                return null;
            }
            // GEPT_None names no slot, so held equipment is sent to a slot that does not exist.
            return ChangePos(Pos(GeneralsEquipPosType.GEPT_None, equip.GetEquipByIndex(0).mId));
        }

        /// <summary>
        /// Puts the same equipment on two slots at once.
        /// </summary>
        public IEnumerator TestDuplicateChangeGeneralsPos()
        {
            IEquip equip = GetModule<IEquip>();
            if (equip.GetEquipCount() == 0)
            {
                return null;
            }
            int id = equip.GetEquipByIndex(0).mId;
            // One equipment id goes on both the weapon and the armor slot in a single request.
            return ChangePos(Pos(GeneralsEquipPosType.GEPT_Weapon, id), Pos(GeneralsEquipPosType.GEPT_Armor, id));
        }

        /// <summary>
        /// If ids -1 and -2 are held, the loop stops at -3 and returns it; the loop has no other
        /// bound.
        /// </summary>
        private int MissingGeneralsId()
        {
            IGenerals generals = GetModule<IGenerals>();
            int id = -1;
            while (generals.GetGeneralById(id) != null)
            {
                id--;
            }
            return id;
        }

        private static GeneralsEquipPosInfo Pos(GeneralsEquipPosType type, int equipId)
        {
            GeneralsEquipPosInfo info = new GeneralsEquipPosInfo();
            info.mType = type;
            info.mEquipId = equipId;
            return info;
        }

        private IEnumerator Sell(List<int> ids)
        {
            return Request(() => GetModule<IGenerals>().SendSellGeneralsRequest(ids));
        }

        private IEnumerator ChangePos(params GeneralsEquipPosInfo[] pos)
        {
            GeneralsCard main = GetModule<IUser>().mUserInfo.mMainGeneralsCard;
            if (main == null)
            {
                return null;
            }
            // The params array is copied into a new list, and the lambda runs only when Request is
            // first stepped, so the generals module is fetched then.
            return Request(() => GetModule<IGenerals>().SendChangeEquipPosInfo(main.mId, new List<GeneralsEquipPosInfo>(pos)));
        }
    }
}
