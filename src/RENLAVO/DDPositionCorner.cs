/*
 * Computes where a sprite should sit so that it touches a chosen screen edge or corner, in units
 * of pixels divided by 100. The screen point comes from DDPositionAt.getPositionAt with a fraction
 * of 0, 0.5 or 1 per axis. The sprite is then moved inward by half its pixel size so the whole
 * sprite stays on screen. DDPositionInterface writes the result to the transform every frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	/// <summary>
	///  位置相对于手机边缘
	/// </summary>
	[ExecuteInEditMode]
	public class DDPositionCorner : DDPositionInterface
	{
		public enum ALIGN水平位置
		{
			LEFT左 = 0,
			CENTER中 = 1,
			RIGHT右 = 2,
		}

		public enum VALIGN上下位置
		{
			TOP上 = 0,
			MIDDLE中 = 1,
			BOTTOM下 = 2,
		}

		public VALIGN上下位置 valign;
		public ALIGN水平位置 align;

		public override Vector3 GetComputePositionDivice100()
		{
			float hh;
			if (align == ALIGN水平位置.LEFT左)
			{
				hh = 0;
			}
			else if (align == ALIGN水平位置.CENTER中)
			{
				hh = 0.5f;
			}
			else
			{
				hh = 1;
			}
			float vh;
			if (valign == VALIGN上下位置.BOTTOM下)
			{
				vh = 0;
			}
			else if (valign == VALIGN上下位置.MIDDLE中)
			{
				vh = 0.5f;
			}
			else
			{
				vh = 1;
			}
			Vector2 ret = DDPositionAt.getPositionAt(hh,vh,true);
			Sprite sprite = DDPosition.getSprite(gameObject);
			if (!sprite)
			{
				return ret / 100;
			}
			float flh;
			float flv;
			// The inward shift has the opposite sign to the edge: left or bottom adds half the
			// size, right or top subtracts it, and centre adds nothing.
			if (align == ALIGN水平位置.LEFT左)
			{
				flh = 0.5f;
			}
			else if (align == ALIGN水平位置.CENTER中)
			{
				flh = 0;
			}
			else
			{
				flh = -0.5f;
			}
			if (valign == VALIGN上下位置.BOTTOM下)
			{
				flv = 0.5f;
			}
			else if (valign == VALIGN上下位置.MIDDLE中)
			{
				flv = 0;
			}
			else
			{
				flv = -0.5f;
			}



			Vector3 res = Vector3.zero;
			// For example, RIGHT with a sprite 200 pixels wide and a screen point whose x is 540
			// gives 540 - 100 = 440, which is returned as 4.4.
			res.x = ret.x+ sprite.rect.width*flh;
			res.y = ret.y + sprite.rect.height*flv;
			return res/100;
		}
	}
}
