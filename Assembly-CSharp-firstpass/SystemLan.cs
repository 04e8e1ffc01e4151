using UnityEngine;

/// <summary>
/// Sits on the object "systemLanguage": tells the scripts the device's language by name, the value
/// they compare with "Japanese".
/// </summary>
public class SystemLan : MonoBehaviour {

	public string getSysLan () {
		return Application.systemLanguage.ToString();
	}
}
