/*
 * Lists eighteen armor sets, numbered 0–17 in order; PirateArmor is the default zero value.
 */
using UnityEngine;

public enum ItemSetEnum {
    PirateArmor,
    WhiteDeerArmor,
    BattlemasterArmor,
    CommanderArmor,
    CultistArmor,
    AlphaStagArmor,
    StalkersArmor,
    PoachersArmor,
    FishermansArmor,
    TigerHideArmor,
    DarkMailArmor,
    EliteBruteArmor,
    /// <summary>
    /// SeaHunter sets take values 12–14 and SeaScholar sets 15–17, each running Initiate first and
    /// Grandmaster last.
    /// </summary>
    SeaHunterInitiateArmor,
    SeaHunterJourneymanArmor,
    SeaHunterGrandmasterArmor,
    SeaScholarInitiateArmor,
    SeaScholarJournmeymanArmor,
    SeaScholarGrandmasterArmor,
}
