/*
 * Asks the assigned font to render fixed character sets into its texture on wake, at sizes chosen
 * from three screen-height tiers, and sets itself as the static instance.
 */
using UnityEngine;

public class RequestFontCharacters : MonoBehaviour {

	public static RequestFontCharacters Instance;
	public Font font;
	public FontStyle style;

	private static string numbers 	= "0123456789full:-";
	private static string mainText 	= "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789:!?;.,'+%&()=*<>|_-üğşçöÜĞŞİÇÖı";

	void Awake()
	{
		Instance = this;
		if(font != null){
			// Tiers by height: up to 480 takes the smallest sizes, while a height of 800 falls to
			// the next branch, with numbers at 64 and 56.
			if(Screen.height <= 480){
				font.RequestCharactersInTexture(numbers, 26, style);
				font.RequestCharactersInTexture(mainText, 22, style);
				font.RequestCharactersInTexture ("NewHighScore ", 40, style);
			}else if(Screen.height <= 1280){
				font.RequestCharactersInTexture(numbers, 64, style);
				font.RequestCharactersInTexture(numbers, 56, style);
				font.RequestCharactersInTexture(mainText, 34, style);
				font.RequestCharactersInTexture ("NewHighScore ", 80, style);
			}else{
				font.RequestCharactersInTexture(mainText, 100, style);
				font.RequestCharactersInTexture(numbers, 80, style);
				font.RequestCharactersInTexture(mainText, 60, style);
			}
		}
	}
}
