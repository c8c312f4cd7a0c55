using UnityEngine;

public class bukasetting : MonoBehaviour {
public static int modes = 0;

	/// <summary>
	/// Tapping opens the settings panel; pindah2's own tap closes it again.
	/// </summary>
	void OnMouseUp(){
		modes = 1;
		pindah2.gg = 1;
	}
}
