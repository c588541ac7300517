// Stand-in for the NGUI interface kit's UISprite: a widget showing a named sprite of an atlas.
public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1;
}
