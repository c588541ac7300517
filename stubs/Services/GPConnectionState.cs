// Stand-in for the device plug-in's GPConnectionState: the game-services sign-in state.
public enum GPConnectionState
{
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED,
}
