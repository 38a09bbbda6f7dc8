/*
 * Reports whether the device model string contains a fixed, case-sensitive model-name substring.
 */
using UnityEngine;
namespace Mirenor.Paibloks.BLECoding
{
    public class SpecialChecker : MonoBehaviour
    {
        public static bool IsGoogleNexus()
        {
            string deviceModel = SystemInfo.deviceModel;
            if (deviceModel.Contains("Nexus"))
            {
                return true;
            }
            return false;
        }
    }
}
