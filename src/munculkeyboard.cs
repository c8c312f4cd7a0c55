/*
 * Tapping opens the on-screen keyboard. When typing is done, the text is cut to at most its first
 * 10 characters, then shown on the TextMesh and saved under namaorang. mulai makes this happen
 * once per opening.
 */
using UnityEngine;

public class munculkeyboard : MonoBehaviour {

	// Use this for initialization
		TouchScreenKeyboard keyboard;
		int mulai;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(mulai==1 && keyboard.done==true)
		{
			mulai=0;
			string text = keyboard.text;
			string text1 = string.Empty;
			int i=0, banyaktext = text.Length;
			if(banyaktext > 10)
			{
				for(i=0;i<10;i++)
				{
					text1+=text[i].ToString();
				}
				GetComponent<TextMesh>().text = text1;
 				PlayerPrefs.SetString("namaorang", text1);
			}
			else
			{
				GetComponent<TextMesh>().text = text;
 				PlayerPrefs.SetString("namaorang", text);
			}
		}
	}
	void OnMouseUp(){
		keyboard = TouchScreenKeyboard.Open (string.Empty, TouchScreenKeyboardType.Default);
		mulai = 1;
	}
}
