// Stand-in for NGUI's UISprite: a widget that holds its atlas sprite name and fill amount.
public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
	public float fillAmount = 1f;

	public void MakePixelPerfect()
	{
		// NGUI sizes the sprite to its pixels in the atlas; there is no atlas here and nothing is
		// drawn, so the size stays as it is.
	}
}
