/// <summary>
/// Default hero record: id 101 at level 1, held by Game.heroData.
/// </summary>
public class HeroData
{
	public int id = 101;

	public int level = 1;
}
