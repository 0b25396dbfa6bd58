using UnityEngine;

namespace RENLAVO
{
	public class DDShowFPS : MonoBehaviour 
	{
		//how often should the number update?
		public float mFpsMeasuringDelta = 0.5f;
		public float mX = 0.5f;
		public float mY = 0.07f;
		public int mFontSizeIn720 = 40;
	}
}
