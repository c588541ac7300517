/*
 * Holds the visitor's skin and eyes renderers and its Custom; Awake publishes the inspector's
 * characterManagerGO as the static characterManager.
 */
using UnityEngine;

public class VisitorCharacterManager : MonoBehaviour {

	public SkinnedMeshRenderer skin;
	public SkinnedMeshRenderer eyes;

	public VisitorCharacterManager characterManagerGO;
	public static VisitorCharacterManager characterManager;
	public VisitorCustom custom;

	void Awake()
	{
		characterManager = characterManagerGO;
	}
}
