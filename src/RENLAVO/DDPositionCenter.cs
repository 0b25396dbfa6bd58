/*
 * Defines the logical screen used by the positioning components. Screens at least 16:9 tall, or
 * running without a banner, are treated as 720 wide; others as 1280 high. The banner is 120 tall
 * when enabled, a flag read once by reflection from GamePref. A notch height is derived from the
 * 720-wide height.
 */
using UnityEngine;
using System;

////定坐标中心用
namespace RENLAVO
{
  public class DDPositionCenter{
    static bool sUSE_BOTTOM_BANNERInited;//第一次反射一下 调用是否GamePref.USE_BOTTOM_BANNER可信
    static bool sUSE_BOTTOM_BANNER = true;
    public static  bool	USE_BOTTOM_BANNER //是否开启了广告BANNER条 iphonex的刘海顶住了banner
    {
      get{ 
        // Read once. If GamePref has no public field of that name, the default true stays.
        if (!sUSE_BOTTOM_BANNERInited) {
          sUSE_BOTTOM_BANNERInited = true;
          System.Type t = typeof(GamePref);
          System.Reflection.FieldInfo f = t.GetField("USE_BOTTOM_BANNER");
          if (f != null) {
            sUSE_BOTTOM_BANNER = (bool)f.GetValue(null);
          }
        }
        return  sUSE_BOTTOM_BANNER;
      }
    }
    public static int	BOTTOM_BANNER_HEIGHT{
      get{ return USE_BOTTOM_BANNER?120:0;}
    }

    public static bool Is720Width_Tall高屏OrNoBannerAd //逻辑分辨率以720为标准计算，所以这个返回当前是以720为主还是以1280为主
    {
      get{ 
        float pa = 1.0f * Screen.height/Screen.width;
        // A 1080×2340 screen (2.17) gives 720 wide. A 1536×2048 screen (1.33) with the banner
        // gives 1280 high and 960 wide.
        return pa >= 1.7777778f || USE_BOTTOM_BANNER == false;
      }
    }
    public static float	GetFullHeightIfWidth720(){//unity 单位
      float winw = 720f;
      return winw*Screen.height/Screen.width;
    }
	
    public static float	GetFullWidthIfHeight1280(){
      float winh = 1280f;
      return winh*Screen.width/Screen.height;
    }
    
    // 全屏高度 之前1280的概念统统替换为这里
    public static float GetFullScreenHeight新旧分辨率通用(){//unity 单位
      if(Is720Width_Tall高屏OrNoBannerAd){
        return GetFullHeightIfWidth720();
      }else{
        return 1280;
      }
    }
    // 全屏宽度 ,之前720的概念统统替换为这里
    public static float GetFullScreenWidth新旧分辨率通用(){//unity 单位
      if(Is720Width_Tall高屏OrNoBannerAd){
        return 720;
      }else{
        return GetFullWidthIfHeight1280();
      }
    }

    /// <summary>
    /// A 1125×2436 screen gives winH ≈ 1558.7, so 115 + 0.7 ≈ 115.7. winH 1400 gives 115 × 120/1280
    /// ≈ 10.8. At 1280 or below, 0.
    /// </summary>
    public static float GetNotchHeight求LH刘海高度(){//720下引申出来的
      float winH = GetFullHeightIfWidth720();
      if(winH > 1558){
        return 115+winH - 1558 ;
      }else if(winH > 1280){
        return 115*(winH - 1280)/1280 ;
      }else{
        return 0;
      }
    }

    public static float	GetScreenAspect1(){//按标准长宽比0.5625h/w来
			
      // 1.0 for a 16:9 portrait screen; wider screens give more.
      return 1.0f*Screen.width/Screen.height /0.5625f;
    }

	public static float newScreenHeightDivideWidthForIphoneX(bool aIsUseIPhoneX = true){
		float pa = 1.0f * Screen.height/Screen.width;
		// Only ratios above 16:9 are compressed: 2.1667 gives 1.7778 + 0.3889 × 0.5862069 ≈
		// 2.0057.
		if(aIsUseIPhoneX && pa > 1.7777778f){//ios 大于0.56的apple pa，进行压缩
			var newM = pa-1.7777778f;
			newM*=0.5862069f;
			pa = 1.7777778f+newM;
		}
		return pa;
	}
	
  }
}
