/*
 * Builds match participants and gives each one an ID from the logic manager's GeneratePlayerId at
 * creation. The main-player and normal-general builders first write the self flag into the
 * passed-in info, so the caller's object is changed. A main player gets a pet only when its info
 * carries pet data, and the pet is built with the same team and camp and linked back to it as
 * host.
 */
namespace Match
{
    public class MatchPlayerFactory
	{
        public static MatchMainPlayer CtreateMainPlayer(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp, MainPlayerInfo info,bool self)
        {
            info.mBaseInfo.mBaseAttr.mIsSelf = self;
            MatchMainPlayer mainPlayer = new MatchMainPlayer(logicManager, team, camp, info);
            mainPlayer.mID = logicManager.GeneratePlayerId();

            if (info.mPetInfo != null)
            {
                // The pet is built after the main player so it can take it as host, and it draws
                // the next ID.
                mainPlayer.mPet = CreateMatchPet(logicManager, team, camp, mainPlayer, info.mPetInfo);
            }

            return mainPlayer;
        }

         public static MatchPet CreateMatchPet(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp, MatchMainPlayer host, PetInfo pet)
        {
            MatchPet matchPet = new MatchPet(logicManager, team, camp, host, pet);
            matchPet.mID = logicManager.GeneratePlayerId();
            return matchPet;
        }

        public static MatchSummon CreateMatchSummon(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp,LogicPlayer copyPlayer, GeneralsTemplate t, int canLiveTime, int gridIndex)
        {
            // A new PlayerInfo takes its base attributes from the copied player, then the avatar
            // name is replaced with the template's.
            PlayerInfo targetInfo = new PlayerInfo();
            targetInfo.mBaseAttr = copyPlayer.GetPlayerAttr().mBaseAttr;
            targetInfo.mBaseAttr.mAvatarName = t.mAvatar;

            MatchSummon summonPlayer = new MatchSummon(logicManager, team, camp, targetInfo, canLiveTime, gridIndex);
            // The avatar controller is set up before the ID is assigned and before the template's
            // skills replace the base skill info.
            logicManager.mSceneManager.InitAvatarController(summonPlayer, GameApp.Inst.ModuleMgr.GetModule<IGenerals>());
            summonPlayer.mID = logicManager.GeneratePlayerId();

            summonPlayer.ChangeBaseSkillInfo(t);

            return summonPlayer;
        }

        public static MatchNormalGeneral CreateMatchNormalGeneral(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp, PlayerInfo attr, bool isReinforce,bool self)
        {
            attr.mBaseAttr.mIsSelf = self;
            MatchNormalGeneral normalGenerals = new MatchNormalGeneral(logicManager, team,camp, attr, isReinforce);
            normalGenerals.mID = logicManager.GeneratePlayerId();

            return normalGenerals;
        }
	}
}
