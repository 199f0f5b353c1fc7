/*
 * Priority values handed to GameTaskObject constructors to order the game tasks, numbered 0 to 42
 * without gaps. Every member whose name ends in DRAW sits at 31 or above. Each value is written
 * out explicitly, so a new member needs its own number. ARMY_GRAVIT (5) and ARMY_GRAVITY (13) are
 * separate members, and TreeGravityTask registers with ARMY_GRAVITY.
 */
namespace Ixralin.Game
{
    /// <summary>
    /// ゲームタスクの優先順位
    /// </summary>
    public enum GamePriority
    {
        PLANET_MOVE_END = 0,
        TIME_MANAGER = 1,
        GAME_OVER_CHECK = 2,
        OPERATOR_PLAYER = 3,
        PLAYER_UPDATE = 4,
        ARMY_GRAVIT = 5,
        GAME_FORM_ACTION = 6,
        PUERPOSE_DEFINE = 7,
        ARMY_AI = 8,
        TARGET_UPDATE = 9,
        SOLDIER_MOVE = 10,
        ARMY_BATTLE = 11,
        CAMERA_MOVE = 12,
        ARMY_GRAVITY = 13,
        PLAYER_SYNC = 14,
        SOLDIER_ROTATION = 15,
        CONTENGENCY_WATHER_MOVE = 16,
        CONTENGENCY_MARTIAN = 17,
        WETHER_HIT = 18,
        CALC_LIGHT_DIR = 19,
        CHECK_ITEM_HIT = 20,
        COMMET_MOVE = 21,
        WEATHER_TEXTURE_MOVE = 22,
        SOLDIER_LIFE_DOWN = 23,
        RAIN_ADD = 24,
        CONTENGENCY_PLAN = 25,
        RAIN_SUB = 26,
        SHOP_SOLDIER_HIT = 27,
        FLOAT_TREE = 28,
        PLANET_MOVE_BEGIN = 29,
        WATER_GAUGE = 30,
        SOUL_DRAW = 31,
        MAP_OBJECT = 32,
        SHOP_OBJECT = 33,
        TIME_REST_DRAW = 34,
        GAME_FORM_DRAW = 35,
        ANIMATION_DRAW = 36,
        BACKGROUND_DRAW = 37,
        WEATHER_DRAW = 38,
        ITEM_DRAW = 39,
        TREE_DRAW = 40,
        DIRECTION_DRAW = 41,
        PURPOSE_DRAW = 42,
    }
}
