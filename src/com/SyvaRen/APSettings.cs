/*
 * Holds the string identifiers for eleven achievements and one leaderboard as compile-time
 * constants, declared twice in two static classes with identical names and values. Callers read
 * them by class and field name; nothing here runs or holds state at runtime.
 */
using UnityEngine;

namespace com.SyvaRen
{
    /// <summary>
    /// Because these fields are const, their values are baked into calling code at compile time, so
    /// changing a value needs callers rebuilt.
    /// </summary>
    public static class Kamyon
    {
        public const string achievement_monster_rider = "ACHIEVEMENT_MONSTER_RIDER_ID";
        public const string achievement_skill_expert = "ACHIEVEMENT_SKILL_EXPERT_ID";
        public const string achievement_pre_talent = "ACHIEVEMENT_PRE_TALENT_ID";
        public const string achievement_mad_rider = "ACHIEVEMENT_MAD_RIDER_ID";
        public const string achievement_beginer_rider = "ACHIEVEMENT_BEGINER_RIDER_ID";
        public const string achievement_skill_lover = "ACHIEVEMENT_SKILL_LOVER_ID";
        public const string achievement_skill_master = "ACHIEVEMENT_SKILL_MASTER_ID";
        public const string achievement_skill_leader = "ACHIEVEMENT_SKILL_LEADER_ID";
        public const string achievement_master_rider ="ACHIEVEMENT_MASTER_RIDER_ID";
        public const string achievement_respect_rider = "ACHIEVEMENT_RESPECT_RIDER_ID";
        public const string achievement_noob_biker_licence = "ACHIEVEMENT_NOOB_BIKER_LICENCE_ID";
        /// <summary>
        /// Only this entry is a leaderboard identifier; the others name achievements.
        /// </summary>
        public const string leaderboard_bike_racing_leaderboard = "LEADERBOARD_BIKE_RACING_ID";
    }
}
namespace com.SyvaRen
{
    /// <summary>
    /// Mirrors Kamyon member for member, with the same twelve names and values; editing one class
    /// does not change the other.
    /// </summary>
    public static class TrialsRiderMultiplayer
    {
        public const string achievement_monster_rider = "ACHIEVEMENT_MONSTER_RIDER_ID";
        public const string achievement_skill_expert = "ACHIEVEMENT_SKILL_EXPERT_ID";
        public const string achievement_pre_talent = "ACHIEVEMENT_PRE_TALENT_ID";
        public const string achievement_mad_rider = "ACHIEVEMENT_MAD_RIDER_ID";
        public const string achievement_beginer_rider = "ACHIEVEMENT_BEGINER_RIDER_ID";
        public const string achievement_skill_lover = "ACHIEVEMENT_SKILL_LOVER_ID";
        public const string achievement_skill_master = "ACHIEVEMENT_SKILL_MASTER_ID";
        public const string achievement_skill_leader = "ACHIEVEMENT_SKILL_LEADER_ID";
        public const string achievement_master_rider = "ACHIEVEMENT_MASTER_RIDER_ID";
        public const string achievement_respect_rider = "ACHIEVEMENT_RESPECT_RIDER_ID";
        public const string achievement_noob_biker_licence = "ACHIEVEMENT_NOOB_BIKER_LICENCE_ID";
        /// <summary>
        /// The lone leaderboard identifier here matches the one in Kamyon.
        /// </summary>
        public const string leaderboard_bike_racing_leaderboard = "LEADERBOARD_BIKE_RACING_ID";
    }
}
