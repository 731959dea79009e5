/// <summary>
/// Holds the string identifiers the game passes to the social platform for its leaderboards,
/// achievements and one event, as compile-time constants. Most object names appear twice: a
/// leaderboard_..._flip entry for that object's flip score and an achievement_..._unlock entry, and
/// MugLockScript, for example, reports achievement_mug_unlock at 100 percent when the mug is bought
/// with flip coins. Leaderboards for coins, flip coins and watched ads, the achievement for
/// removing ads, and event_flipcoins stand outside those pairs. Because these are const fields, C#
/// copies each value into the code that uses it at compile time, so a changed identifier takes
/// effect only in code compiled against the new value.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_water_jug_flip = "LEADERBOARD_WATER_JUG_FLIP_ID";
    public const string achievement_mug_unlock = "ACHIEVEMENT_MUG_UNLOCK_ID";
    public const string leaderboard_cup_flip = "LEADERBOARD_CUP_FLIP_ID";
    public const string achievement_wine_glass_unlock = "ACHIEVEMENT_WINE_GLASS_UNLOCK_ID";
    public const string achievement_green_bottle_unlock = "ACHIEVEMENT_GREEN_BOTTLE_UNLOCK_ID";
    public const string leaderboard_green_bottle_flip = "LEADERBOARD_GREEN_BOTTLE_FLIP_ID";
    public const string leaderboard_stool_flip = "LEADERBOARD_STOOL_FLIP_ID";
    public const string event_flipcoins = "EVENT_FLIPCOINS_ID";
    public const string leaderboard_hammer_flip = "LEADERBOARD_HAMMER_FLIP_ID";
    public const string achievement_traffic_cone_unlock = "ACHIEVEMENT_TRAFFIC_CONE_UNLOCK_ID";
    public const string achievement_hammer_unlock = "ACHIEVEMENT_HAMMER_UNLOCK_ID";
    public const string leaderboard_wine_flip = "LEADERBOARD_WINE_FLIP_ID";
    public const string leaderboard_traffic_cone_flip = "LEADERBOARD_TRAFFIC_CONE_FLIP_ID";
    public const string leaderboard_cereal_box_flip = "LEADERBOARD_CEREAL_BOX_FLIP_ID";
    public const string leaderboard_stump_flip = "LEADERBOARD_STUMP_FLIP_ID";
    public const string achievement_cylinder_unlock = "ACHIEVEMENT_CYLINDER_UNLOCK_ID";
    public const string leaderboard_coins = "LEADERBOARD_COINS_ID";
    public const string leaderboard_cylinder_flip = "LEADERBOARD_CYLINDER_FLIP_ID";
    public const string leaderboard_watched_ingame_ad_for_flipcoins = "LEADERBOARD_WATCHED_INGAME_AD_FOR_FLIPCOINS_ID";
    public const string achievement_remove_ingame_ads = "ACHIEVEMENT_REMOVE_INGAME_ADS_ID";
    public const string achievement_stool_unlock = "ACHIEVEMENT_STOOL_UNLOCK_ID";
    public const string achievement_battery_unlock = "ACHIEVEMENT_BATTERY_UNLOCK_ID";
    public const string leaderboard_bottle_flip = "LEADERBOARD_BOTTLE_FLIP_ID";
    public const string leaderboard_flip_coins = "LEADERBOARD_FLIP_COINS_ID";
    public const string achievement_water_jug_unlock = "ACHIEVEMENT_WATER_JUG_UNLOCK_ID";
    public const string leaderboard_battery_flip = "LEADERBOARD_BATTERY_FLIP_ID";
    public const string leaderboard_mug_flip = "LEADERBOARD_MUG_FLIP_ID";
    public const string achievement_stump_unlock = "ACHIEVEMENT_STUMP_UNLOCK_ID";
    public const string leaderboard_teapot_flip = "LEADERBOARD_TEAPOT_FLIP_ID";
    public const string achievement_bottle_unlock = "ACHIEVEMENT_BOTTLE_UNLOCK_ID";
    public const string achievement_cup_unlock = "ACHIEVEMENT_CUP_UNLOCK_ID";
    public const string achievement_cereal_box_unlock = "ACHIEVEMENT_CEREAL_BOX_UNLOCK_ID";
}
