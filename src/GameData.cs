/*
 * Level-driven formulas for lines, bets, experience and rewards, all static. max_bet, max_lines
 * and min_bet are the building blocks that the other methods combine with a level number and two
 * lookup tables. museum_bonus alone reads live state: the player's current level.
 */
using System;
using UnityEngine;

/// <summary>
/// Хранит статические настройки игры (бонусные часы, уровни, ставки и т.д.).
/// </summary>
public class GameData {

    public const int BONUS_HOURS = 3; // через это время можно получить еще 1 бонус на монеты

    public const int WHEEL_HOURS = 24; // через это время можно будет сделать еще 1 спин на колесе фортуны

    /// <summary>
    /// 36 hours expressed in minutes, 2160.
    /// </summary>
    public const int FIRST_PAY_TIMER_MINUTES = 36 * 60;

    /// <summary>
    /// Multipliers applied to min_bet, indexed by bet step 0 to 6; next_bet wraps from step 6.
    /// </summary>
    private static int[] m_bet_steps = { 0, 1, 2, 4, 8, 16, 20 };

    /// <summary>
    /// Line counts for levels 0 to 4, read by max_lines.
    /// </summary>
    private static int[] m_max_lines = { 0, 9, 12, 15, 18 };

    public static int[] ach_levels = {

        6000,
        10000,
        16000,
        25000,
        47000,
        64000,
        88000,
        100000,
        150000,
        200000,
        250000,
        300000,
        500000,
        700000,
        900000,
        1000000,
        1250000,
        1500000,
        1750000,
        2000000,
        2250000,
        2500000,
        2750000,
        3000000,
        3250000,
        3500000,
        3750000,
        4000000,
        4250000,
        4500000,
        4750000,
        5000000,
        5250000,
        5500000,
        5750000,
        6000000,
        6250000,
        6500000,
        6750000,
        7000000,
        7250000,
        7500000,
        7750000,
        8000000,
        8250000,
        8500000,
        8750000,
        9000000,
        9250000,
        9500000,
        9750000,
        10000000,
        11250000,
        11500000,
        11750000,
        12000000,
        12250000,
        12500000,
        12750000,
        13000000,
        2000000000,
        2000000000,
        2000000000,

    };

    /// <summary>
    /// Levels below 5 read m_max_lines, so level 3 gives 15; every level from 5 up gives 20.
    /// </summary>
    public static int max_lines(int level)
    {
        int	max_lines = 20;
        if (level < 5)
            max_lines = m_max_lines[level];
	    return max_lines;
    }

    public static float max_bet(int level)
    {
        return 5 * level;
    }

    /// <summary>
    /// For level 3: 15 lines × max_bet 15 = 225.
    /// </summary>
    public static float levelup_bonus(int level)
    {
        return max_lines(level) * max_bet(level);
    }

    public static float min_bet(int level)
    {
        return level / 4.0f;
    }

    public static float revard_for_levelup(int level)
    {
        return 250.0f * level;
    }

    public static float experience_for_levelup(int level)
    {
        // For level 2: 10 × 2 × 10 × 12 = 2400.
        return 10.0f * level * max_bet(level) * max_lines(level);
    }

    public static float experience_on_level(int level)
    {
        float val = 0;
	    // Sums the per-level cost of every level below this one. For level 3: 450 + 2400 = 2850.
	    // Level 1 or lower gives 0.
	    for ( int i=1; i<level; i++)
		    val += 10 * i * max_bet(i) * max_lines(i);
	    return val;
    }

    public static int num_of_bets_for_levelup(int level)
    {
        // The factors cancel to 10 × level, e.g. 40 for level 4.
        return Mathf.RoundToInt(experience_for_levelup(level) / (max_bet(level) * max_lines(level)));
    }

    public static float bet_by_num_and_levelup(int num, int level)
    {
        // Steps above 6 are clamped to the top multiplier. For example, num 3 at level 8 gives 2 ×
        // 4 = 8.
        if ( num > 6)
            num = 6;
	    return min_bet(level) * m_bet_steps[num];
    }

    public static float next_bet(float bet, int level)
    {
        // Turns the bet back into a multiplier of min_bet. At level 8, min_bet is 2, so bet 2
        // gives num 1 and step index 1.
        int num = Mathf.RoundToInt(bet / min_bet(level));
        int index = Array.IndexOf(m_bet_steps, num);
	    // This reset runs before the -1 check. At the top step or at or above max_bet, the result
	    // wraps to min_bet × 1, e.g. bet 40 at level 8 returns 2. It also keeps index + 1 within
	    // the table.
	    if (index == 6 || bet >= max_bet(level))
		    index = 0;
        // A multiplier that is not in the table, e.g. bet 6 at level 8 giving num 3, jumps
        // straight to max_bet, 40.
        if (index == -1)
            return max_bet(level);
        return min_bet(level) *  m_bet_steps[index + 1];
    }

    public static int museum_bonus()
    {
        int bonus = 500;
        int level = World.player.get_level();
	    // The thresholds are checked in rising order and each later match overrides, so level 12
	    // gives 2000 and level 20 or above gives 5000.
	    if (level >= 5)
            bonus = 1000;
        if (level >= 10)
            bonus = 2000;
        if (level >= 15)
            bonus = 3000;
        if (level >= 20)
            bonus = 5000;
        return bonus;
    }
}
