/*
 * Holds the pet duplicate template list taken from the loaded game config. mDuplicates stays null
 * until Init runs.
 */
using System.Collections.Generic;

public class PetDuplicateConfig
{
    public List<PetDuplicateTemplate> mDuplicates { get; private set; }

    public PetDuplicateConfig()
    {
    }

    public void Init(GameConfigData config)
    {
        mDuplicates = config.pet_duplicate.mPetDuplicates;
    }
}
