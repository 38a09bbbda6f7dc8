/*
 * On start, activates only the help content child that matches the current language, checking
 * Chinese, English and Russian in that order. If none of the three checks holds, the children keep
 * their authored active state.
 */
using UnityEngine;

namespace RalviTor.FAQ {
    public class HelpBlock : MonoBehaviour {
        private void Start() {
            Transform contentCNTrans = transform.Find("ContentCN");
            Transform contentENTrans = transform.Find("ContentEN");
            Transform contentRussianTrans = transform.Find("ContentRussian");


            if (LanguageUtil.IsChinese) {
                contentCNTrans.gameObject.SetActive(true);
                contentENTrans.gameObject.SetActive(false);
                contentRussianTrans.gameObject.SetActive(false);
            } else if (LanguageUtil.IsEnglish) {
                contentCNTrans.gameObject.SetActive(false);
                contentENTrans.gameObject.SetActive(true);
                contentRussianTrans.gameObject.SetActive(false);
            } else if (LanguageUtil.IsRussian) {
                contentCNTrans.gameObject.SetActive(false);
                contentENTrans.gameObject.SetActive(false);
                contentRussianTrans.gameObject.SetActive(true);
            }
        }
    }
}
