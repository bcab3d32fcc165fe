// Stand-in for NGUI's UILabel: a widget that holds the text it would show.
public class UILabel : UIWidget
{
	public string text = string.Empty;
}
