/*
 * UIButton with a text label.
 */
using TMPro;

public class UITextButton : UIButton
{
	public TextMeshProUGUI text;
}
