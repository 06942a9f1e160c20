/*
 * Holds constants used across the app: margins for placing tray-area windows and lists of device
 * model strings that each gate one feature.
 */
using System.Collections.Generic;

namespace ContinuityAppControlCenter.Helper
{
    /// <summary>
    /// The lists are readonly fields, so the references cannot be replaced, but the List instances
    /// themselves can still be changed at run time.
    /// </summary>
    internal static class GlobalConsts
    {
        //帮助站点
        public const string HELP_SITE = "https://help.example/pc-manager-help";

        //镜像文件托盘区间隙，绘制图标正确显示高度
        public const int MARGIN_RIGHT = 20;
        /// <summary>
        /// Pixel gap between the work-area edge and the window; CalcNotifyToastWindowPosition
        /// subtracts this and MARGIN_RIGHT without scaling them for DPI.
        /// </summary>
        public const int MARGIN_BOTTOM = 20;

        //人像电影支持的手机
        public static readonly List<string> PortraitCenter_Support = new List<string>
        {
           "TM2205" , 
        };

        //视频降噪支持的手机
        public static readonly List<string> NoiseReduction_Support = new List<string>
        {
            "TM2205" , "TM2305" , "TM2303" , "TM2301" , "TM2309" , "TM2307" ,
            "TM2401" , "TM2403" , "TM2409" , "TM2411" , "TM2413" , "TM2415" ,
            "TM2417" , "TM2419" , "TM2420" , "TM2421"
        };
        //字幕转写支持的手机
        public static readonly List<string> SubtitleTranscription_Support = new List<string>
        {
            "TM2205" , "TM2305" , "TM2303" , "TM2301" , "TM2309" , "TM2307" ,
            "TM2401" , "TM2403" , "TM2409" , "TM2411" , "TM2413" , "TM2415" ,
            "TM2417" , "TM2419" , "TM2420" , "TM2421"
        };
        //自动运镜支持的手机
        public static readonly List<string> SmartTrack_Support = new List<string>
        {
            "TM2309" , "TM2307" , "TM2409" , "TM2411"
        };

        //手机系统DXX 不支持编辑功能
        public static readonly List<string> Calc_Not_Support = new List<string>
        {
            "TM2205",
        };
    }
}
