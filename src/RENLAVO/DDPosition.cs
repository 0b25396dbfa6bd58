/*
 * Places this object where its sprite's centre lies within its original texture, mapped onto the
 * logical full screen. getSprite takes the sprite from a SpriteRenderer, or else from an Image.
 * getSpritePositionInScreenDivice100 turns the centre's fraction of the texture into screen
 * coordinates using DDPositionCenter's sizes, notch and banner. GetComputePositionDivice100 adds
 * the offsets, everything in units divided by 100.
 */
using UnityEngine;
using UnityEngine.UI;
using RENLAVO;

namespace RENLAVO
{
//这个类是用来摆放GUI元素的，令其中心坐标放在某位置，删除其他leftbottom，righttop之属性
[ExecuteInEditMode]
public class DDPosition : DDPositionInterface
{
	[Header("偏移量")]
	public float offsetX;
	public float offsetY;

    [Header("父范围是非标准形态时，可以指出具体大小，非0起效，配合UpdatePosition()可以立即刷新效果，避免闪动")]
	public float mParentWidth;
	public float mParentHeight;

    [Header("考虑iPhoneX刘海")]
	public bool	useIPhoneX = true;

	override public Vector3 GetComputePositionDivice100(){
		var s = getSprite(this.gameObject);
		// Without a sprite the position is zero.
		if(!s)return Vector3.zero;
        Vector3 p = getSpritePositionInScreenDivice100(s,useIPhoneX,mParentWidth,mParentHeight);
        p.z = 0;
		return p+ new Vector3(offsetX,offsetY,0)/100;
    }

	public static Sprite getSprite(GameObject go){
		if(!go)return null;
		var spriteRenderer = go.GetComponent<SpriteRenderer>();
		if(spriteRenderer){
			return spriteRenderer.sprite;
		}

		var image = go.GetComponent<Image>();
		if(image){
			return image.sprite;
		}

		return null;
	}



    public static Vector2 getSpritePositionInTextureDivice100(Sprite sprite){
		float w = sprite.ddexOriginTextureSize().width;//ddex 原始大小，有些图片是被拉大了，merge了暂时一起载入的
		float h = sprite.ddexOriginTextureSize().height;
        // Both orientation branches subtract the same half size, giving the centre relative to the
        // texture centre: texture 720×1280 with centre (360,1000) gives (0,3.6).
        var pos = sprite.rect.position + sprite.rect.size*0.5f;

        if(Screen.width>Screen.height){//横屏
            pos.x-=w*0.5f;
            pos.y-=h*0.5f;
        }else{//竖屏
            pos.x-=w*0.5f;
            pos.y-=h*0.5f;
        }
        return pos/100f;
    }

   public static Vector2 getSpritePositionInScreenDivice100(Sprite sprite, bool aIsUseIPhoneX = true, float aParentWidth = 0, float aParentHeight = 0){
		float w = sprite.ddexOriginTextureSize().width;//ddex 原始大小，有些图片是被拉大了，merge了暂时一起载入的
		float h = sprite.ddexOriginTextureSize().height;
		var rect = sprite.rect;

		var x = rect.x + rect.width*0.5f;
		var y = rect.y + rect.height*0.5f;

		var xrate = x/w;
		// Vertical fraction above the banner band: banner 120, h 1280, centre y 700 gives 580/1160
		// = 0.5.
		var yrate = (y - DDPositionCenter.BOTTOM_BANNER_HEIGHT)/(h-DDPositionCenter.BOTTOM_BANNER_HEIGHT);

		var winw = DDPositionCenter.GetFullScreenWidth新旧分辨率通用() ;
		var winh = DDPositionCenter.GetFullScreenHeight新旧分辨率通用();

		var lh = aIsUseIPhoneX ? DDPositionCenter.GetNotchHeight求LH刘海高度() : 0;
		if(aIsUseIPhoneX){
			winh-=lh;
		} 

		 // Maps the fractions onto a centred screen. The notch is taken from the height and half
		 // of it shifted down, so positions stay below the notch.
		 x = winw*xrate;
		 x-= winw/2;
		 y = (winh-DDPositionCenter.BOTTOM_BANNER_HEIGHT) * yrate + DDPositionCenter.BOTTOM_BANNER_HEIGHT;
		 y-= winh/2;
		 y-= lh/2;
		 
		 return new Vector2(x,y)/100f;
	}

	/// <summary>
	/// These overloads use the defaults for parent size.
	/// </summary>
	public static Vector2 getSpritePositionInScreenDivice100(GameObject go, bool aIsUseIPhoneX = true) {
		var s = getSprite(go);
		return getSpritePositionInScreenDivice100(s,aIsUseIPhoneX);
	}

	public static Vector2 getSpritePositionInTextureDivice100(GameObject go) {
		var s = getSprite(go);
		return getSpritePositionInTextureDivice100(s);
	}

}
}
