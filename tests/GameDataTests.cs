/*
 * Checks GameData's bet steps, lines and experience per level, and the museum bonus at chosen
 * player levels. The museum test needs a started game for World.player.
 */
using System.Linq;
using Xunit;

public class GameDataTests
{
    [Fact]
    public void NextBetWalksTheStepsToTheMaxBetAndBack()
    {
        float bet = GameData.min_bet(8);
        // Each step feeds the previous bet back into next_bet. From level 8's min bet the steps
        // double up to 32, cap at 40, then wrap to 2. So the min bet at level 8 is 2.
        var bets = Enumerable.Range(0, 7).Select(i => bet = GameData.next_bet(bet, 8)).ToArray();
        Assert.Equal(new[] { 4f, 8, 16, 32, 40, 2, 4 }, bets);
        // A bet that lies between steps gives the max bet, not the next step. Here 6 does not give
        // 8.
        Assert.Equal(GameData.max_bet(8), GameData.next_bet(6, 8));
        // Bet number 1 is the min bet of 2, and number 9 already reaches the top step of 40.
        Assert.Equal(new[] { 2f, 4, 8, 40 }, new[] { 1, 2, 3, 9 }.Select(num => GameData.bet_by_num_and_levelup(num, 8)));
    }

    [Fact]
    public void LinesAndExperienceByLevel()
    {
        Assert.Equal((18, 20), (GameData.max_lines(4), GameData.max_lines(5)));
        // Experience on a level is the sum of the level-up experience of all the levels below it.
        Assert.Equal(GameData.experience_for_levelup(1) + GameData.experience_for_levelup(2), GameData.experience_on_level(3));
        Assert.Equal(30, GameData.num_of_bets_for_levelup(3));
    }

    [Fact]
    public void MuseumBonusGrowsAtItsLevels()
    {
        Game.Start();
        // Each level is set on the player before museum_bonus reads it. The bonus is 500 at 4,
        // 1000 from 5 to 9, then 2000 at 10, 3000 at 15 and 5000 from 20 up, still 5000 at 60.
        var bonuses = new[] { 4, 5, 9, 10, 15, 20, 60 }.Select(level => { World.player.set_level(level); return GameData.museum_bonus(); });
        Assert.Equal(new[] { 500, 1000, 1000, 2000, 3000, 5000, 5000 }, bonuses);
    }
}
