/*
 * Decides that a device is low end by taking the first number in the OS version string and
 * checking whether it is below MinDeviceSystem. If it is, ShowTips4LowndMachine shows a native
 * confirm alert, and the callback runs after the user confirms.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using RalviTor;
using RalviTor.Core;
using RalviTor.Framework;
/// <summary>
/// 检测设备性能
/// </summary>
public class DeviceUtil {

	private const float MinDeviceSystem = 6f;

	private const string DeviceLowEndTip = "当前设备性能较低，可能会影响使用体验";

	private static string DeviceName { get { return SystemInfo.deviceModel; } }
	private static string DeviceSystem { get { return SystemInfo.operatingSystem; } }

	private static string[] mLowEndMashineList = {"Mini1", "iPad1", "iPad2", };

	private static bool IsLowEndDevice() {
		
		Debug.Log("DeviceName:" + DeviceName);
		if (GetFloatFromStr(DeviceSystem) < MinDeviceSystem) {
			return true;
		}
		return false;
	}
		
	
	
	private static float GetFloatFromStr(string message) {

		// Matches an optional sign, digits, an optional dot and more digits, so an OS string such
		// as "iOS 5.1.1" yields "5.1", which is below 6.
		var norString = "[+-]?\\d+[\\.]?\\d*";
		var matchStr = Regex.Match(message, norString).Value;
		
		// InvariantCulture keeps the dot as the decimal separator whatever the device locale.
		return float.Parse(matchStr, CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// 检查低端机型并提示
	/// </summary>
	/// <param name="msg">消息</param>
	public static void ShowTips4LowndMachine(string title, string msg = DeviceLowEndTip, string ok = "OK", Action callBack = null) {
		
		if (IsLowEndDevice()) {

			PTUniInterface.ShowSystemAlertWithConfirm(title, msg, ok, delegate {
				Debug.Log("确认过了？");
				callBack?.Invoke();
			});
		}
	}
	
}
