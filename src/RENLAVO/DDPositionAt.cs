/*
 * Places this object at a percentage of the logical full screen, measured from its centre and
 * excluding the notch and the bottom banner, plus offsets. Static helpers give the corners, the
 * centre and the usable width and height in the same units.
 */
using UnityEngine;
using RENLAVO;

namespace RENLAVO
{
//这个类是用来摆放GUI元素的，令其中心坐标放在某位置 X百分比 Y百分比 ，设为parentWidth/parentHeight之属性,如父元素是个canvas的话
[ExecuteInEditMode]
public class DDPositionAt : DDPositionInterface
{
	
	[Header("偏移量")]
	public float offsetX;
	public float offsetY;

    [Header("X百分比(0到100)")]
	public float xPercent = 50;

    [Header("Y百分比(0到100)")]
	public float yPercent = 50;

    [Header("使用iPhoneX刘海")]
	public bool	useIPhoneX = true;

	override public Vector3 GetComputePositionDivice100(){
		Vector3 p = getPositionAtDivice100考虑刘海广告条(xPercent/100,yPercent/100,useIPhoneX);
        p.z = 0;
		return p+ new Vector3(offsetX,offsetY,0)/100;
	}

	/// <summary>
	/// 取指定百分比的位置
	/// </summary>
	/// <returns>The position.</returns>
	public static Vector2	GetPositionAtFullScreen结果没除100(float x_0_100, float y_0_100){//用于int获取的，需要处以100才是unit的坐标
		// Picks the logical size: 720 wide or 1280 high. Inputs are 0 to 100, so the result is
		// scaled by 100: x = 100 on a 720-wide screen gives 50 × 720 = 36000.
		float winheight, winwidth;
		if(DDPositionCenter.Is720Width_Tall高屏OrNoBannerAd){
			winwidth = 720.0f;
            winheight = winwidth*Screen.height/Screen.width;
		}else{
            winheight = 1280.0f;
			winwidth = winheight*Screen.width/Screen.height;
		}

		float retX =  (x_0_100-50) * winwidth;
		float retY =  (y_0_100-50)*winheight;

        return new Vector2(retX, retY);
    }

    
    // 返回除100的坐标 单位
    public static Vector2 getPositionAtDivice100考虑刘海广告条(float xPercent, float yPercent, bool aIsUseIPhoneX = true){
        float winW = DDPositionCenter.GetFullScreenWidth新旧分辨率通用() ;
		float winH = DDPositionCenter.GetFullScreenHeight新旧分辨率通用();
		var lh = aIsUseIPhoneX ? DDPositionCenter.GetNotchHeight求LH刘海高度() : 0;
		// The usable band excludes the notch and the banner.
		winH-=lh;
        winH-=DDPositionCenter.BOTTOM_BANNER_HEIGHT;
		
		// Example with a 720×1280 screen, no notch and banner 120: the band is 1160 tall, and
		// yPercent 0 gives −580 + 60 = −520, i.e. −5.2.
		float x =  winW * (xPercent-0.5f);
		float y =  winH*(yPercent-0.5f);
        y += DDPositionCenter.BOTTOM_BANNER_HEIGHT/2;
        y -= lh/2;

		return new Vector2(x,y)/100f;
    }
	/// <summary>
	/// Same point in undivided units.
	/// </summary>
	public static Vector2 getPositionAt(float xPercent_0到1, float yPercent_0到1, bool aIsUseIPhoneX = true){
		return getPositionAtDivice100考虑刘海广告条(xPercent_0到1, yPercent_0到1, aIsUseIPhoneX)*100;
	}

	public static Vector2 getLB左下坐标(bool aIsUseIPhoneX = true){
        return getPositionAt(0,0,aIsUseIPhoneX);
	}

	public static Vector2 getRB右下坐标(bool aIsUseIPhoneX = true){
        return getPositionAt(1,0,aIsUseIPhoneX);
	}

	public static Vector2 getLT左上坐标(bool aIsUseIPhoneX = true){
        return getPositionAt(0,1,aIsUseIPhoneX);
	}

	public static Vector2 getRT右上坐标(bool aIsUseIPhoneX = true){
        return getPositionAt(1,1,aIsUseIPhoneX);
	}

	public static Vector2 getCenter中心坐标(bool aIsUseIPhoneX = true){
		return getPositionAt(0.5f,0.5f,aIsUseIPhoneX);
	}

	/// <summary>
	/// Width and height as corner differences, i.e. winW and the band height.
	/// </summary>
	public static float getScreenW_屏幕宽(bool aIsUseIPhoneX = true){
		return (getRB右下坐标(aIsUseIPhoneX) - getLB左下坐标(aIsUseIPhoneX) ).x;
	}
	public static float getScreenH_屏幕高(bool aIsUseIPhoneX = true){
		return (getLT左上坐标(aIsUseIPhoneX) - getLB左下坐标(aIsUseIPhoneX) ).y;
	}
	
}
}
