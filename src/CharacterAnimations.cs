/*
 * Holds the string names of the chibi animations, the animation events and the board asset events,
 * and maps animation names to numeric ids and back.
 */
using UnityEngine;

public class CharacterAnimations
{
    public const string Anim_L_Attack = "attack";
    public const string Anim_L_Defense = "defense";
    public const string Anim_L_Attack_Idle = "attack-idle";
    public const string Anim_Skill = "skill";
    public const string Anim_Fight_Mode = "fight-mode";
    public const string Anim_Defeat = "defeat";
    public const string Anim_Getting_Hit = "hit";
    public const string Anim_Idle = "idle";
    public const string Anim_Victory = "victory";
    public const string Anim_Boost = "boost";

    //Chibi Animation event
    public const string Event_Start = "start";
    public const string Event_End = "end";
    public const string Event_Hit = "hit";
    public const string Event_Skill = "skill";

    // Asset event
    public const string ASE_Board_Freeze = "board-freeze";
    public const string ASE_Board_Rock = "board-rock";
    public const string ASE_Board_Attack = "board-attack";
    public const string ASE_Board_Stun = "board-stun";
    public const string ASE_Board_Combo_Tiles = "board-combo-two-tiles";

    /// <summary>
    /// Unknown ids and unknown names both fall back to idle, id 7, so the two maps round-trip for
    /// ids 0 to 8.
    /// </summary>
    public const int ANIM_ID_DEFAULT = 7;
    public const string ANIM_NAME_DEFAULT = Anim_Idle;

    /// <summary>
    /// For example, 4 gives defense, while 9 or -1 give idle.
    /// </summary>
    public static string AnimIdToName(int id)
    {
        switch (id)
        {
            case 0:
                return Anim_L_Attack;
            case 1:
                return Anim_Skill;
            case 2:
                return Anim_L_Attack_Idle;
            case 3:
                return Anim_Fight_Mode;
            case 4:
                return Anim_L_Defense;
            case 5:
                return Anim_Defeat;
            case 6:
                return Anim_Getting_Hit;
            case 7:
                return Anim_Idle;
            case 8:
                return Anim_Victory;
            default:
                return Anim_Idle;
        }
    }

    /// <summary>
    /// Names with no id, such as boost or a board event, return 7. Event_Hit has the same string as
    /// Anim_Getting_Hit, so the hit event name maps to 6.
    /// </summary>
    public static int AnimNameToId(string animName)
    {
        switch (animName)
        {
            case Anim_L_Attack:
                return 0;
            case Anim_Skill:
                return 1;
            case Anim_L_Attack_Idle:
                return 2;
            case Anim_Fight_Mode:
                return 3;
            case Anim_L_Defense:
                return 4;
            case Anim_Defeat:
                return 5;
            case Anim_Getting_Hit:
                return 6;
            case Anim_Idle:
                return 7;
            case Anim_Victory:
                return 8;
            default:
                return ANIM_ID_DEFAULT;
        }
    }
}
