/*
 * Hides the images from index maxLevel on and colours the first level as bought; level 1 with
 * maxLevel 3 shows three images, one of them bought.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBarController : MonoBehaviour
{
	public Image[] Images;
	public Color BoughtColor = Color.white;
	public Color NotBoughtColor = new Color(0.3f, 0.3f, 0.3f);

	public void SetupLevelBar(int level, int maxLevel)
	{
		for (int i = 0; i < Images.Length; i++)
		{
			Images[i].gameObject.SetActive(i < maxLevel);
			Images[i].color = i < level ? BoughtColor : NotBoughtColor;
		}
	}
}
