/*
 * Loading overlay that survives scene loads. It shows a random localized tip and fills its slider
 * in steps of 0.1, then destroys itself when hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {

	public Slider slider;
	public Text tipsLabel;
	public Text uniqueIdLabel;

	void Start()
	{
		// Integer Random.Range excludes the upper bound, so the tip index runs from 1 to 15.
		int index = Random.Range (1, 16);
		tipsLabel.text = Language.Get ("ATM_GENERAL_TIP_LOADING_" + index);
		slider.value = 0;
		DontDestroyOnLoad (gameObject.transform);
	}

	public void IncrementSlider()
	{
		slider.value += 0.1f;
	}

	public void ShowUniqueID(string uniqueId)
	{
		uniqueIdLabel.text = "Id: " + uniqueId;
	}

	public void Hide()
	{
		slider.value = 1;
		OnHideComplete ();
	}

	private void OnHideComplete()
	{
		Destroy (gameObject);
	}
}
