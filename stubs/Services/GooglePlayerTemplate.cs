// Stand-in for the device plug-in's GooglePlayerTemplate: the signed-in player.
public class GooglePlayerTemplate
{
	readonly string id;
	readonly string playerName;

	public GooglePlayerTemplate(string playerId, string name)
	{
		id = playerId;
		playerName = name;
	}

	public string playerId { get { return id; } }
	public string name { get { return playerName; } }
}
