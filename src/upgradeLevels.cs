/*
 * Shows an upgrade's level as five slot images, filling the first N with the fill sprite and
 * leaving the rest with the empty sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgradeLevels : MonoBehaviour {
	public Image slot1;
	public Image slot2;
	public Image slot3;
	public Image slot4;
	public Image slot5;
    public Sprite empty;
    public Sprite fill;

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	}



    /// <summary>
    /// All slots are cleared first, so levels outside 1 to 5, such as 0 or 6, show five empty
    /// slots, and a lower level after a higher one drops the extra fills; level 3 fills slots 1 to
    /// 3.
    /// </summary>
    public void FillLevels(int level)
    {
        slot1.sprite = empty;
        slot2.sprite = empty;
        slot3.sprite = empty;
        slot4.sprite = empty;
        slot5.sprite = empty;
		if (level == 1){
			slot1.sprite= fill;
			slot2.sprite= empty;
			slot3.sprite= empty;
			slot4.sprite= empty;
			slot5.sprite= empty;

		}

		else if (level == 2){
			slot1.sprite= fill;
			slot2.sprite= fill;
			slot3.sprite= empty;
			slot4.sprite= empty;
			slot5.sprite= empty;

		}

		else if (level == 3){
			slot1.sprite= fill;
			slot2.sprite= fill;
			slot3.sprite = fill;
			slot4.sprite= empty;
			slot5.sprite= empty;

		}

		else if (level == 4){
			slot1.sprite= fill;
			slot2.sprite= fill;
			slot3.sprite = fill;
			slot4.sprite= fill;
			slot5.sprite= empty;

		}

		else if (level == 5){
			slot1.sprite= fill;
			slot2.sprite= fill;
			slot3.sprite = fill;
			slot4.sprite= fill;
			slot5.sprite= fill;

		}

    }
}
