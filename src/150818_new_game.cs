/*
 * Shared enumerations for game mode, effect kinds and wall materials, plus string constants
 * holding the achievement and leaderboard identifiers that other code passes to the games service.
 */
using UnityEngine;

using UnityEngine.UI;


public enum GAMEMODE {
	TITLE = 0,
	MENU	= 1,
	PLAY	= 2,
}

/// <summary>
/// Only BOMB1 has an explicit value; the rest count up from it, so BOMB_IRON is 5 and BOSS_LAND is
/// 10.
/// </summary>
public enum EFFECT {
	BOMB1 = 0,
	BOMB2,
	BOMB_STONE,
	BOMB_ICE,
	BOMB_WOOD,
	BOMB_IRON,
	SMOKE_STONE,
	SMOKE_ICE,
	SMOKE_WOOD,
	SMOKE_IRON,
	BOSS_LAND
}

/// <summary>
/// Values run from STONE = 0 to METAL = 3.
/// </summary>
public enum WALL {
	STONE = 0,
	ICE,
	WOOD,
	METAL
}

public static class GPGSIds
{
	public const string achievement_challenge_hero_rank_s = "ACHIEVEMENT_ID_RANK_S";
	public const string achievement_challenge_hero_rank_b = "ACHIEVEMENT_ID_RANK_B";
	public const string achievement_challenge_rank_super_hero = "ACHIEVEMENT_ID_RANK_SUPER_HERO";
	public const string achievement_challenge_hero_rank_a = "ACHIEVEMENT_ID_RANK_A";
	public const string leaderboard_top_score = "LEADERBOARD_ID_TOP_SCORE";
	public const string achievement_challenge_hero_rank_c = "ACHIEVEMENT_ID_RANK_C";
}
