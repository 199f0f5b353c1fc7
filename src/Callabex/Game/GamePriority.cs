/*
 * Named priorities for game tasks, stored as integers. A task casts a member to int and passes it
 * to its GameTaskObject base constructor, as the bullet-hit task does with BULLET_SOLDIER_HIT and
 * the eating task does with SOLDIER_LIFE_DOWN.
 */
namespace Callabex.Game
{
    public enum GamePriority : int
    {
        /// <summary>
        /// Members take consecutive values from 0 in declared order, so inserting, removing or
        /// reordering a member changes the number of every member after it.
        /// </summary>
        PLANET_MOVE_END,
        TIME_MANAGER,
        GAME_OVER_CHECK,
        OPERATOR_PLAYER,
        PLAYER_UPDATE,
        ARMY_GRAVIT,
        PUERPOSE_DEFINE,
        ARMY_AI,
        TARGET_UPDATE,
        SOLDIER_MOVE,
        ARMY_BATTLE,
        CAMERA_MOVE,
        BULLET_MAKE,
        BULLET_MOVE,
        BULLET_SOLDIER_HIT,
        ARMY_GRAVITY,
        PLAYER_SYNC,
        SOLDIER_ROTATION,
        CONTENGENCY_WATHER_MOVE,
        CONTENGENCY_MARTIAN,
        WETHER_HIT,
        CALC_LIGHT_DIR,
        CHECK_ITEM_HIT,
        COMMET_MOVE,
        WEATHER_TEXTURE_MOVE,
        SOLDIER_LIFE_DOWN,
        RAIN_ADD,
        CONTENGENCY_PLAN,
        RAIN_SUB,
        SHOP_SOLDIER_HIT,
        FLOAT_TREE,
        GAME_FORM_ACTION,
        PLANET_MOVE_BEGIN,
        WATER_GAUGE,
        SOUL_DRAW,
        MAP_OBJECT,
        SHOP_OBJECT,
        BULLET_OBJECT,
        TIME_REST_DRAW,
        GAME_FORM_DRAW,
        ANIMATION_DRAW,
        BACKGROUND_DRAW,
        WEATHER_DRAW,
        ITEM_DRAW,
        TREE_DRAW,
        DIRECTION_DRAW,
        PURPOSE_DRAW,
    }
}
