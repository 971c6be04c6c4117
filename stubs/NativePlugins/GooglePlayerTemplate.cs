// Stand-in for Stan's Assets' Android Native plug-in (GooglePlayerTemplate): the signed-in player.
public class GooglePlayerTemplate
{
	public string playerId { get; set; }
	public string name { get; set; }
}
