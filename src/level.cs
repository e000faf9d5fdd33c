/// <summary>
/// One level's progress, as world adds it up.
/// </summary>
[System.Serializable]
public class level
{
	public bool Defeated;
	public int HighStarScore;
	public int Highscore;
}
