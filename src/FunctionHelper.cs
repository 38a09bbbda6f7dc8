/*
 * Static helpers for Unix time stamps, first-use camera and album permission checks, and
 * stretching a RectTransform over its parent. They also map names to this game's asset bundle
 * names and to the short asset names inside a bundle. GetAssetNamesFromAssetbundle runs its input
 * through GetAssetbundleName before it asks ResMgr for the bundle.
 */
using UnityEngine;
using System;
using Mirenor.PaiBloks;
using RalviTor.Framework;
using RalviTor.Core;


    public static class FunctionHelper
    {
        public static long GetTimeStamp(bool bflag=true)
        {
            // Time since the Unix epoch in UTC; bflag true gives seconds and false gives
            // milliseconds, and Convert.ToInt64 rounds to the nearest whole unit instead of
            // truncating.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            long ret;
            if (bflag)
                ret = Convert.ToInt64(ts.TotalSeconds);
            else
                ret = Convert.ToInt64(ts.TotalMilliseconds);
            return ret;
        }

        public static bool CheckAndAddCameraPermission() {
            // The settings prompt appears only when the first-open flag is already 1. The very
            // first call sets the flag and returns true without checking the permission. A false
            // return means the user was sent toward settings.
            if (CommonDataManager.Instance.IsFirstOpenCamera == 1 && !PTUniInterface.HasCameraPermission()) {
                string hint = GameDataModule.NoCameraPermissions;
                string confirm = GameDataModule.GO_NOW;
                string cancel = GameDataModule.NOT_NOW;
                PTUniInterface.GotoCameraPermissionSettingView(hint, confirm, cancel);
                return false;
            }
            CommonDataManager.Instance.IsFirstOpenCamera = 1;
            return true;
        }
        public static bool CheckAndAddAlbumPermission() {
            // Same first-use rule as the camera check, but it uses the album flag and the album
            // settings prompt.
            if (CommonDataManager.Instance.IsFirstOpenAlbum == 1 && !PTUniInterface.HasAlbumPermission()) {
                string hint = GameDataModule.NoAlbumPermissions;
                string confirm = GameDataModule.GO_NOW;
                string cancel = GameDataModule.NOT_NOW;
                PTUniInterface.GotoAlbumPermissionSetting(hint, confirm, cancel);
                return false;
            }
            CommonDataManager.Instance.IsFirstOpenAlbum = 1;
            return true;
        }

        public static void SetRectTrans4Stretch(this RectTransform rectTrans) {
            // Zero offsets and position, with anchors at the corners, make the rect fill its
            // parent exactly.
            rectTrans.offsetMin = Vector2.zero;
            rectTrans.offsetMax = Vector2.zero;
            rectTrans.anchoredPosition3D = Vector3.zero;
            rectTrans.anchorMin = Vector2.zero;
            rectTrans.anchorMax = Vector2.one;
        }

        // Ex:  "ballgameboardzh05" -> "ballgameboardzh05_project_putaogame"
        public static string GetAssetbundleName(this string assetName)
        {
            // The name is lower-cased and the suffix is added only when missing, so applying this
            // twice gives the same name.
            assetName = assetName.ToLower();

            if(!assetName.EndsWith("_project_putaogame")) {
                assetName += "_project_putaogame";
            }
            return assetName;
        }

    //GetAssetNamesFromAssetbundle
    //Ex:  "ballgameboardzh05_project_putaogame" -> "ballgameboard_purple_01","ballgameboard_orange_01","ballgameboard_orange_02",...
    public static string[] GetAssetNamesFromAssetbundle(string assetBundleName) {
        assetBundleName = GetAssetbundleName(assetBundleName);
        string[] nameList;
        AssetBundleRes abRes = PTMonoSingleton<ResMgr>.Instance.GetRes<AssetBundleRes>(assetBundleName);
        nameList = abRes.assetBundle.GetAllAssetNames();
        //处理字符串，取出名字
        for (int i = 0; i < nameList.Length; i++) {
            // Keeps the text between the last '/' and the last '.'. For example,
            // "assets/x/ballgameboard_purple_01.prefab" gives "ballgameboard_purple_01". When
            // there is no dot after the slash, the whole tail is kept. The bundle's array is
            // rewritten in place and returned.
            int startIndex = nameList[i].LastIndexOf("/") + 1;
            int endIndex = nameList[i].LastIndexOf(".");
            if (endIndex > 0 && endIndex - startIndex > 0) {
                nameList[i] = nameList[i].Substring(startIndex, endIndex - startIndex);
            } else {
                nameList[i] = nameList[i].Substring(startIndex);
            }
        }
        return nameList;
    }
}
