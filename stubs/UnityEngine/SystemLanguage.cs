// Stand-in for the Unity engine's SystemLanguage (the languages the game names, and others).
namespace UnityEngine
{
	public enum SystemLanguage
	{
		English,
		French,
		German,
		Italian,
		Indonesian,
		Portuguese,
		Russian,
		Spanish,
		Turkish,
		Unknown
	}
}
