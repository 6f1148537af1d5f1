/*
 * Maps an equipment star to the quality number passed to head and prop displays: star 1 gives 2, 2
 * gives 6, 3 gives 12, 4 gives 16 and 5 gives 20. Any other star, including 0, gives 2.
 */
using UnityEngine;
using ArtSharedDll;

public class AwakeEquipUtil
{
    public static int GetStarToQua(int star)
    {
        int qua = 2;
        switch (star)
        {
            case 1:
                qua = 2;
                break;
            case 2:
                qua = 6;
                break;
            case 3:
                qua = 12;
                break;
            case 4:
                qua = 16;
                break;
            case 5:
                qua = 20;
                break;
            default:
                break;
        }
        return qua;
    }
}
