/// <summary>
/// Kind of hero card, as stored in MetaHero.card_type.
/// </summary>
public enum CardType
{
	Hero = 0,
	Leader = 1
}
