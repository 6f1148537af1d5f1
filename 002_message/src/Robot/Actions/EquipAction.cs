using System.Collections;

namespace Robot.Actions
{
    /// <summary>
    /// Equipment requests the server must refuse.
    /// </summary>
    public class EquipAction : BaseAction
    {
        public EquipAction(AbstractBot bot) : base(bot)
        {
        }

        /// <summary>
        /// Strengthens an equipment id the player does not hold.
        /// </summary>
        public IEnumerator TestNotExistEquipStrength()
        {
            IEquip equip = GetModule<IEquip>();
            int id = -1;
            while (equip.GetEquipById(id) != null)
            {
                id--;
            }
            return Request(() => equip.SendEquipStrenthRequest(id, false));
        }
    }
}
