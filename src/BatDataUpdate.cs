/*
 * Shows one bat's sprite, name, and power and strength bars.
 */
using UnityEngine;
using UnityEngine.UI;

public class BatDataUpdate : MonoBehaviour
{
	public Image _PowerProgress;
	public Image _StrengthProgress;
	public Image _Bat;
	public Text _BatName;
	public virtual void SetUpdateData(BatData batData)
	{
		_Bat.sprite = batData._Bat;
		_BatName.text = batData._BatName;
		// Values up to 3 map onto a 0–1 fill, e.g. power 1.5 fills half.
		_PowerProgress.fillAmount = batData._Power / 3;
		_StrengthProgress.fillAmount = batData._Strength / 3;
	}
	void Start()
	{

	}
}
