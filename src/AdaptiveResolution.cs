/*
 * On Awake, resizes this object's RectTransform to 1560×960 or 1280×787.6923, depending on which
 * phone check passes first; otherwise the authored size is kept.
 */
using UnityEngine;

public class AdaptiveResolution : MonoBehaviour {

	void Awake () 
    {
        RectTransform rectTransform = this.GetComponent<RectTransform>();

        if (RalviTor.Framework.PTDeviceUtil.Phone217Resolution())
        {
            rectTransform.sizeDelta = new Vector2(1560f, 960f);
        }
        else if (RalviTor.Framework.PTDeviceUtil.PhoneResolution())
        {
            rectTransform.sizeDelta = new Vector2(1280f, 787.6923f);
        }        
    }
}
