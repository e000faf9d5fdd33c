/*
 * Checks that a new world holds twenty levels and that its totals sum defeated flags, star scores
 * and high scores.
 */
using Xunit;

public class WorldTests
{
    [Fact]
    public void Totals_add_up_the_twenty_levels()
    {
        var w = new world();
        Assert.Equal(20, w.TotalLevels);
        // Expected totals are two defeated levels, 2 + 3 = 5 stars and 120 + 80 = 200 points.
        w.Levels[0].Defeated = w.Levels[19].Defeated = true;
        w.Levels[3].HighStarScore = 2;
        w.Levels[19].HighStarScore = 3;
        w.Levels[5].Highscore = 120;
        w.Levels[19].Highscore = 80;
        Assert.Equal(2, w.TotalDefeated);
        Assert.Equal(5, w.TotalStar);
        Assert.Equal(200, w.TotalScor);
    }
}
