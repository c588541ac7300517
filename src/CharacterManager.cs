/*
 * Prepares the character at scene start and switches between showing the character and the
 * sleeping onomatopoeia object when BarManager reports sleep. Awake publishes this instance and
 * the bar manager through statics; Init then sets up dirt, teeth and bars and picks the dirt
 * texture. The sleep methods keep AnimationManager's own sleep flag in step with what is shown.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour {

	public GameObject characterBG;
	public GameObject character;
	public SkinnedMeshRenderer skin;
    public SkinnedMeshRenderer eyes;
    public GameObject onomatopee;

	public static BarManager bar;
	public BarManager barGO;
	
	public CharacterManager characterManagerGO;
	public static CharacterManager characterManager;
    public Custom custom;

	void Awake()
	{
		characterManager = characterManagerGO;
		bar = barGO;
	}

	void Start () 
    {
        Init();
	}

	public void Init()
	{
		// Both inits run before DirtTexture, which reads the dirt and teeth flags they hold.
		DirtManager.Init();
		Teeth.Init();

		bar.Init();

		DirtTexture();
		NGUITools.SetActive(character, true);
		
		if (BarManager.isSleeping)
		{
			NGUITools.SetActive(onomatopee, true);
			NGUITools.SetActive(character, false);
		}
	}

	public void DirtTexture()
	{
		// Each of the four combinations of body dirt and teeth dirt maps to one texture on
		// material slot 2. Afterwards, assets no longer referenced, such as the replaced texture,
		// are released.
		if (DirtManager.isDirt && Teeth.isBrushDirt)
		{	
			skin.materials[2].mainTexture =  Resources.Load ("Character/Dirt/Dirt", typeof(Texture2D)) as Texture2D;
		}
		else if (!DirtManager.isDirt && Teeth.isBrushDirt)
		{
			skin.materials[2].mainTexture =  Resources.Load ("Character/Dirt/TeethDirt", typeof(Texture2D)) as Texture2D;
		}
		else if (DirtManager.isDirt && !Teeth.isBrushDirt)
		{
			skin.materials[2].mainTexture = Resources.Load ("Character/Dirt/BodyDirt", typeof(Texture2D)) as Texture2D;
		}
		else if (!DirtManager.isDirt && !Teeth.isBrushDirt)
		{
			skin.materials[2].mainTexture = Resources.Load ("Character/Null", typeof(Texture2D)) as Texture2D;
		}
		
		Resources.UnloadUnusedAssets();
	}

    public void PetSleepHide()
    {
        if (BarManager.isSleeping)
        {
            NGUITools.SetActive(onomatopee, true);
            NGUITools.SetActive(character, false);
        }
    }

    public void AwakeIfSleep()
    {
        if (BarManager.isSleeping)
        {
            // SleepAnimation toggles, so it is called only when the animation is asleep, which
            // wakes it.
            if (AnimationManager.isSleeping)
            {
                AnimationManager.animationManager.SleepAnimation();
            }
            NGUITools.SetActive(onomatopee, false);
            NGUITools.SetActive(character, true);
        }
    }

    public void PetSleepShow()
    {
        if (BarManager.isSleeping)
        {
            NGUITools.SetActive(onomatopee, false);
            // SleepEntry also toggles, so it is called only when the animation is not already
            // asleep.
            if (!AnimationManager.isSleeping)
            {
                AnimationManager.animationManager.SleepEntry();
            }
            NGUITools.SetActive(character, true);
        }
    }
}
