// Stand-in for the NGUI interface kit's UILabel: a widget showing a text.
public class UILabel : UIWidget
{
	public string text = "";
}
