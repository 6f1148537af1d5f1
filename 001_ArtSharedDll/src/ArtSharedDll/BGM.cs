/*
 * Background music tracks: -1 means none, 0–2 are login and lobby, and 3–14 are battle tracks in
 * four groups of three. BGM_TOTAL (15) counts the playable values. A zero-initialised value is
 * UI_Login.
 */
namespace ArtSharedDll
{
    public enum BGM
    {
        UI_BGM_None = -1,
        UI_Login = 0,
        UI_Lobby_Day = 1,
        UI_Lobby_Night = 2,
        Battle_jinzhang_1 = 3,
        Battle_jinzhang_2 = 4,
        Battle_jinzhang_3 = 5,
        Battle_rexue_1 = 6,
        Battle_rexue_2 = 7,
        Battle_rexue_3 = 8,
        Battle_shuhuan_1 = 9,
        Battle_shuhuan_2 = 10,
        Battle_shuhuan_3 = 11,
        Battle_jifen_1 = 12,
        Battle_jifen_2 = 13,
        Battle_jifen_3 = 14,
        BGM_TOTAL = 15,
    }
}
