/*
 * Inspector-wired buttons and texts of the mobile-data prompt, which HotUpdate fills and hooks up.
 */
using UnityEngine;
using UnityEngine.UI;
using RalviTor;

namespace Mirenor.PaiBloks
{
    public class UpdatePromptBox : MonoBehaviour
    {
        public Button BtnUpdate;
        public Button BtnAfter;
        public Text PromptText;
        public Text TitleText;
        public Text BtnUpdateText;
        public Text BtnAfterText;
    }


}
