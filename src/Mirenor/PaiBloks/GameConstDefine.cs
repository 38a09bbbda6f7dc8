/*
 * Holds shared constants: timing values, capture and scan state codes, block speed codes, event
 * type names, save file names, fixed Chinese label strings and part colours. The static helpers
 * join labels with hyphens. The colour properties parse a hex string through StringHelper.ToColor
 * on every read.
 */
using UnityEngine;
using System.Security.Cryptography;
using RalviTor.Framework;

namespace Mirenor.PaiBloks
{
    public class GameConstDefine
    {
        public const float FULLSCREEN_TIME = 10f;

        public const string MOVIE_LOGO = "logo.mp4";

        /// <summary>
        /// 启动日默认间
        /// </summary>
        public const float LOADINGDEFAULTTIME = 3f;
        /// <summary>
        /// 广告页停留时间
        /// </summary>
        public const float ADVERTISETIME = 5f;

        public const int LOCK_ALLSKUID = 100000;

        public const float MOVIE_OVERTIME= 60f;

        public const float LIMIT_SCALE_MAX = 30f;
        public const float LIMIT_SCALE_MIN= 15f;

        /// <summary>
        /// BLOKS and STORY are 0 and 1. The capture codes below run 0 to 2 and the scan codes run 0
        /// to 5, so the same number means different things in each group.
        /// </summary>
        public const int BLOKS = 0;
        public const int STORY = 1;

        //capture state
        public const byte STATE_CAPTURE_NONE = 0;
        public const byte STATE_CAPTURE_INIT = 1;
        public const byte STATE_CAPTURE_SHOW= 2;

        //scan state
        public const byte STATE_SCAN_INIT = 0;
        public const byte STATE_SCAN_SCAN= 1;
        public const byte STATE_SCAN_FINISH = 2;
        public const byte STATE_SCAN_CLOSE = 3;
        public const byte STATE_SCAN_NONE = 4;
        public const byte STATE_SCAN_PAUSE = 5;
        //camera permission granted: the scan menu's OpenScan message
        public const int PermissionCameraOpenGranted = (int)UIScanMenuEvent.OpenScan;

        /// <summary>
        /// Block speed codes. SKUSavedDataFile.BlockSpeed defaults to 1, the fast value.
        /// </summary>
        public const int SPEED_BLOCK_FAST = 1;
        public const int SPEED_BLOCK_SLOW = 0;

        //BI type
        public const string TYPE_CAMERA_PLAY = "camera_play";
        public const string TYPE_CAMERA_MOREINFO = "camera_moreinfo";
        public const string TYPE_CAMERA_COMPLETE = "camera_complete";

        /// <summary>
        /// JSON and protobuf forms of the same save file name.
        /// </summary>
        public const string FILE_NAME_JSON = "PaibloksSavedData.json";
        public const string FILE_NAME_Protobuf = "PaibloksSavedData.bytes";

        public const string SHOUYE = "首页";
        public const string SHEZHI = "设置";
        public const string XITONGXINXI = "系统信息";
        public const string CHEKU_LINGJIAN = "车库-零件";
        public const string TIANJIA_SAOMA = "添加-扫码";
        public const string TIANJIA_BENDISHIBIE = "添加-本地识别";
        public const string BLOK_CN = "布鲁可";
        public const string STORY_CN = "故事";
        public const string DAJIANWANCHENG = "搭建完成";
        public const string GengDuoJingCai = "更多精彩";
        public const string XiLieJieShao = "系列介绍";

        public const int ANIMATION_SPEED = 2;
        public const float BLOCKDROP_TIME = 0.06f;
        public const int SAVEDSTEPOVERSTEP = 100;

        /// <summary>
        /// Example: CHEKU_SKU("X") returns "车库-X" and CHEKU_SKU_YULAN("X") returns "车库-X-预览". A
        /// null name becomes empty text, because string concatenation treats null as empty.
        /// </summary>
        public static string CHEKU_SKU(string name)
        {
            return "车库-" + name;
        }

        public static string CHEKU_SKU_YULAN(string name)
        {
            return "车库-" + name + "-预览";
        }

        public static string CHEKU_SKU_BAIBIAN(string skuName, string name)
        {
            return "车库-" + skuName + "-" + name;
        }

        public static string GENGDUO_XILIE(string name)
        {
            return "更多-" + name;
        }

        /// <summary>
        /// Joins three names in order: GENGDUO_XILIE_SKU_BAIBIAN("A", "B", "C") gives "更多-A-B-C".
        /// The video variant adds "-视频" at the end.
        /// </summary>
        public static string GENGDUO_XILIE_SKU_BAIBIAN(string typeName, string skuName, string name)
        {
            return "更多-" + typeName + "-" + skuName + "-" + name;
        }

        public static string GENGDUO_XILIE_SKU_BAIBIAN_SHIPING(string typeName, string skuName, string name)
        {
            return "更多-" + typeName + "-" + skuName + "-" + name + "-视频";
        }

        /// <summary>
        /// The caller's UI name comes first; for example, DONGHUA("P", "M") gives "P-动画列表-M".
        /// </summary>
        public static string DONGHUA(string fromUIName, string movieName)
        {
            return fromUIName + "-动画列表-" + movieName;
        }

        public static string SeriesDisplay(string seies)
        {
            return "系列介绍-" + seies;
        }

        /// <summary>
        /// Each colour property parses its hex string anew on every read. LargeParticleColor uses
        /// six hex digits, while the others use eight.
        /// </summary>
        public static Color LargeParticleColor
        {
            get
            {
                return StringHelper.ToColor("#B9D2E1");
            }
        }

        public static Color SmallParticleColor
        {
            get
            {
                return StringHelper.ToColor("#FFE5704D");
            }
        }

        public static Color StickerColor
        {
            get
            {
                return StringHelper.ToColor("#89A3E14D");
            }
        }

        public static Color LargeParticleCornerColor
        {
            get
            {
                return StringHelper.ToColor("#1A76D75A");
            }
        }

        public static Color SmallParticleCornerColor
        {
            get
            {
                return StringHelper.ToColor("#FFAA1F5A");
            }
        }

        public static Color StickerCornerColor
        {
            get
            {
                return StringHelper.ToColor("#5C71B65A");
            }
        }
    }
}
