// Stand-in for the device plug-in's GPConnectionState: the game-services sign-in state.
public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTED,
}
