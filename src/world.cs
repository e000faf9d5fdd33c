/*
 * Plain class, not a component, that tracks a fixed set of 20 level objects. The constructor fills
 * the list, and each of the three totals loops over the first TotalLevels entries to count
 * defeated levels or to sum each level's HighStarScore or Highscore.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class world
{

    List<level> levels;
            public world()
            {
                levels = new List<level>();
                for (int i = 0; i < TotalLevels; i++)
                {
                    levels.Add(new level());
                }
            }
    
            public List<level> Levels
            {
                get { return levels; }
                // A replacement list must hold at least TotalLevels entries, or the totals throw
                // ArgumentOutOfRangeException; any entries past the twentieth are ignored.
                set { levels = value; }
            }
    
            public int TotalLevels
            {
                // Fixed at 20; the constructor and every total loop up to this count.
                get { return 20; }
            }
    
            public int TotalDefeated
            {
                get {
                    int tot = 0;
                    for (int i = 0; i < TotalLevels; i++)
                    {
                        if (levels[i].Defeated)
                        {
                            tot++;
                        }
                    }
                    return tot;
                }
              
            }
    
            public int TotalStar
            {
                get
                {
                    int tot = 0;
                    for (int i = 0; i < TotalLevels; i++)
                    {
                        // For example, three levels with 3, 2 and 0 stars and the rest at 0 give
                        // 5.
                        tot += levels[i].HighStarScore;
                    }
                    return tot;
                }

            }
    
    
            public int TotalScor
            {
                get
                {
                    int tot = 0;
                    for (int i = 0; i < TotalLevels; i++)
                    {
                        tot += levels[i].Highscore;
                    }
                    return tot;
                }

            }
    
    
}
